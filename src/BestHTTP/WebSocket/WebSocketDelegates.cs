namespace BestHTTP.WebSocket
{
    #region Delegates

    /// <summary>
    /// Delegate used when the WebSocket receives a binary message from the server.
    /// </summary>
    public delegate void OnWebSocketBinaryDelegate(WebSocket webSocket, byte[] data);
    /// <summary>
    /// Delegate used when the connection to the server was closed.
    /// </summary>
    public delegate void OnWebSocketClosedDelegate(WebSocket webSocket, ushort code, string message);
    /// <summary>
    /// Delegate used when an error occurred. It can be a client side or server side error.
    /// </summary>
    public delegate void OnWebSocketErrorDelegate(WebSocket webSocket, System.Exception ex);
    /// <summary>
    /// Delegate used when an error occurred. It can be a client side or server side error.
    /// </summary>
    public delegate void OnWebSocketErrorDescriptionDelegate(WebSocket webSocket, string reason);
    /// <summary>
    /// OnWebSocketIncompleteFrame event is called when a fragment message is received.
    /// </summary>
    public delegate void OnWebSocketIncompleteFrameDelegate(WebSocket webSocket, Frames.WebSocketFrameReader frame);
    /// <summary>
    /// Delegate used when the WebSocket received a message from the server.
    /// </summary>
    public delegate void OnWebSocketMessageDelegate(WebSocket webSocket, string message);
    /// <summary>
    /// Delegate used when a connection successfully opened to the server.
    /// </summary>
    public delegate void OnWebSocketOpenDelegate(WebSocket webSocket);

    #endregion
}
