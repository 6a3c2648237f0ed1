using BestHTTP.SignalR.Transports;
using BestHTTP.SignalR.Messages;
using BestHTTP.Logger;
using BestHTTP.SignalR.Authentication;
using BestHTTP.SignalR.Hubs;
using BestHTTP.Extensions;
using BestHTTP.Connections;
using BestHTTP.Timings;

#if !BESTHTTP_DISABLE_WEBSOCKET && (!UNITY_WEBGL || UNITY_EDITOR) && !BESTHTTP_DISABLE_WEBSOCKET_OVER_SIGNALR_CORE
using BestHTTP.SignalR.Transports.WebSocket;
#endif

namespace BestHTTP.SignalR
{
    public delegate void OnPrepareRequestDelegate(Connection connection, HTTPRequest req, RequestTypes type);
    public delegate void OnStateChanged(Connection connection, ConnectionStates oldState, ConnectionStates newState);
    public delegate void OnNonHubMessageDelegate(Connection connection, object data);
}
