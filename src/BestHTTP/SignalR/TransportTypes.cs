namespace BestHTTP.SignalR
{
	/// <summary>
	/// Concrete ITransport implementation selectors.
	/// </summary>
    public enum TransportTypes
    {
        // http://en.wikipedia.org/wiki/WebSocket
		WebSocket,

        // http://en.wikipedia.org/wiki/Server-sent_events
		ServerSentEvents,

        // http://en.wikipedia.org/wiki/Push_technology#Long_polling
		LongPoll,
    }
}
