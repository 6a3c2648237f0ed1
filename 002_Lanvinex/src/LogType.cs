public partial class Constant
{
    /// <summary>
    /// ログの種類
    /// </summary>
    public enum LogType
    {
        // 売却
        Sold = 1,

        // 進化
        Evolution = 2,
    }
}
