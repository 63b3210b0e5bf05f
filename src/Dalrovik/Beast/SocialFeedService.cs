/*
 * Abstract social feed service with four operations. BroadcastEvent yields a bare int64 rather
 * than a response object, and Applaud and Claim return plain routines. Install registers the
 * internal factory under "socialfeed".
 */
using int64 = System.Int64;
using Dalrovik.Platform.Coroutines;

namespace Dalrovik.Beast
{
	public abstract class SocialFeedService : Service
	{
		public abstract IReturnRoutine<SocialFeed.SocialFeedResponse> GetSocialFeedEvents(SocialFeed.GetSocialFeedEventsRequest request);
		public abstract IReturnRoutine<int64> BroadcastEvent(SocialFeed.BroadcastEventRequest request);
		public abstract IRoutine Applaud(SocialFeed.ApplaudRequest request);
		public abstract IRoutine Claim(SocialFeed.ClaimRequest request);

		protected SocialFeedService()
		{
		}

		/// <summary>
		/// Returns the static Id for callers holding an instance.
		/// </summary>
		public string GetId()
		{
			return Id();
		}

		public static string Id()
		{
			return "socialfeed";
		}

		public static void Install(ServiceRegistry registry)
		{
			registry.InstallService(Id(), Internal.SocialFeedServiceImpl.Create);
		}
	}
}
