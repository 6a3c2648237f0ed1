// Stand-in for the parts of BestHTTP (not the real library) that the game's own BestHTTP files only name
// in signatures or `using`s; nothing in the game uses their members, so they are empty. A namespace that is only
// `using`ed holds one internal type, so that it exists in the stand-in assembly.
namespace BestHTTP.Core { internal class Namespace { } }
namespace BestHTTP.Extensions { internal class Namespace { } }
namespace BestHTTP.Logger { internal class Namespace { } }
namespace BestHTTP.Connections { internal class Namespace { } }
namespace BestHTTP.Timings { internal class Namespace { } }

namespace BestHTTP.WebSocket
{
    public class WebSocketResponse { }
}

namespace BestHTTP.WebSocket.Frames
{
    public class WebSocketFrame { }
    public class WebSocketFrameReader { }
}

namespace BestHTTP.SocketIO
{
    public class Socket { }
    public class Packet { }
}

namespace BestHTTP.SignalRCore
{
    public interface IAuthenticationProvider { }
}

namespace BestHTTP.SignalRCore.Messages
{
    public enum MessageTypes { }
}

namespace BestHTTP.SignalR
{
    public class Connection { }
    public enum ConnectionStates { }
}

namespace BestHTTP.SignalR.Authentication
{
    public interface IAuthenticationProvider { }
}

namespace BestHTTP.SignalR.Messages
{
    public enum MessageTypes { }
    public class ClientMessage { }
    public class MethodCallMessage { }
    public class ResultMessage { }
    public class FailureMessage { }
    public class ProgressMessage { }
}

namespace BestHTTP.SignalR.Hubs
{
    public class Hub { }
}

namespace BestHTTP.SignalR.Transports
{
    public class TransportBase { }
    public enum TransportStates { }
}

namespace BestHTTP.SignalR.Transports.WebSocket { internal class Namespace { } }
