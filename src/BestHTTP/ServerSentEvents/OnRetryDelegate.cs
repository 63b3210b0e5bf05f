namespace BestHTTP.ServerSentEvents
{
	/// <summary>
	/// The EventSource object calls the On Retry callback before a new connection is created due to a closed or timed out one or an error.
	/// </summary>
	public delegate bool OnRetryDelegate(EventSource eventSource);
}
