namespace BestHTTP.SignalR
{
	/// <summary>
	/// Connection's internal state values.
	/// </summary>
	public enum ConnectionStates
	{
		/// <summary>
		/// Initial state after a Connection instance has been created.
		/// </summary>
		Initial,

		/// <summary>
		/// Authentication request sent to the server and no response received yet.
		/// </summary>
		Authenticating,

		/// <summary>
		/// Protocol/Version check request sent to the server and no response received yet.
		/// </summary>
		Negotiating,

		/// <summary>
		/// Connecting to the server.
		/// </summary>
		Connecting,

		/// <summary>
		/// Connection is open, normal state to handle further communication.
		/// </summary>
		Connected,

		/// <summary>
		/// Something happened and the Connection tries to reconnect to the server.
		/// </summary>
		Reconnecting,

		/// <summary>
		/// Connection is in its final state. From this state there no turning back. You have to create a new instance to connect to a server.
		/// </summary>
		Closed
	}
}
