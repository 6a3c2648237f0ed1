/*
 * Signatures for hub callbacks: one for a method the server calls on the client, and three for the
 * result, failure or progress of a message the client sent, each given that original message. The
 * last is for making a call with inline arguments.
 */
using BestHTTP.SignalR.Messages;

namespace BestHTTP.SignalR.Hubs
{
    public delegate void OnMethodCallCallbackDelegate(Hub hub, MethodCallMessage methodCall);
    public delegate void OnMethodResultDelegate(Hub hub, ClientMessage originalMessage, ResultMessage result);
    public delegate void OnMethodFailedDelegate(Hub hub, ClientMessage originalMessage, FailureMessage error);
    public delegate void OnMethodProgressDelegate(Hub hub, ClientMessage originialMessage, ProgressMessage progress);
    public delegate void OnMethodCallDelegate(Hub hub, string method, params object[] args);
}
