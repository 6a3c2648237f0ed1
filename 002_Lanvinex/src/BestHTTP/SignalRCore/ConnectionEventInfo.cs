/*
 * SignalR Core transport enums: the transfer mode, the transport kind (WebSocket only) and the
 * transport lifecycle states.
 */
namespace BestHTTP.SignalRCore
{
    public enum TransferModes
    {
        Binary,
        Text
    }

    public enum TransportTypes
    {
        WebSocket
    }

    public enum TransportStates
    {
        Initial,
        Connecting,
        Connected,
        Closing,
        Failed,
        Closed
    }
}
