namespace BestHTTP.SocketIO
{
    /// <summary>
    /// Indicates the type of the errors sent by the server, while doing transport uprade, or connecting to a namespace.
    /// </summary>
    public enum SocketIOErrors
    {
        /// <summary>
        /// The requested transport is not supported on the server.
        /// </summary>
        UnknownTransport,

        /// <summary>
        /// The server does not known the client's session id.
        /// </summary>
        UnknownSid,

        /// <summary>
        /// Bad Http request method.
        /// </summary>
        BadHandshakeMethod,

        /// <summary>
        /// Bad Http request type. E.g. missing necessary parameters.
        /// </summary>
        BadRequest,

        /// <summary>
        /// Internal server error.
        /// </summary>
        Internal,

        /// <summary>
        /// The members take the values 0 to 5 in declared order. New ones go after User, so the
        /// existing numbers do not shift.
        /// </summary>
        User
    }
}
