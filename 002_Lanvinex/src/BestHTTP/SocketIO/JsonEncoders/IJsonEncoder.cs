/*
 * JSON codec for Socket.IO payloads that converts between text and a list of objects.
 */
using System.Collections.Generic;

namespace BestHTTP.SocketIO.JsonEncoders
{
    public interface IJsonEncoder
    {
        List<object> Decode(string json);
        string Encode(List<object> obj);
    }
}
