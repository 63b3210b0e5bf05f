/*
 * Tests how a game publishes and reads presence, meaning a summary of its state, a display name
 * and an online flag, kept per game on the harness's server. HeroGame supplies the summary as a
 * PTree holding its level, and the stored presence shows it as JSON text. Each test starts clients
 * with h.Start, creates games through the default game service, and drives every coroutine to its
 * end with h.Run. The friend tests share AlicesPresences, which sets the Dalrovik social id before
 * each client starts. The order of SetDalrovikSocialId and h.Start therefore decides which account
 * each client plays as.
 */
using System.Collections.Generic;
using System.Linq;
using BeastServer;
using Dalrovik.Beast;
using Dalrovik.Beast.Accounts;
using Dalrovik.Beast.Core;
using Dalrovik.Beast.Internal;
using Dalrovik.Guts.PTree;
using Dalrovik.Platform.Coroutines;
using Xunit;

namespace Dalrovik.Tests
{
    public class PresenceTests
    {
        /// <summary>
        /// A game whose presence summary is its hero's level.
        /// </summary>
        public class HeroGame : GameImpl<PTreeGameObjectImpl>
        {
            /// <summary>
            /// A public field so a test can change it between presence updates; the summary reads
            /// it each time one is generated.
            /// </summary>
            public int Level;

            /// <summary>
            /// Called when presence is published: a level of 2 gives the stored state {"level":2}.
            /// </summary>
            public override PTree GenerateCachedStateSummary()
            {
                var summary = new PTree();
                summary.Set("level", Level);
                return summary;
            }
        }

        private static HeroGame NewGame(BeastHarness h, TestBeastBehavior b, string name, int level)
        {
            // h.Run drives the NewGame routine and returns its result. The level is set once the
            // game exists, before these tests publish any presence.
            HeroGame game = h.Run(b.Beast.CreateDefaultGameService().NewGame<HeroGame, HeroGame>(name, null));
            game.Level = level;
            return game;
        }

        private static IGamePresences Presences(BeastHarness h, HeroGame game)
        {
            IGamePresences presences = game.GetPresence();
            // Initialize is run to completion before the heartbeat, updates or queries are used;
            // every caller here goes through this helper.
            h.Run(presences.Initialize());
            return presences;
        }

        [Fact]
        public void OwnerPresenceHeartbeatAndForcedUpdatePublishTheGamesStateSummary()
        {
            using (var h = new BeastHarness())
            {
                HeroGame game = NewGame(h, h.Start(), "Hero", 2);
                // The server-side record of the game, read directly to see what the client
                // published.
                GamesHandler.StoredGame stored = h.Server.Get<GamesHandler>().Find(game.Ref);
                IGamePresences presences = Presences(h, game);
                presences.StartOwnerPresenceHeartbeat();
                // The heartbeat publishes without being waited on, so the test runs a routine that
                // ends once the record holds a presence.
                h.Run(new PredicateRoutine(() => stored.Presence != null));
                Assert.Equal("{\"level\":2}", stored.Presence.CachedState);
                Assert.Equal("Hero", stored.Presence.DisplayName);

                game.Level = 3;
                // ForceUpdateOfOwnerPresence publishes the new summary at once instead of waiting
                // for the heartbeat.
                h.Run(presences.ForceUpdateOfOwnerPresence());
                Assert.Equal("{\"level\":3}", stored.Presence.CachedState);
            }
        }

