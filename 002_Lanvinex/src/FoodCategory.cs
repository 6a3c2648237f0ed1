public partial class Constant
{
    /// <summary>
    /// 食事のカテゴリ
    /// </summary>
    public enum FoodCategory
    {
        /// <summary>
        /// Non is 0, the default of an unset food category.
        /// </summary>
        Non = 0,
        ResistAbnormalState = 1,
        Special = 2,
    }
}
