/*
 * Gives the shared sort base the spirit list's sort keys, id and filter attribute. Rarity and
 * attribute are looked up in master data by MSpiritId.
 */
using System;
using Otogi.ApiClients;
using Attribute = Constant.Attribute;

namespace Otogi
{
    /// <summary>
    /// 精霊一覧の並び替えと絞り込み
    /// </summary>
    public class SpiritSortManager : SortManagerBase<USpiritViewModel2>
    {
        /// <summary>
        /// Each entry pairs a label with an integer key. Rarity is compared by its enum's
        /// underlying value.
        /// </summary>
        protected override (string Name, Func<USpiritViewModel2, int> Key)[] SortKeys { get; } =
        {
            ("入手順", s => s.Id),
            ("等級", s => s.Level),
            ("稀有度", s => (int)MasterDataManager.Instance.MSpirits[s.MSpiritId].Rarity),
        };

        protected override int IdOf(USpiritViewModel2 model) => model.Id;

        protected override Attribute AttributeOf(USpiritViewModel2 model) => MasterDataManager.Instance.MSpirits[model.MSpiritId].Attribute;
    }
}