        [Fact]
        public void GetPresencesGivesOtherGamesPresencesAndForAGameWithoutOneAPlaceholderWithItsName()
        {
            using (var h = new BeastHarness())
            {
                HeroGame mine = NewGame(h, h.Start(), "Mine", 1);
                // A second client with its own install id owns the other games; the lambda sets
                // the option before the client starts.
                TestBeastBehavior other = h.Start<TestBeastBehavior>(o => o.InstallId = "other-install");
                HeroGame theirs = NewGame(h, other, "Theirs", 5);
                // Only Theirs publishes. Quiet never does, so the server holds no presence for it.
                h.Run(Presences(h, theirs).ForceUpdateOfOwnerPresence());
                HeroGame quiet = NewGame(h, other, "Quiet", 7);

                // The owner answers for itself, before the games asked of the server; each game once.
                List<IGamePresence> got = h.Run(Presences(h, mine).GetPresences(new[] { theirs.Ref, mine.Ref, quiet.Ref, theirs.Ref }));
                Assert.Equal(new[] { "Mine", "Theirs", "Quiet" }, got.Select(p => p.DisplayName));
                // The owner's own entry is the game object itself, not a copy.
                Assert.Same(mine, got[0]);
                Assert.Equal(5, got[1].CachedState.Get<int>("level"));
                Assert.True(got[1].Online);
                // For Quiet, which never published, the placeholder carries the game's ref and
                // name, reads offline and has an empty state.
                Assert.Equal(quiet.Ref, got[2].GameRef);
                Assert.False(got[2].Online);
                Assert.Empty(got[2].CachedState);
            }
        }

        /// <summary>
        /// Bob plays a game linked to his Dalrovik account and has published its presence; Carol
        /// signed in with Dalrovik but has no game; Alice's game, linked to her Dalrovik account,
        /// has its presences after their first refresh.
        /// </summary>
        private static IGamePresences AlicesPresences(BeastHarness h, out HeroGame bobs, out HeroGame alices)
        {
            // Each client with the Dalrovik provider plays as the id set here, so the id is set
            // before each such h.Start.
            DalrovikAccountProvider.SetDalrovikSocialId("bob");
            TestBeastBehavior bob = h.Start<TestBeastBehavior>(o => { o.InstallId = "bob-install"; o.WithDalrovikProvider = true; });
            bobs = NewGame(h, bob, "Bob's", 4);
            // Links the game to the signed-in Dalrovik account; the friend queries find games
            // through this link.
            h.Run(bobs.SyncAccountLinkages());
            h.Run(Presences(h, bobs).ForceUpdateOfOwnerPresence());
            DalrovikAccountProvider.SetDalrovikSocialId("carol");
            TestBeastBehavior carol = h.Start<TestBeastBehavior>(o => { o.InstallId = "carol-install"; o.WithDalrovikProvider = true; });
            // The second friend only logs in through the provider and creates no game, which puts
            // them among the friends not playing yet.
            h.Run(carol.Beast.RawAccountProviders.OfType<DalrovikAccountProvider>().Single().Login());

            DalrovikAccountProvider.SetDalrovikSocialId("alice");
            // The last client keeps the default install id.
            alices = NewGame(h, h.Start<TestBeastBehavior>(o => o.WithDalrovikProvider = true), "Alice's", 1);
            h.Run(alices.SyncAccountLinkages());
            IGamePresences presences = Presences(h, alices);
            // Waits for the first refresh of friend presences, so callers read filled lists.
            h.Run(presences.WaitForUpdate());
            return presences;
        }

        [Fact]
        public void FriendsPresencesListTheDalrovikFriendWhoPlaysAndTheOneWhoDoesNotYet()
        {
            using (var h = new BeastHarness())
            {
                HeroGame bobs, alices;
                IGamePresences presences = AlicesPresences(h, out bobs, out alices);
                // Single holds because only the friend with a game has a presence; the owner's own
                // game is not in this list.
                IGamePresence bobsPresence = presences.FriendPresencesByLastOnline.Single();
                Assert.Equal(bobs.Ref, bobsPresence.GameRef);
                Assert.Equal("Bob's", bobsPresence.DisplayName);
                // Links lists the accounts the friend's game is linked to, as provider and id
                // pairs.
                Assert.Equal(new[] { new AccountRef("dalrovik", "bob") }, bobsPresence.Links);
                Assert.Equal(4, bobsPresence.CachedState.Get<int>("level"));
                Assert.Equal(new[] { "carol" }, presences.FriendsNotPlayingYet.Select(f => f.Name));
            }
        }

