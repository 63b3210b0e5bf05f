namespace BestHTTP.SignalR.Authentication
{
	/// <summary>
	/// IAuthenticationProvider's OnAuthenticationSucceded event
	/// </summary>
	public delegate void OnAuthenticationSuccededDelegate(IAuthenticationProvider provider);
}
