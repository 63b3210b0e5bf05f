namespace BestHTTP
{
	/// <summary>
	/// Protocols that a connection can be used for.
	/// </summary>
	public enum SupportedProtocols
	{
		/// <summary>
		/// Unknown is 0, so an unassigned value reads as Unknown, not HTTP.
		/// </summary>
		Unknown,
		HTTP,
		WebSocket,
		ServerSentEvents
	}
}