        [Fact]
        public void AFriendsNewerPresenceIsFetchedOnTheNextRefreshIntoTheEntryAlreadyHeld()
        {
            using (var h = new BeastHarness())
            {
                HeroGame bobs, alices;
                IGamePresences presences = AlicesPresences(h, out bobs, out alices);
                IGamePresence bobsPresence = presences.FriendPresencesByLastOnline.Single();
                bobs.Level = 6;
                h.Run(bobs.GetPresence().ForceUpdateOfOwnerPresence());

                // ForceRefresh belongs to the GamePresences class, not the interface, and fetches
                // at once.
                h.Run(((GamePresences)presences).ForceRefresh());
                // Same shows that the refresh updated the existing entry in place, so a reference
                // a caller already holds sees level 6.
                Assert.Same(bobsPresence, presences.FriendPresencesByLastOnline.Single());
                Assert.Equal(6, bobsPresence.CachedState.Get<int>("level"));
            }
        }

        /// <summary>
        /// The accounts service of a server whose Dalrovik friends call fails.
        /// </summary>
        public class FriendsDown
        {
            /// <summary>
            /// Every call throws a server error with InternalServerError.
            /// </summary>
            public GetDalrovikFriendsResponse GetDalrovikFriends(GetDalrovikFriendsRequest request)
            {
                throw Server.Error(ServiceErrorCode.InternalServerError, "friends are down");
            }
        }

        [Fact]
        public void AFriendsListThatFailsIsSkippedAndTheRefreshGoesOnWithoutIt()
        {
            using (var h = new BeastHarness())
            {
                HeroGame bobs, alices;
                IGamePresences presences = AlicesPresences(h, out bobs, out alices);
                // Registered for DalrovikSocialService after setup, so only calls made after this
                // point fail.
                h.Server.Register("accounts", new FriendsDown(), typeof(DalrovikSocialService));

                h.Run(((GamePresences)presences).ForceRefresh());
                // The refresh itself completes without throwing, and both lists end up empty.
                Assert.Empty(presences.FriendPresencesByLastOnline);
                Assert.Empty(presences.FriendsNotPlayingYet);
            }
        }

        [Fact]
        public void ThePresenceCacheReadsBackInANewSession()
        {
            using (var h = new BeastHarness())
            {
                TestBeastBehavior b = h.Start();
                HeroGame mine = NewGame(h, b, "Mine", 1);
                TestBeastBehavior other = h.Start<TestBeastBehavior>(o => o.InstallId = "other-install");
                HeroGame theirs = NewGame(h, other, "Theirs", 5);
                h.Run(Presences(h, theirs).ForceUpdateOfOwnerPresence());
                // Asking the first client for Theirs' presence is what puts it into that client's
                // cache.
                h.Run(Presences(h, mine).GetPresences(new[] { theirs.Ref }));
                // Ends the first client's session before the next client starts.
                b.OnApplicationQuit();

                // The server forgets it: the new session has it from its cache only.
                h.Run(other.Beast.GetImmediateService<GamesService>().RemoveGamePresence(theirs.Ref));
                // Confirms that the server record no longer holds the presence.
                Assert.Null(h.Server.Get<GamesHandler>().Find(theirs.Ref).Presence);
                TestBeastBehavior again = h.Start();
                // StartGame reopens the existing game by its ref in the new client.
                HeroGame restarted = h.Run(again.Beast.CreateDefaultGameService().StartGame<HeroGame, HeroGame>(mine.Ref, null));
                // With the server record gone, the name and the level can only come from the
                // cache.
                IGamePresence cached = h.Run(Presences(h, restarted).GetPresences(new[] { theirs.Ref })).Single();
                Assert.Equal("Theirs", cached.DisplayName);
                Assert.Equal(5, cached.CachedState.Get<int>("level"));
            }
        }
    }
}
