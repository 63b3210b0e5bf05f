// Stand-in for the BestHTTP HTTP client library (an asset-store product with no package), written for this project:
// bare declarations of the types that the src/BestHTTP fragments name. No project code uses them.

namespace BestHTTP
{
    public class ConnectionBase { }
}

namespace BestHTTP.SignalR
{
    public class Connection { }
}

namespace BestHTTP.SignalR.Hubs
{
    public class Hub { }
}

namespace BestHTTP.SignalR.Messages
{
    public class ClientMessage { }
    public class MethodCallMessage { }
    public class FailureMessage { }
    public class ProgressMessage { }
    public class ResultMessage { }
}

namespace BestHTTP.SignalR.Transports
{
    public class TransportBase { }
    public enum TransportStates { }
}

namespace BestHTTP.SocketIO
{
    public class Socket { }
    public class Packet { }
}

namespace BestHTTP.ServerSentEvents
{
    public class EventSource { }
    public class Message { }
}

namespace BestHTTP.WebSocket
{
    public class WebSocket { }
}

namespace BestHTTP.WebSocket.Frames
{
    public enum WebSocketFrameTypes { }
    public class WebSocketFrameReader { }
}
