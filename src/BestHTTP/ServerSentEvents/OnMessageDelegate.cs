namespace BestHTTP.ServerSentEvents
{
	/// <summary>
	/// The EventSource object calls the On Message callback for all events that doesn't have a registered event handler callback.
	/// </summary>
	public delegate void OnMessageDelegate(EventSource eventSource, Message message);
}
