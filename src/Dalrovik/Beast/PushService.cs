/*
 * Abstract push service: GetSubscriptions yields a typed response, while Subscribe and Unsubscribe
 * return plain routines. Install registers the internal implementation's Create factory under the
 * "push" key.
 */
using Dalrovik.Platform.Coroutines;


namespace Dalrovik.Beast
{
	public abstract class PushService : Service
	{
		public abstract IReturnRoutine<Push.GetSubscriptionsResponse> GetSubscriptions(Push.GetSubscriptionsRequest request);
		public abstract IRoutine Subscribe(Push.SubscribeRequest request);
		public abstract IRoutine Unsubscribe(Push.UnsubscribeRequest request);

		protected PushService()
		{
		}

		public static string Id()
		{
			return "push";
		}

		public static void Install(ServiceRegistry registry)
		{
			registry.InstallService(Id(), Internal.PushServiceImpl.Create);
		}
	}
}
