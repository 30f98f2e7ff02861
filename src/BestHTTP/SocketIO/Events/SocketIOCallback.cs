namespace BestHTTP.SocketIO.Events
{
    /// <summary>
    /// Called when client emits event with the same event name.
    /// </summary>
    public delegate void SocketIOCallback(Socket socket, Packet packet, params object[] args);
}
