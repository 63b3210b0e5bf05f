namespace BestHTTP.ServerSentEvents
{
	/// <summary>
	/// The EventSource object calls the On Event callback for all events that doesn't have registered event handler callback.
	/// </summary>
	public delegate void OnEventDelegate(EventSource eventSource, Message message);
}
