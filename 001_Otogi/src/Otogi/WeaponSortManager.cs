/*
 * Sort keys and filter attribute for the weapon list. Rarity and attribute come from the weapon's
 * master data.
 */
using System;
using Otogi.ApiClients;
using Attribute = Constant.Attribute;

namespace Otogi
{
    /// <summary>
    /// 武器一覧の並び替えと、武器のスキルの属性での絞り込み
    /// </summary>
    public class WeaponSortManager : SortManagerBase<UWeaponViewModel>
    {
        protected override (string Name, Func<UWeaponViewModel, int> Key)[] SortKeys { get; } =
        {
            ("稀有度", w => (int)w.MWeapon.Rarity),
            ("入手順", w => w.Id),
        };

        protected override int IdOf(UWeaponViewModel model) => model.Id;

        /// <summary>
        /// A weapon without a skill counts as Attribute.None.
        /// </summary>
        protected override Attribute AttributeOf(UWeaponViewModel model) => model.MWeapon.MSkill?.Attribute ?? Attribute.None;
    }
}
