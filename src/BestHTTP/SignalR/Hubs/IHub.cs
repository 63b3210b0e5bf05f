using BestHTTP.SignalR.Messages;

namespace BestHTTP.SignalR.Hubs
{
	/// <summary>
	/// Interface of a hub that sends and receives messages through a Connection.
	/// </summary>
	public interface IHub
	{
		Connection Connection { get; set; }

		bool Call(ClientMessage msg);
		/// <summary>
		/// Ids are ulong, like IHubMessage.InvocationId, so sent ids can be matched against server
		/// messages.
		/// </summary>
		bool HasSentMessageId(ulong id);
		void Close();
		void OnMethod(MethodCallMessage msg);
		void OnMessage(IServerMessage msg);
	}
}
