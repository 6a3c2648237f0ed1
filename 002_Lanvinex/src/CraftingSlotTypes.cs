public partial class Constant
{
    /// <summary>
    /// スロットの種別
    /// </summary>
    public enum CraftingSlotTypes
    {
        /// <summary>
        /// No explicit values, so these count 0, 1 and 2 in order.
        /// </summary>
        WeaponAndAccessory,
        Item,
        Food,
    }
}
