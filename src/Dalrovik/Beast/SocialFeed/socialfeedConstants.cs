/*
 * Holds only the service name string for the social feed service.
 */
namespace Dalrovik.Beast.SocialFeed
{
	public static class socialfeedConstants
	{
        public const string SocialFeedServiceName = "socialfeed";
	}
}
