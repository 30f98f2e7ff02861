namespace BestHTTP.WebSocket.Frames
{
    /// <summary>
    /// Public interface to extend the framework with custom written frame types.
    /// </summary>
    public interface IWebSocketFrameWriter
    {
        /// <summary>
        /// WebSocket frame's type.
        /// </summary>
        WebSocketFrameTypes Type { get; }

        /// <summary>
        /// Return the encoded version of this frame.
        /// </summary>
        byte[] Get();
    }
}
