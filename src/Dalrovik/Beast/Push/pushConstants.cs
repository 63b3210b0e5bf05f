/*
 * Push service name and the short tag used for push subscriptions.
 */
namespace Dalrovik.Beast.Push
{
	public static class pushConstants
	{
		public const string PushServiceName = "push";
        public const string PushSubscriptionTag = "ps";
	}
}
