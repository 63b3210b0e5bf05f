/*
 * Game Center response codes, challenge issuer and state, and leaderboard time and player scopes.
 */
namespace Dalrovik.Platform.GameCenter
{
	public enum GameCenterResponseCode
    {
        Invalid = -1,
        Success = 0,	// Generic success from iOS SDK
        ServiceNotIntialized = 1,
        InternalError = 2,
		SDKFailure = 3,
		NotLoggedIn = 4,
		LoggedIn = 5,
		RequestInFlight = 6,
		FeatureDisabled = 7,
		InvalidLeaderboardKey = 8,
		InvalidAchievementKey = 9,
		InvalidParameter = 10,
		FeatureUnavailable = 11,
		Base64EncodeError = 12,
    }

    public enum ChallengeIssuer
	{
        Me,
        Them
    }

    /// <summary>
    /// Pending is 0, so Completed and Declined take 1 and 2 by implicit increment, while Invalid is
    /// -1.
    /// </summary>
    public enum ChallengeState
	{
        Invalid = -1,
        Pending = 0,
        Completed,
        Declined
    }
	
	public enum GameCenterLeaderboardScoreTimeScope
	{
		Today,
		Week,
		AllTime
	}
	
	public enum GameCenterLeaderboardPlayerScope
	{
		Global,
		Friends
	}	
}
