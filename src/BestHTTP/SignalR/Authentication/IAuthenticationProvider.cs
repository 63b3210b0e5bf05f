namespace BestHTTP.SignalR.Authentication
{
	/// <summary>
	/// Interface of a provider that authenticates a SignalR connection.
	/// </summary>
	public interface IAuthenticationProvider
	{
		/// <summary>
		/// StartAuthentication returns void, so its result arrives only through these two events.
		/// </summary>
		event OnAuthenticationSuccededDelegate OnAuthenticationSucceded;
		event OnAuthenticationFailedDelegate OnAuthenticationFailed;

		bool IsPreAuthRequired { get; }

		void StartAuthentication();
		void PrepareRequest(HTTPRequest request, RequestTypes type);
	}
}
