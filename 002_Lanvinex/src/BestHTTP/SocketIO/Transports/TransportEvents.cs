/*
 * Socket.IO transport kinds (polling or WebSocket) and the states a transport takes, from
 * connecting to open, closed or paused.
 */
namespace BestHTTP.SocketIO.Transports
{
    public enum TransportStates
    {
        Connecting,
        Opening,
        Open,
        Closed,
        Paused
    }

    public enum TransportTypes
    {
        Polling,
        WebSocket
    }
}
