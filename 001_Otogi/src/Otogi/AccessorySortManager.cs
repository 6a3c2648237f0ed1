/*
 * Sort keys for accessory lists: rarity, or acquisition order taken from the Id.
 */
using System;
using Otogi.ApiClients;
using Attribute = Constant.Attribute;

namespace Otogi
{
    /// <summary>
    /// 飾品一覧の並び替え (飾品に属性はないので、属性で絞ると何も残らない)
    /// </summary>
    public class AccessorySortManager : SortManagerBase<UAccessoryViewModel>
    {
        protected override (string Name, Func<UAccessoryViewModel, int> Key)[] SortKeys { get; } =
        {
            ("稀有度", a => (int)a.MAccessory.Rarity),
            ("入手順", a => a.Id),
        };

        protected override int IdOf(UAccessoryViewModel model) => model.Id;

        /// <summary>
        /// Returns Attribute.None for every accessory, whatever its data.
        /// </summary>
        protected override Attribute AttributeOf(UAccessoryViewModel model) => Attribute.None;
    }
}
