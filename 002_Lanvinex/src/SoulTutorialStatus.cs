public partial class Constant
{
    /// <summary>
    /// 魂錬成チュートリアルの進行度
    /// </summary>
    public enum SoulTutorialStatus
    {
        // 不明
        Unknown = 0,

        // 開始
        Started = 1,

        // 完了
        Completed = 99,
    }
}
