using System;

namespace BestHTTP.WebSocket
{
    /// <summary>
    /// Called when web socket closed. Its state is set to Closed at this time.
    /// </summary>
    public delegate void OnWebSocketClosedDelegate(WebSocket webSocket, UInt16 code, string message);
}
