using System;

namespace BestHTTP.SignalR.Messages
{
	/// <summary>
	/// Common interface for all server messages.
	/// </summary>
	public interface IServerMessage
	{
		/// <summary>
		/// Client message's type.
		/// </summary>
		MessageTypes Type { get; }

		/// <summary>
		/// Parses the received JSON
		/// </summary>
		void Parse(object data);
	}
}
