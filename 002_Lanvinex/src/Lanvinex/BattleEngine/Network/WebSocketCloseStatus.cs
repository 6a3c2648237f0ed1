namespace Lanvinex.BattleEngine.Network
{
    /* WebSocket close codes (RFC 6455) as the socket reports them. */
    public enum WebSocketCloseStatus
    {
        NormalClosure = 1000,
        Empty = 1005,
    }
}
