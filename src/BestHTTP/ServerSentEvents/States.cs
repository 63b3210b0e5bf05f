namespace BestHTTP.ServerSentEvents
{
	/// <summary>
	/// Possible states of an EventSource object.
	/// </summary>
	public enum States
	{
		/// <summary>
		/// Initial is 0, so default(States) is Initial; Closed is the highest value, 5.
		/// </summary>
		Initial,
		Connecting,
		Open,
		Retrying,
		Closing,
		Closed
	}
}
