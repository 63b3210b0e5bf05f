namespace BestHTTP.ServerSentEvents
{
	/// <summary>
	/// The EventSource object will call the On Error callback on fatal errors.
	/// </summary>
	public delegate void OnErrorDelegate(EventSource eventSource, string error);
}
