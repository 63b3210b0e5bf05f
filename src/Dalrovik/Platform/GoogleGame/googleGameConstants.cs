/*
 * Google game response codes, which have no zero value, and leaderboard time and player scopes
 * with the same member names as Game Center's.
 */
namespace Dalrovik.Platform.GoogleGame
{
	public enum GoogleGameResponseCode
    {
        Invalid = -1,
        ServiceNotInitialized = 1,
        Cancelled = 2,
        Unavailable = 3,
		PhotoUnvailable = 4,
        ConnectionSuspended = 5,
		RequestInFlight = 6,
        NotLoggedIn = 7,
		NoNetworkConnection = 8,
		InvalidLeaderboardKey = 9,
		InvalidAchievementKey = 10,
		InternalError = 11,
		PlatformError = 12,
    }

    public enum GoogleGameLeaderboardScoreTimeScope
	{
		Today,
		Week,
		AllTime
    }
	
    public enum GoogleGameLeaderboardPlayerScope
	{
		Global,
		Friends
    }
}
