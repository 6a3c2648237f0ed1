public partial class Constant
{
    /// <summary>
    /// すごろくのリソース種別
    /// </summary>
    public enum SugorokuResourceTypes
    {
        /// <summary>
        /// バナー
        /// </summary>
        Banner = 1,

        /// <summary>
        /// 背景画像
        /// </summary>
        BackgroundImage = 2,

        /// <summary>
        /// バッジ
        /// </summary>
        Badge = 3,

        /// <summary>
        /// 通常ロールボタン
        /// </summary>
        RollButton = 4,

        /// <summary>
        /// 無料ロールボタン
        /// </summary>
        FreeRollButton = 5,

        /// <summary>
        /// 説明画像
        /// </summary>
        ExplanationImage = 6,
    }
}
