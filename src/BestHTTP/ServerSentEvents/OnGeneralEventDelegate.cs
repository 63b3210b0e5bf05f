namespace BestHTTP.ServerSentEvents
{
	/// <summary>
	/// Delegate for EventSource events that carry no additional data.
	/// </summary>
	public delegate void OnGeneralEventDelegate(EventSource eventSource);
}
