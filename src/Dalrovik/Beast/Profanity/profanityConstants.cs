/*
 * Holds only the service name string for the profanity service.
 */
namespace Dalrovik.Beast.Profanity
{
	public static class profanityConstants
	{
        public const string ProfanityServiceName = "profanity";
	}
}
