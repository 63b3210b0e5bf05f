namespace BestHTTP.SocketIO.Transports
{
    /// <summary>
    /// Tranport states as defined here: https://github.com/Automattic/engine.io-protocol
    /// </summary>
	public enum TransportStates
    {
        /// <summary>
        /// New transport is connecting to the server.
        /// </summary>
		Connecting,

        /// <summary>
        /// Transport is in the opening stage(protocol upgrade process).
        /// </summary>
		Opening,

        /// <summary>
        /// Transport is open and active.
        /// </summary>
		Open,

        /// <summary>
        /// Transport is closed.
        /// </summary>
		Closed,

        /// <summary>
        /// Transport is in a paused state.
        /// </summary>
		Paused
    }
}
