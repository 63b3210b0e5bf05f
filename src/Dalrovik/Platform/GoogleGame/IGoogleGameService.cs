/*
 * Google game service covering login, leaderboards and achievements. Its leaderboard queries take
 * a maxResults count where Game Center takes a score range. Achievements can be unlocked,
 * incremented by steps, set to a progress value, revealed, loaded and shown in a UI.
 */
using System.Collections.Generic;
using Dalrovik.Platform.Core;
using Dalrovik.Platform.Social;

namespace Dalrovik.Platform.GoogleGame
{
    public interface IGoogleGameService
    {
        // Common
		bool IsLoggedIn();
        /// <summary>
        /// Login takes a silent flag, like the Facebook service.
        /// </summary>
        ServiceResponse<GoogleGameResponseCode> Login(bool silent);
        void Logout();
        Person GetMe();
		
		// Leaderboards
        ServiceResponse<GoogleGameResponseCode> PostScore(long score, string leaderboardKey);

        /// <summary>
        /// Results come back as FriendScore lists, the same type that Game Center queries use.
        /// </summary>
        ServiceResponse<GoogleGameResponseCode, List<FriendScore>> GetLeaderboardScores(
			GoogleGameLeaderboardScoreTimeScope timeScope,
			GoogleGameLeaderboardPlayerScope playerScope,
			uint maxResults,
			string leaderboardKey);
		
        ServiceResponse<GoogleGameResponseCode, long> GetMyScore(
			GoogleGameLeaderboardScoreTimeScope timeScope,
			string leaderboardKey);
		
        ServiceResponse<GoogleGameResponseCode> DisplayLeaderboardUI(string leaderboardKey);
        ServiceResponse<GoogleGameResponseCode> DisplayAllLeaderboardsUI();

        // Achievements	
        ServiceResponse<GoogleGameResponseCode> UnlockAchievement(string achievementKey);
        ServiceResponse<GoogleGameResponseCode> IncrementAchievementProgress(string achievementKey, int steps);
        ServiceResponse<GoogleGameResponseCode> SetAchievementProgress(string achievementKey, int progress);
        ServiceResponse<GoogleGameResponseCode> RevealAchievement(string achievementKey);
        ServiceResponse<GoogleGameResponseCode, List<Achievement>> LoadAchievements();
		ServiceResponse<GoogleGameResponseCode> DisplayAchievementsUI();
    }
}
