using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Dalrovik.Platform.Core;
using Dalrovik.Platform.Facebook;
using Dalrovik.Platform.GameCenter;
using Dalrovik.Platform.GoogleGame;
using Dalrovik.Platform.Social;
using Xunit;

namespace Dalrovik.Tests
{
    /// <summary>
    /// Facebook, Game Center, Google Play Games and the social caches on the device's native
    /// stand-in. The device is process-wide: every test that signs in signs out again.
    /// </summary>
    public class PlatformSocialTests
    {
        static readonly byte[] PngSignature = { 0x89, (byte)'P', (byte)'N', (byte)'G', 0x0D, 0x0A, 0x1A, 0x0A };

        // The player signs out of Game Center in the device's settings, not through the app: the
        // stand-in offers this for the tests alone.
        [DllImport("game")]
        static extern void BFGameCenterLogout();

        static T Done<T>(T response) where T : EventWaitHandle
        {
            Assert.True(response.WaitOne(5000), "no answer from the device");
            return response;
        }

        static string NewKey()
        {
            return Guid.NewGuid().ToString("N");
        }

        static void WithFacebook(Action<IFacebookService> test)
        {
            var facebook = ServiceRegistry.GetService<IFacebookService>();
            Assert.Null(Done(facebook.Login(false)).Error);
            try { test(facebook); }
            finally { facebook.Logout(); }
        }

        static void WithGameCenter(Action<IGameCenterService> test)
        {
            var gameCenter = ServiceRegistry.GetService<IGameCenterService>();
            Assert.Null(Done(gameCenter.Login(true)).Error);
            try { test(gameCenter); }
            finally { BFGameCenterLogout(); }
        }

        static void WithGoogleGame(Action<IGoogleGameService> test)
        {
            var google = ServiceRegistry.GetService<IGoogleGameService>();
            Assert.Null(Done(google.Login(false)).Error);
            try { test(google); }
            finally { google.Logout(); }
        }

        [Fact]
        public void FacebookLoginSignsInUntilLogout()
        {
            var facebook = ServiceRegistry.GetService<IFacebookService>();
            Assert.False(facebook.IsLoggedIn());
            WithFacebook(fb => Assert.True(fb.IsLoggedIn()));
            Assert.False(facebook.IsLoggedIn());
        }

        [Fact]
        public void FacebookGetMeAndGetMeExtendedDescribeTheLocalPlayer()
        {
            WithFacebook(facebook =>
            {
                var me = facebook.GetMe();
                Assert.False(string.IsNullOrEmpty(me.PersonId));
                Assert.False(string.IsNullOrEmpty(me.Alias));
                Assert.Equal("facebook", me.ProviderId);
                Assert.StartsWith(me.FirstName, me.Alias);

                var extended = facebook.GetMeExtended();
                Assert.Equal(me.PersonId, extended.Data["id"]);
                Assert.Equal(me.Alias, extended.Data["name"]);
            });
        }

        [Fact]
        public void FacebookGetAccessTokenGivesTheLoginsToken()
        {
            WithFacebook(facebook =>
            {
                string token;
                Assert.True(facebook.GetAccessToken(out token));
                Assert.False(string.IsNullOrEmpty(token));
            });
        }

        [Fact]
        public void FacebookGetFriendsAnswersTheEmptyList()
        {
            WithFacebook(facebook =>
            {
                var friends = Done(facebook.GetFriends());
                Assert.Null(friends.Error);
                Assert.Empty(friends.Value);
            });
        }

        [Fact]
        public void FacebookShareLinkContentIsConfirmed()
        {
            WithFacebook(facebook =>
            {
                Assert.True(facebook.IsShareLinkContentModeSupported(FacebookShareLinkContentMode.ShareDialog));
                var content = new FacebookShareLinkContent { m_title = "Dalrovik", m_description = "Come and play ☺", m_quote = "Best game", m_contentUrl = "http://localhost/game", m_imageUrl = "http://localhost/game.png" };
                Assert.Null(Done(facebook.ShareLinkContent(content, FacebookShareLinkContentMode.ShareDialog)).Error);
            });
        }

