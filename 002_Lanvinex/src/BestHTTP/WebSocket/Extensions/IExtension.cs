using BestHTTP.WebSocket.Frames;

namespace BestHTTP.WebSocket.Extensions
{
    /// <summary>
    /// Base interface to implement WebSocket Extensions support.
    /// <see href="https://tools.ietf.org/html/draft-ietf-hybi-websocket-perframe-deflate-25">WebSocket Per-frame Compression - draft-ietf-hybi-websocket-perframe-deflate-25</see>
    /// <see href="https://datatracker.ietf.org/doc/html/rfc7692">RFC 7692</see>
    /// </summary>
    public interface IExtension
    {
        void AddNegotiation(HTTPRequest request);
        bool ParseNegotiation(WebSocketResponse resp);

        byte GetFrameHeader(WebSocketFrame writer, byte inFlag);

        byte[] Encode(WebSocketFrame writer);
        byte[] Decode(byte header, byte[] data);
    }
}
