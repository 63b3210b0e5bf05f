/*
 * Exercises the Facebook, Game Center and Google Play Games services, and the person, photo and
 * score caches, all fetched through ServiceRegistry and backed by a device that native calls
 * reach. Three helpers each fetch a service, sign in, wait for the answer and run the test body.
 * They sign out in a finally block, so a failing assertion still leaves the shared device signed
 * out for the next test. Every asynchronous answer is a wait handle passed through Done, which
 * fails the test if no signal comes within five seconds. The cache tests activate a provider
 * inside a signed-in helper and deactivate it in their own finally, so activation always sits
 * inside the sign-in.
 */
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
        /// <summary>
        /// Image data returned by the Facebook service and by the photo cache is compared, first
        /// eight bytes only, against this array.
        /// </summary>
        static readonly byte[] PngSignature = { 0x89, (byte)'P', (byte)'N', (byte)'G', 0x0D, 0x0A, 0x1A, 0x0A };

        // The player signs out of Game Center in the device's settings, not through the app: the
        // stand-in offers this for the tests alone.
        [DllImport("game")]
        static extern void BFGameCenterLogout();

        /// <summary>
        /// Blocks up to 5000 ms for the handle to be signalled and fails with the message if it is
        /// not. It returns the same handle so a caller can read Error or Value inline, as in
        /// Done(fb.GetScore()).Value.
        /// </summary>
        static T Done<T>(T response) where T : EventWaitHandle
        {
            Assert.True(response.WaitOne(5000), "no answer from the device");
            return response;
        }

        static string NewKey()
        {
            // Format "N" gives 32 hex digits without hyphens. Each call gives a fresh leaderboard
            // or achievement id, so scores and achievements posted by earlier tests on the shared
            // device cannot match it.
            return Guid.NewGuid().ToString("N");
        }

        static void WithFacebook(Action<IFacebookService> test)
        {
            var facebook = ServiceRegistry.GetService<IFacebookService>();
            // Sign-in comes before the try, so a failed sign-in skips both the body and Logout.
            // Facebook and Google pass false here, Game Center passes true.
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
        public void FacebookAnswersAreReadAsTheSignedInPlayer()
        {
            var facebook = ServiceRegistry.GetService<IFacebookService>();
            // Before sign-in GetMe gives null, which also checks that no earlier test left the
            // device signed in.
            Assert.Null(facebook.GetMe());
            WithFacebook(fb =>
            {
                Assert.True(fb.IsLoggedIn());
                var me = fb.GetMe();
                Assert.Equal("facebook", me.ProviderId);
                // xUnit's StartsWith takes the expected prefix first, so this checks that the
                // alias begins with the first name.
                Assert.StartsWith(me.FirstName, me.Alias);
                // The extended answer's Data dictionary carries the same person id under the "id"
                // key.
                Assert.Equal(me.PersonId, fb.GetMeExtended().Data["id"]);
                Assert.Null(Done(fb.PostScore(42)).Error);
                Assert.Equal(42, Done(fb.GetScore()).Value);
                // Take(8) of the photo bytes is compared element by element with the signature; an
                // answer shorter than eight bytes fails the comparison.
                Assert.Equal(PngSignature, Done(fb.GetPhoto(me.PersonId, FacebookPhotoSize.Large)).Value.Take(8));
            });
            // Checked after WithFacebook returns, so it shows that the helper's Logout ran.
            Assert.False(facebook.IsLoggedIn());
        }

        [Fact]
        public void GameCenterAnswersAreReadAsTheSignedInPlayer()
        {
            WithGameCenter(gameCenter =>
            {
                Assert.True(gameCenter.IsLoggedIn());
                var me = gameCenter.GetMe();
                Assert.Equal("gamecenter", me.ProviderId);

                string board = NewKey();
                // The PostScore handle is not waited on; the test relies on the device answering
                // the following GetMyScore with the posted 25.
                gameCenter.PostScore(25, board);
                Assert.Equal(25, Done(gameCenter.GetMyScore(GameCenterLeaderboardScoreTimeScope.AllTime, board)).Value);
                // Asks for the Today scope, global players and entries 1 to 10 of the fresh board.
                // Because the board is new, its only entry is the player's own 25.
                var scores = Done(gameCenter.GetLeaderboardScores(GameCenterLeaderboardScoreTimeScope.Today, GameCenterLeaderboardPlayerScope.Global, new Dalrovik.Platform.Core.Tuple<uint, uint>(1, 10), board));
                var only = Assert.Single(scores.Value);
                Assert.Equal(me.PersonId, only.PersonId);
                Assert.Equal(25, only.Score);

                string achievement = NewKey();
                double percent;
                Assert.Null(Done(gameCenter.ReportCompletion(60, achievement)).Error);
                // GetCompletion returns whether a value exists and writes the percentage through
                // the out parameter: reporting 60 gives 60 back.
                Assert.True(gameCenter.GetCompletion(out percent, achievement));
                Assert.Equal(60, percent);
            });
        }

        [Fact]
        public void GoogleGameAnswersAreReadAsTheSignedInPlayer()
        {
            WithGoogleGame(google =>
            {
                Assert.True(google.IsLoggedIn());
                Assert.Equal("google_game", google.GetMe().ProviderId);

                string unlocked = NewKey(), incremented = NewKey();
                Assert.Null(Done(google.UnlockAchievement(unlocked)).Error);
                Assert.Null(Done(google.IncrementAchievementProgress(incremented, 2)).Error);
                // ToDictionary throws if two achievements share an Id. The two fresh keys pick
                // this test's achievements out of any others on the device.
                var byId = Done(google.LoadAchievements()).Value.ToDictionary(a => a.Id);
                Assert.Equal(Achievement.AchievementState.Unlocked, byId[unlocked].State);
                Assert.Equal(Achievement.AchievementType.Incremental, byId[incremented].Type);
                // Incrementing an untouched achievement by 2 leaves it incremental, with 2 current
                // steps.
                Assert.Equal(2, byId[incremented].CurrentSteps);
            });
            // Read through a fresh registry lookup after the helper's Logout has run.
            Assert.False(ServiceRegistry.GetService<IGoogleGameService>().IsLoggedIn());
        }

        [Fact]
        public void PersonCacheReadsTheOwnerAsTheProvidersPerson()
        {
            var cache = ServiceRegistry.GetService<ISocialPersonCacheService>();
            WithGameCenter(gameCenter =>
            {
                // The provider id is the same string GetMe().ProviderId returns. Activation comes
                // before Refresh, and deactivation sits in finally.
                cache.ActivateProvider("gamecenter");
                try
                {
                    var friends = Done(cache.Refresh("gamecenter"));
                    Assert.Null(friends.Error);
                    // The signed-in player has no friends on the device, so the refresh answers an
                    // empty list while the owner is still recorded.
                    Assert.Empty(friends.Value);
                    var owner = Assert.Single(cache.QueryOwnersForProvider("gamecenter"));
                    // The owner comes back as the Game Center Person type, not a generic person.
                    Assert.IsType<Dalrovik.Platform.GameCenter.Person>(owner);
                    Assert.Equal(gameCenter.GetMe().PersonId, owner.PersonId);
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
                    // The player's own photo is asked of the photo cache, not of the service, by
                    // person id and provider id. The value carries the person id and the raw
                    // bytes.
                    var photo = Done(photos.GetPhoto(me, PhotoSize.Normal, "google_game"));
                    Assert.Null(photo.Error);
                    Assert.Equal(me, photo.Value.PersonId);
                    Assert.Equal(PngSignature, photo.Value.Data.Take(8));
                    // ToTexture builds a texture from the bytes; a null result fails the test.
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
                    Assert.Null(Done(google.PostScore(99, board)).Error);
                    // The post is waited on before the refresh, so the cache fetches a board that
                    // already holds the 99.
                    Assert.Null(Done(scores.RefreshScoresForProvider("google_game", board)).Error);
                    // GetScores reads what the refresh kept for that provider and board; a fresh
                    // board gives exactly one entry.
                    var only = Assert.Single(scores.GetScores("google_game", board));
                    Assert.Equal(google.GetMe().PersonId, only.PersonId);
                    Assert.Equal(99, only.Score);
                }
                finally { cache.DeactivateProvider("google_game"); }
            });
        }
    }
}
