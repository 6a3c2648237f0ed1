public partial class Constant
{
    /// <summary>
    /// シリアルコード利用状況
    /// </summary>
    public enum UsedSerialCodeStatus
    {
        // 利用に成功した
        Success = 0,

        // 利用に失敗した
        Failed = 1,
    }
}
