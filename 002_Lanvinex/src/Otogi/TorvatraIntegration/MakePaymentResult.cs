/*
 * The three outcomes that MakePayment reports for a purchase.
 */
namespace Otogi.TorvatraIntegration
{
    /// <summary>
    /// 決済の結果
    /// </summary>
    public enum MakePaymentResult
    {
        Success,
        Cancelled,
        Undefined_Error,
    }
}
