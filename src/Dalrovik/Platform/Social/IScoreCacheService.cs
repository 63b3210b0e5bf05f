/*
 * Declares refreshing and reading friend scores per provider and leaderboard, with codes for
 * refresh outcomes.
 */
namespace Dalrovik.Platform.Social
{
	using Core;
	using System.Collections.Generic;

	public interface IScoreCacheService
	{
		ServiceResponse<ScoreCacheResponseCode> RefreshScoresForProvider (string providerId, string leaderboardId);
		List<FriendScore> GetScores (string providerId, string leaderboardId);
	}

	public enum ScoreCacheResponseCode
	{
		/// <summary>
		/// Invalid is -1, so Success takes 0 and the later codes follow.
		/// </summary>
		Invalid = -1,
		Success,
		ServiceNotIntialized,
		ProviderNotActive,
		RefreshScoreFailed,
		RefreshScoresFailed,
		RefreshScoresPartialFailure,
	}
};
