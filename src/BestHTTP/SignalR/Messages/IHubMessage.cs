namespace BestHTTP.SignalR.Messages
{
	/// <summary>
	/// Interface that implemented by client and server messages that can be routed directly to a hub.
	/// </summary>
	public interface IHubMessage
	{
		/// <summary>
		/// Its used to assign a server response to a sent message.
		/// </summary>
		ulong InvocationId { get; }
	}
}
