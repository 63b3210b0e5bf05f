/*
 * Abstract profanity service exposing one FilterProfanity routine that yields a filter response;
 * Install registers the internal implementation's factory under the "profanity" key.
 */
using Dalrovik.Platform.Coroutines;

namespace Dalrovik.Beast
{
	public abstract class ProfanityService : Service
	{
		public abstract IReturnRoutine<Profanity.FilterProfanityResponse> FilterProfanity(Profanity.ProfanityRequest request);

		protected ProfanityService()
		{
		}

		public static string Id()
		{
			return "profanity";
		}

		public static void Install(ServiceRegistry registry)
		{
			registry.InstallService(Id(), Internal.ProfanityServiceImpl.Create);
		}
	}
}
