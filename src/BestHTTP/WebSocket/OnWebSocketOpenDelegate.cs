namespace BestHTTP.WebSocket
{
    /// <summary>
    /// Called when the websocket is upgraded and ready to use. Its state is set to Open at this time.
    /// </summary>
    public delegate void OnWebSocketOpenDelegate(WebSocket webSocket);
}
