namespace BestHTTP.SignalR
{
    /// <summary>
    /// Detemines what kind of request is sent to the server. Used by the OnPrepareRequest event.
    /// </summary>
    public enum RequestTypes
    {
		/// <summary>
		/// Negotiate is 0, so default(RequestTypes) reads as Negotiate.
		/// </summary>
		Negotiate,

		Connect,

		Start,

		Poll,

		Send,

		Reconnect,

		Abort,

		Ping
    }
}
