/*
 * Monster list sorter. It supplies a base class with named sort keys, the id and the attribute of
 * each monster.
 */
using System;
using Otogi.ApiClients;
using Attribute = Constant.Attribute;

namespace Otogi
{
    /// <summary>
    /// モンスター一覧の並び替えと絞り込み
    /// </summary>
    public class MonsterSortManager : SortManagerBase<UMonsterDetailViewModel>
    {
        /// <summary>
        /// Each key is a label paired with an int: acquisition id, level and rarity.
        /// </summary>
        protected override (string Name, Func<UMonsterDetailViewModel, int> Key)[] SortKeys { get; } =
        {
            ("入手順", m => m.Id),
            ("等級", m => m.Level),
            ("稀有度", m => (int)m.MMonster.Rarity),
        };

        protected override int IdOf(UMonsterDetailViewModel model) => model.Id;

        /// <summary>
        /// The alias resolves Attribute to Constant.Attribute rather than System.Attribute.
        /// </summary>
        protected override Attribute AttributeOf(UMonsterDetailViewModel model) => model.MMonster.Attribute;
    }
}