        [Fact]
        public void FacebookSendAppRequestIsConfirmed()
        {
            WithFacebook(facebook =>
            {
                Assert.Null(Done(facebook.SendAppRequest(AppRequestFilter.NonRecognizedUsers, "Join me", "level=3")).Error);
                Assert.Null(Done(facebook.SendAppRequest("100000000000001", "Join me", null)).Error);
                Assert.Null(Done(facebook.SendAppRequest(new[] { "100000000000001", "100000000000002" }, "Join me", "x")).Error);
            });
        }

        [Fact]
        public void FacebookPostGetAndDeleteScore()
        {
            WithFacebook(facebook =>
            {
                Assert.Null(Done(facebook.PostScore(42)).Error);
                var score = Done(facebook.GetScore());
                Assert.Null(score.Error);
                Assert.Equal(42, score.Value);

                Assert.Null(Done(facebook.DeleteScore()).Error);
                Assert.Equal(0, Done(facebook.GetScore()).Value);
            });
        }

        [Fact]
        public void FacebookGetPhotoGivesAnImage()
        {
            WithFacebook(facebook =>
            {
                var photo = Done(facebook.GetPhoto(facebook.GetMe().PersonId, FacebookPhotoSize.Large));
                Assert.Null(photo.Error);
                Assert.Equal(PngSignature, photo.Value.Take(8));
            });
        }

        [Fact]
        public void FacebookLogEventAndLogPurchaseAreTaken()
        {
            var facebook = ServiceRegistry.GetService<IFacebookService>();
            var parameters = new ParameterSet().Add("level", "3");
            facebook.LogPurchase(0.99, "USD");
            Assert.Null(facebook.LogPurchase(4.99, "EUR", parameters));
            Assert.Null(facebook.LogEvent("tutorial_done"));
            Assert.Null(facebook.LogEvent("coins", 20));
            Assert.Null(facebook.LogEvent("level_up", parameters));
            Assert.Null(facebook.LogEvent("coins", 5, parameters));
        }

        [Fact]
        public void GameCenterLoginSignsIn()
        {
            Assert.False(ServiceRegistry.GetService<IGameCenterService>().IsLoggedIn());
            WithGameCenter(gameCenter => Assert.True(gameCenter.IsLoggedIn()));
        }

        [Fact]
        public void GameCenterGetMeDescribesTheLocalPlayer()
        {
            WithGameCenter(gameCenter =>
            {
                var me = gameCenter.GetMe();
                Assert.StartsWith("G:", me.PersonId);
                Assert.False(string.IsNullOrEmpty(me.Alias));
                Assert.Equal("gamecenter", me.ProviderId);
                bool underage;
                Assert.Null(gameCenter.IsUserUnderage(out underage));
                Assert.False(underage);
            });
        }

        [Fact]
        public void GameCenterPostScoreRanksThePlayersBest()
        {
            WithGameCenter(gameCenter =>
            {
                string board = NewKey();
                gameCenter.PostScore(10, board);
                gameCenter.PostScore(25, board);
                gameCenter.PostScore(5, board);

                var mine = Done(gameCenter.GetMyScore(GameCenterLeaderboardScoreTimeScope.AllTime, board));
                Assert.Null(mine.Error);
                Assert.Equal(25, mine.Value);

                var scores = Done(gameCenter.GetLeaderboardScores(GameCenterLeaderboardScoreTimeScope.Today, GameCenterLeaderboardPlayerScope.Global, new Dalrovik.Platform.Core.Tuple<uint, uint>(1, 10), board));
                Assert.Null(scores.Error);
                var only = Assert.Single(scores.Value);
                Assert.Equal(gameCenter.GetMe().PersonId, only.PersonId);
                Assert.Equal(25, only.Score);
            });
        }

        [Fact]
        public void GameCenterReportCompletionIsKept()
        {
            WithGameCenter(gameCenter =>
            {
                string achievement = NewKey();
                double percent;
                Assert.False(gameCenter.GetCompletion(out percent, achievement));
                Assert.Null(Done(gameCenter.ReportCompletion(60, achievement)).Error);
                Assert.Null(Done(gameCenter.ReportCompletion(40, achievement)).Error);
                Assert.True(gameCenter.GetCompletion(out percent, achievement));
                Assert.Equal(60, percent);
            });
        }

        [Fact]
        public void GameCenterGetFriendsAnswersTheEmptyList()
        {
            WithGameCenter(gameCenter =>
            {
                var friends = Done(gameCenter.GetFriends());
                Assert.Null(friends.Error);
                Assert.Empty(friends.Value);
            });
        }

