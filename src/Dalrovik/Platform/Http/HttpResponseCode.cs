namespace Dalrovik.Platform.Http
{
	public enum HttpResponseCode
	{
		/// <summary>
		/// Transport status only. The HTTP status of the reply is carried separately in
		/// HttpResponse.
		/// </summary>
		Success = 0,
		NullHttpRequest = 1,
		ServiceNotIntialized = 2,
		TimedOut = 3, // error timed out
		CannotConnectToHost = 4, // error, (timeout, host not found, etc) 
		NoConnection = 5, // error, http request not sent, no network connectivity, or connection dropped
		InternalError = 6,
		PlatformError = 7,
	}
}
