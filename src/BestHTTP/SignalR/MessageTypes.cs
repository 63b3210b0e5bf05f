namespace BestHTTP.SignalR
{
	/// <summary>
	/// Message identifiers.
	/// </summary>
	public enum MessageTypes
	{
		/// <summary>
		/// Just an empty message.
		/// </summary>
		KeepAlive,

		/// <summary>
		/// This message should be handled by the hubs.
		/// </summary>
		Data,

		/// <summary>
		/// It can contain multiple KeepAlive or Hub messages.
		/// </summary>
		Multiple,

		/// <summary>
		/// Represents a method call result.
		/// </summary>
		Result,

		/// <summary>
		/// Represents an error. This message type can contain both general errors and also errors that are result of a method call.
		/// </summary>
		Failure,

		/// <summary>
		/// Represents a method call toward the server.
		/// </summary>
		MethodCall,

		/// <summary>
		/// Represents a progress report message.
		/// </summary>
		Progress
	}
}
