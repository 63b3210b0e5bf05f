/*
 * Game Center covering login, the underage check, leaderboards, achievements, friends and
 * challenges. Leaderboard queries take a time scope, a player scope, a uint score range and a key.
 */
using System.Collections.Generic;
using Dalrovik.Platform.Core;
using Dalrovik.Platform.Social;

namespace Dalrovik.Platform.GameCenter
{
    public interface IGameCenterService
    {
        // Common
		ServiceResponse<GameCenterResponseCode> Login(bool allowUI);
        bool IsLoggedIn();
        Person GetMe();
        /// <summary>
        /// The underage flag comes back through the out parameter, and the PlatformError reports
        /// failure.
        /// </summary>
        PlatformError<GameCenterResponseCode> IsUserUnderage(out bool isUserUnderage);

        // Leaderboards
        void PostScore(long score, string leaderboardKey);
        ServiceResponse<GameCenterResponseCode, List<FriendScore>> GetLeaderboardScores(GameCenterLeaderboardScoreTimeScope timeScope, GameCenterLeaderboardPlayerScope playerScope, Tuple<uint, uint> scoreRange, string leaderboardKey);
        ServiceResponse<GameCenterResponseCode, long> GetMyScore(GameCenterLeaderboardScoreTimeScope timeScope, string leaderboardKey);
		void ReportAllLeaderboards();
        ServiceResponse<GameCenterResponseCode> DisplayLeaderboardUI(string leaderboardKey);

        // Achievements
        ServiceResponse<GameCenterResponseCode> ReportCompletion(double percentComplete, string achievementKey);
        /// <summary>
        /// Percent complete comes back through the out value, with a bool result.
        /// </summary>
        bool GetCompletion(out double percentComplete, string achievementKey);
		void ReportAllAchievements();
		ServiceResponse<GameCenterResponseCode> DisplayAchievementsUI();
		void ResetAllAchievementProgress();

        // Gamer's Friends
        ServiceResponse<GameCenterResponseCode, List<Person>> GetFriends();

		// Challenges
		ServiceResponse<GameCenterResponseCode> DisplayChallengesUI();
        /// <summary>
        /// Challenges come back as a tuple, with achievement challenges first and score challenges
        /// second.
        /// </summary>
        ServiceResponse<GameCenterResponseCode, Tuple<List<AchievementChallenge>, List<ScoreChallenge>>> GetChallenges();
        ServiceResponse<GameCenterResponseCode, string> GetIdentityVerficationJsonData();
    }
}
