using BestHTTP.WebSocket.Frames;

namespace BestHTTP.WebSocket
{
    /// <summary>
    /// An incoming frame cannot be sent via the OnBinary, OnMessage, OnClose events (because its payload
    /// contains only partial data, other frames should follow this one). If callback is set
    /// it will be called with the frame.
    /// </summary>
    public delegate void OnWebSocketIncompleteFrameDelegate(WebSocket webSocket, WebSocketFrameReader frame);
}
