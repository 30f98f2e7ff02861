// Stand-in for the HTTP library's types that the project's delegate files name. Nothing in the game
// calls a member of them, so they are empty.
namespace BestHTTP
{
	public class HTTPRequest { }
	public class HTTPResponse { }
}

namespace BestHTTP.SocketIO
{
	public class Socket { }
	public class Packet { }
}

namespace BestHTTP.WebSocket
{
	public class WebSocket { }
}

namespace BestHTTP.WebSocket.Frames
{
	public class WebSocketFrameReader { }
	public enum WebSocketFrameTypes { }
}
