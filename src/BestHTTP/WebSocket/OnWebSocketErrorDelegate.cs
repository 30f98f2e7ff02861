using System;

namespace BestHTTP.WebSocket
{
    /// <summary>
    /// Called on any systemlevel/unexpected error. After this a WebSocket will always close itself, and became Closed.
    /// Possible errors: Invalid HTTPResponse(Upgrade is failed), no internet access (dns name cannot be resolved), TCP errors, tls
    /// handshake error, closed remotely (without close handshake)
    /// </summary>
    public delegate void OnWebSocketErrorDelegate(WebSocket webSocket, Exception ex);
}
