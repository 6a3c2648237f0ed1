namespace BestHTTP.WebSocket
{
    /// <summary>
    /// This enum represents all possible states of a WebSocket instance.
    /// </summary>
    public enum WebSocketStates : byte
    {
        Connecting,
        Open,
        Closing,
        Closed,
        Unknown
    }
}
