using System;

namespace BestHTTP.SignalR.Transports
{
    /// <summary>
    /// Delegate for the transport's OnStateChanged event.
    /// </summary>
	public delegate void OnTransportStateChangedDelegate(TransportBase transport, TransportStates oldState, TransportStates newState);
}
