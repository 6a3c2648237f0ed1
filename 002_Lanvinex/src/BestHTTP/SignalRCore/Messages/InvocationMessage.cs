/*
 * Plain data for an invocation: its type, id, nonblocking flag, target name and arguments. As a
 * struct it is copied on assignment, but the arguments array is shared.
 */
namespace BestHTTP.SignalRCore.Messages
{
    public struct InvocationMessage
    {
        public MessageTypes type;
        public string invocationId;
        public bool nonblocking;
        public string target;
        public object[] arguments;
    }
}
