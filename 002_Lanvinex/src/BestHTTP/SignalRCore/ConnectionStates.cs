/*
 * Connection lifecycle states for SignalR Core, from Initial through authentication and
 * negotiation to Connected and Closed.
 */
using BestHTTP.Core;
using BestHTTP.Extensions;
using BestHTTP.Logger;

namespace BestHTTP.SignalRCore
{
    public enum ConnectionStates
    {
        Initial,
        Authenticating,
        Negotiating,

        Connected,
        CloseInitiated,
        Closed
    }
}