        [Fact]
        public void GoogleGameLoginSignsInUntilLogout()
        {
            var google = ServiceRegistry.GetService<IGoogleGameService>();
            Assert.False(google.IsLoggedIn());
            WithGoogleGame(g => Assert.True(g.IsLoggedIn()));
            Assert.False(google.IsLoggedIn());
        }

        [Fact]
        public void GoogleGameGetMeDescribesTheLocalPlayer()
        {
            WithGoogleGame(google =>
            {
                var me = google.GetMe();
                Assert.False(string.IsNullOrEmpty(me.PersonId));
                Assert.False(string.IsNullOrEmpty(me.Alias));
                Assert.Equal("google_game", me.ProviderId);
            });
        }

        [Fact]
        public void GoogleGamePostScoreKeepsThePlayersBest()
        {
            WithGoogleGame(google =>
            {
                string board = NewKey();
                Assert.Null(Done(google.PostScore(7, board)).Error);
                Assert.Null(Done(google.PostScore(3, board)).Error);
                var mine = Done(google.GetMyScore(GoogleGameLeaderboardScoreTimeScope.Week, board));
                Assert.Null(mine.Error);
                Assert.Equal(7, mine.Value);
            });
        }

        [Fact]
        public void GoogleGameAchievementsAreLoadedAsReported()
        {
            WithGoogleGame(google =>
            {
                string unlocked = NewKey(), incremented = NewKey(), set = NewKey();
                Assert.Null(Done(google.UnlockAchievement(unlocked)).Error);
                Assert.Null(Done(google.IncrementAchievementProgress(incremented, 2)).Error);
                Assert.Null(Done(google.IncrementAchievementProgress(incremented, 3)).Error);
                Assert.Null(Done(google.SetAchievementProgress(set, 8)).Error);
                Assert.Null(Done(google.SetAchievementProgress(set, 4)).Error);

                var loaded = Done(google.LoadAchievements());
                Assert.Null(loaded.Error);
                var byId = loaded.Value.ToDictionary(a => a.Id);
                Assert.Equal(Achievement.AchievementState.Unlocked, byId[unlocked].State);
                Assert.Equal(Achievement.AchievementType.Incremental, byId[incremented].Type);
                Assert.Equal(5, byId[incremented].CurrentSteps);
                Assert.Equal(Achievement.AchievementState.Revealed, byId[set].State);
                Assert.Equal(8, byId[set].CurrentSteps);
            });
        }

        [Fact]
        public void SocialPersonCacheRefreshCachesTheSignedInPlayer()
        {
            var cache = ServiceRegistry.GetService<ISocialPersonCacheService>();
            WithGameCenter(gameCenter =>
            {
                cache.ActivateProvider("gamecenter");
                try
                {
                    Assert.Contains("gamecenter", cache.GetActiveProviders());
                    int token = cache.GetProviderRefreshToken("gamecenter");
                    var friends = Done(cache.Refresh("gamecenter"));
                    Assert.Null(friends.Error);
                    Assert.Empty(friends.Value);
                    Assert.Equal(token + 1, cache.GetProviderRefreshToken("gamecenter"));

                    string me = gameCenter.GetMe().PersonId;
                    var owner = Assert.Single(cache.QueryOwnersForProvider("gamecenter"));
                    Assert.IsType<Dalrovik.Platform.GameCenter.Person>(owner);
                    Assert.Equal(me, owner.PersonId);
                    Assert.Equal(me, Assert.Single(cache.QueryByIdAndProvider(me, "gamecenter")).PersonId);
                    Assert.Empty(cache.QueryAllForProvider("gamecenter"));

                    cache.Clear("gamecenter");
                    Assert.Empty(cache.QueryOwnersForProvider("gamecenter"));
                }
                finally { cache.DeactivateProvider("gamecenter"); }
            });
        }

        [Fact]
        public void PhotoCacheGetPhotoGivesATexture()
        {
            var photos = ServiceRegistry.GetService<IPhotoCacheService>();
            var cache = ServiceRegistry.GetService<ISocialPersonCacheService>();
            WithGoogleGame(google =>
            {
                cache.ActivateProvider("google_game");
                try
                {
                    string me = google.GetMe().PersonId;
                    var photo = Done(photos.GetPhoto(me, PhotoSize.Normal, "google_game"));
                    Assert.Null(photo.Error);
                    Assert.Equal(me, photo.Value.PersonId);
                    Assert.Equal(PngSignature, photo.Value.Data.Take(8));
                    Assert.NotNull(photo.Value.ToTexture());
                }
                finally { cache.DeactivateProvider("google_game"); }
            });
        }

