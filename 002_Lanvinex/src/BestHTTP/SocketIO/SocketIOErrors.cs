/*
 * Categories of Socket.IO error, covering transport, session, handshake, request, internal, user
 * and custom errors.
 */
namespace BestHTTP.SocketIO
{
    public enum SocketIOErrors
    {
        UnknownTransport,
        UnknownSid,
        BadHandshakeMethod,
        BadRequest,
        Internal,
        User,
        Custom
    }
}
