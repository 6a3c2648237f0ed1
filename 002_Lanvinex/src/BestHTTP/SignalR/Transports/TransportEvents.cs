/*
 * Callback signature for a SignalR transport state change, receiving the transport with its old
 * and new state.
 */
using BestHTTP.SignalR.Transports;

namespace BestHTTP.SignalR.Transports
{
    public delegate void OnTransportStateChangedDelegate(TransportBase transport, TransportStates oldState, TransportStates newState);
}
