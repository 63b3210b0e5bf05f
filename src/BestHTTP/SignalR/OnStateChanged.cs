using System;

namespace BestHTTP.SignalR
{
    /// <summary>
    /// Delegate for the OnStateChanged event allows the user to track the internal state of the SignalR implementation.
    /// </summary>
    public delegate void OnStateChanged(Connection connection, ConnectionStates oldState, ConnectionStates newState);
}