        [Fact]
        public void ScoreCacheRefreshKeepsTheProvidersScores()
        {
            var scores = ServiceRegistry.GetService<IScoreCacheService>();
            var cache = ServiceRegistry.GetService<ISocialPersonCacheService>();
            WithGoogleGame(google =>
            {
                cache.ActivateProvider("google_game");
                try
                {
                    string board = NewKey();
                    Assert.Empty(scores.GetScores("google_game", board));
                    Assert.Null(Done(google.PostScore(99, board)).Error);
                    Assert.Null(Done(scores.RefreshScoresForProvider("google_game", board)).Error);
                    var only = Assert.Single(scores.GetScores("google_game", board));
                    Assert.Equal(google.GetMe().PersonId, only.PersonId);
                    Assert.Equal(99, only.Score);
                }
                finally { cache.DeactivateProvider("google_game"); }
            });
        }

        [Fact]
        public void SignedOutTheCallsAnswerEachServicesNotSignedInError()
        {
            var facebook = ServiceRegistry.GetService<IFacebookService>();
            string token;
            Assert.Null(facebook.GetMe());
            Assert.Null(facebook.GetMeExtended());
            Assert.False(facebook.GetAccessToken(out token));
            Assert.Null(token);
            Assert.Equal(FacebookResponseCode.NotAuthenticated, Done(facebook.PostScore(1)).Error.Code);
            var photo = Done(facebook.GetPhoto("100000000000001", FacebookPhotoSize.Square));
            Assert.Equal(FacebookResponseCode.NotAuthenticated, photo.Error.Code);
            Assert.Null(photo.Value);

            var gameCenter = ServiceRegistry.GetService<IGameCenterService>();
            bool underage;
            Assert.Null(gameCenter.GetMe());
            Assert.Equal(GameCenterResponseCode.NotLoggedIn, gameCenter.IsUserUnderage(out underage).Code);
            Assert.Equal(GameCenterResponseCode.NotLoggedIn, Done(gameCenter.GetMyScore(GameCenterLeaderboardScoreTimeScope.AllTime, "board")).Error.Code);

            var google = ServiceRegistry.GetService<IGoogleGameService>();
            Assert.Null(google.GetMe());
            Assert.Equal(GoogleGameResponseCode.NotLoggedIn, Done(google.LoadAchievements()).Error.Code);
        }

        [Fact]
        public void TheCachesRefuseProvidersNotActiveOrSignedOut()
        {
            var people = ServiceRegistry.GetService<ISocialPersonCacheService>();
            var photos = ServiceRegistry.GetService<IPhotoCacheService>();
            var scores = ServiceRegistry.GetService<IScoreCacheService>();
            Assert.Equal(SocialPersonCacheResponseCode.Failed, Done(people.Refresh("facebook")).Error.Code);
            Assert.Equal(PhotoCacheResponseCode.InvalidProvider, Done(photos.GetPhoto("1", PhotoSize.Small, "myspace")).Error.Code);
            Assert.Equal(ScoreCacheResponseCode.ProviderNotActive, Done(scores.RefreshScoresForProvider("facebook", "board")).Error.Code);

            // A cached photo is still there once signed out; a fresh one is not to be had.
            string me = null;
            people.ActivateProvider("facebook");
            try
            {
                WithFacebook(facebook =>
                {
                    me = facebook.GetMe().PersonId;
                    Assert.Null(Done(photos.GetPhoto(me, PhotoSize.Square, "facebook")).Error);
                });
                Assert.NotNull(Done(photos.GetPhoto(me, PhotoSize.Square, "facebook")).Value);
                var refreshed = Done(photos.RefreshPhoto(me, PhotoSize.Square, "facebook"));
                Assert.Equal(PhotoCacheResponseCode.RefreshPhotoFailed, refreshed.Error.Code);
                Assert.Null(refreshed.Value);
            }
            finally
            {
                people.DeactivateProvider("facebook");
                photos.ClearCache("facebook");
            }
        }
    }
}
