public partial class Constant
{
    public enum WorldDisplayPatterns
    {
        /// <summary>
        /// 画像ピン表示
        /// </summary>
        Pins = 0,

        /// <summary>
        /// リスト表示
        /// </summary>
        List = 1,

        /// <summary>
        /// 通貨形式
        /// </summary>
        Currency = 2,
    }
}
