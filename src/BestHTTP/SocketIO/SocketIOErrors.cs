namespace BestHTTP.SocketIO
{
    /// <summary>
    /// Engine.io error codes.
    /// </summary>
    public enum SocketIOErrors
    {
        /// <summary>
        /// Transport unknown.
        /// </summary>
        UnknownTransport,

        /// <summary>
        /// Session ID unknown.
        /// </summary>
        UnknownSid,

        /// <summary>
        /// Bad handshake method.
        /// </summary>
        BadHandshakeMethod,

        /// <summary>
        /// Bad request.
        /// </summary>
        BadRequest,

        /// <summary>
        /// Internal server error.
        /// </summary>
        Internal,

        /// <summary>
        /// User error
        /// </summary>
        User
    }
}
