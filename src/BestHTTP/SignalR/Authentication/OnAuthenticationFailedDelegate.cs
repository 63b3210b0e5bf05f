namespace BestHTTP.SignalR.Authentication
{
	/// <summary>
	/// IAuthenticationProvider's OnAuthenticationFailed event.
	/// </summary>
	public delegate void OnAuthenticationFailedDelegate(IAuthenticationProvider provider, string reason);
}
