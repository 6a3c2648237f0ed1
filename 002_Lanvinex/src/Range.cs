public partial class Constant
{
    /// <summary>
    /// 判定範囲
    /// </summary>
    public enum Range
    {
        /// <summary>
        /// ありえない
        /// </summary>
        Non = 0,

        /// <summary>
        /// 単体
        /// </summary>
        Single = 1,

        /// <summary>
        /// 全体
        /// </summary>
        All = 2,
    }
}
