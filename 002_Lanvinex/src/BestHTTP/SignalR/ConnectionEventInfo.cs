using BestHTTP.SignalR.Transports;

namespace BestHTTP.SignalR
{
    /// <summary>
    /// Enumeration for all possible transports.
    /// </summary>
    public enum TransportTypes
    {
        WebSocket,
        ServerSentEvents,
        LongPoll
    }
    
    /// <summary>
    /// Request types for uri and http request building.
    /// </summary>
    public enum RequestTypes
    {
        Negotiate,
        Connect,
        Start,
        Poll,
        Send,
        Reconnect,
        Abort,
        Ping
    };
}
