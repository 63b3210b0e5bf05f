/*
 * Response codes and check modes for the age check service; the response codes have no zero value.
 */
namespace Dalrovik.Platform.AgeCheq
{
	public enum AgeCheqResponseCode
	{
		Invalid = -1,
		ServiceNotInitialized = 1,
		RequestInFlight = 2,
		InternalError = 3,
		PlatformError = 4,
	}
	
	public enum CheckType
	{
		Check = 0,
		ThrottledCheck = 1,
		AllAllow = 2,
	}
}
