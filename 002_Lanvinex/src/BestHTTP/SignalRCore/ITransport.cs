/*
 * Contract for a SignalR Core transport that exposes its mode, kind, state and error reason, plus
 * an event carrying two TransportStates values. StartConnect and StartClose begin connecting and
 * closing, and Send takes already encoded bytes.
 */
using System;

namespace BestHTTP.SignalRCore
{
    public interface ITransport
    {
        TransferModes TransferMode { get; }
        TransportTypes TransportType { get; }
        TransportStates State { get; }

        string ErrorReason { get; }

        event Action<TransportStates, TransportStates> OnStateChanged;

        void StartConnect();
        void StartClose();

        void Send(byte[] msg);
    }
}
