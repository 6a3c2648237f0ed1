/*
 * Server messages report their MessageTypes and fill themselves from decoded data through Parse,
 * and hub messages also carry a 64-bit invocation id.
 */
using System;

namespace BestHTTP.SignalR.Messages
{
    public interface IServerMessage
    {
        MessageTypes Type { get; }
        void Parse(object data);
    }

    public interface IHubMessage
    {
        UInt64 InvocationId { get; }
    }
}
