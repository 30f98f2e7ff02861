namespace BestHTTP.SocketIO.Events
{
    /// <summary>
    /// Called when a packet received that is a response to a previous message request.
    /// </summary>
    public delegate void SocketIOAckCallback(Socket socket, Packet packet, params object[] args);
}
