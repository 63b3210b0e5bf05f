/*
 * Presence states, the service name, and a hard cap of 32 link references.
 */
namespace Dalrovik.Beast.Presence
{
	public enum PresenceState
	{
		Offline = 0,
		Online = 1,
	}
	
	public static class presenceConstants
	{
		public const string PresenceServiceName = "presence";
        public const int HardMaxLinkReferences = 32;
	}
}
