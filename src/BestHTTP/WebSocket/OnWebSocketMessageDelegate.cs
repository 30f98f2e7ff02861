namespace BestHTTP.WebSocket
{
    /// <summary>
    /// Called when a full text message received on the websocket. Only one of OnMessage and OnBinary is called.
    /// </summary>
    public delegate void OnWebSocketMessageDelegate(WebSocket webSocket, string message);
}
