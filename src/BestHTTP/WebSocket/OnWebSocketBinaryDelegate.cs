namespace BestHTTP.WebSocket
{
    /// <summary>
    /// Called when a full binary message received on the websocket. Only one of OnMessage and OnBinary is called.
    /// </summary>
    public delegate void OnWebSocketBinaryDelegate(WebSocket webSocket, byte[] data);
}
