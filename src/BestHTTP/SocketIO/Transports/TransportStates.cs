namespace BestHTTP.SocketIO.Transports
{
    /// <summary>
    /// Possible socket.io transport states.
    /// </summary>
    public enum TransportStates
    {
        /// <summary>
        /// Connecting to a server.
        /// </summary>
        Connecting,
        
        /// <summary>
        /// The transport is opening. With initial open packet. The sid became known at this state.
        /// </summary>
        Opening,

        /// <summary>
        /// Connection established.
        /// </summary>
        Open,

        /// <summary>
        /// Transport is closed and doing cleanup.
        /// </summary>
        Closed,

        /// <summary>
        /// Paused is 4, after Closed, so a check such as state &lt; Closed excludes it.
        /// </summary>
        Paused
    }
}
