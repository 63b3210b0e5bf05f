using System;

namespace BestHTTP.SocketIO.Events
{
    /// <summary>
    /// Delegate for event callbacks.
    /// </summary>
    public delegate void SocketIOCallback(Socket socket, Packet packet, params object[] args);
}
