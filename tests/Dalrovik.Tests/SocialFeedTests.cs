/*
 * Runs xUnit tests of the social feed against a BeastHarness. The helpers start behaviours, create
 * games linked to Dalrovik accounts and return feeds that have already been focused once. Each
 * test then broadcasts, refreshes and reads events through the ISocialFeed API. Together the tests
 * cover a broadcast reaching a friend, applause and reward claims being stored on the server,
 * paging back through older events, and the feed cache surviving a new session but being dropped
 * on another device.
 */
using System.Collections.Generic;
using System.Linq;
using BeastServer;
using Dalrovik.Beast;
using Dalrovik.Beast.Games;
using Dalrovik.Beast.Internal;
using Dalrovik.Platform.Coroutines;
using Xunit;
using Game = Dalrovik.Beast.Internal.GameImpl<Dalrovik.Beast.Internal.PTreeGameObjectImpl>;

namespace Dalrovik.Tests
{
    public class SocialFeedTests
    {
        /// <summary>
        /// Alice's game A and Bob's game B, each linked to its player's Dalrovik account: friends.
        /// </summary>
        private static Game[] Friends(BeastHarness h)
        {
            // Alice's game starts with no install id and Bob's with its own, so each game runs in
            // its own behaviour.
            return new[] { FriendGame(h, "alice", null), FriendGame(h, "bob", "bob-install") };
        }

        private static Game FriendGame(BeastHarness h, string dalrovikId, string installId)
        {
            // The static social id is set before the behaviour starts, so each game is created and
            // linked while its player's id is current.
            DalrovikAccountProvider.SetDalrovikSocialId(dalrovikId);
            TestBeastBehavior b = h.Start<TestBeastBehavior>(o => { o.InstallId = installId; o.WithDalrovikProvider = true; });
            Game game = h.Run(b.Beast.CreateDefaultGameService().NewGame<Game, Game>(dalrovikId + "'s", null));
            // The linkage sync runs after the game is created, which is what makes the two games
            // friends.
            h.Run(game.SyncAccountLinkages());
            return game;
        }

        private static ISocialFeed Feed(BeastHarness h, Game game)
        {
            // Focusing runs a refresh to completion, so the returned feed already holds whatever
            // the server has.
            ISocialFeed feed = h.Run(game.GetSocialFeed());
            h.Run(feed.SetFocused(true));
            return feed;
        }

        /// <summary>
        /// Runs a routine whose calls wait for the next batch, flushing so the batch goes now.
        /// </summary>
        private static void RunFlushing(BeastHarness h, Game game, IRoutine routine)
        {
            while (!routine.Done) h.Run(new AnyRoutine(routine, game.Beast.Flush()));
            // Each pass races the routine against a flush until the routine finishes. An exception
            // caught by the routine is then rethrown, so a failed applaud or claim fails the test.
            if (routine.Exception != null) throw routine.Exception;
        }

        /// <summary>
        /// Events are checked against this dictionary by content, so broadcasts must carry its
        /// entries through unchanged.
        /// </summary>
        private static readonly Dictionary<string, string> Metadata = new Dictionary<string, string> { { "level", "5" } };

        [Fact]
        public void ABroadcastReachesTheSendersFeedAndAfterARefreshTheFriendsFeedAsAFriendEvent()
        {
            using (var h = new BeastHarness())
            {
                Game[] ab = Friends(h);
                ISocialFeed a = Feed(h, ab[0]), b = Feed(h, ab[1]);
                Assert.Empty(b.Events);
                // The id taken before the broadcast is the baseline for GetChangedEventsSince once
                // B refreshes.
                long before = b.CurrentId;
                int updates = 0;
                b.Update += () => updates++;

                // The recipient list is empty, yet the test expects B's feed to receive the event
                // as a friend event.
                h.Run(a.BroadcastEvent("levelUp", Metadata, new List<GameRef>()));
                IMyEvent mine = Assert.IsAssignableFrom<IMyEvent>(a.Events.Single());
                // The feed's CurrentId moves to the id of its newest event.
                Assert.Equal(a.CurrentId, mine.Id);
                Assert.Equal("levelUp", mine.Type);
                Assert.Equal(Metadata, mine.Metadata);

                // Read each frame, as a game's view does, while the refresh waits on the presences.
                IRoutine refresh = b.SetFocused(true);
                while (!refresh.Done) { Assert.NotNull(b.Events); h.Frame(); }
                // A single refresh raises Update exactly once, however many frames it spans.
                Assert.Equal(1, updates);
                IFriendEvent theirs = Assert.IsAssignableFrom<IFriendEvent>(b.GetChangedEventsSince(before).Single());
                Assert.Same(theirs, b.Events.Single());
                Assert.Equal("levelUp", theirs.Type);
                Assert.Equal(Metadata, theirs.Metadata);
                Assert.Equal(ab[0].Ref, theirs.Friend.GameRef);
                // The friend's copy keeps the sender's own event id as its sequence id.
                Assert.Equal(mine.Id, ((FriendEvent)theirs).FriendSequenceId);
                Assert.False(theirs.Applauded);
                // Asking for changes since the current id yields nothing.
                Assert.Empty(b.GetChangedEventsSince(b.CurrentId));
            }
        }

        [Fact]
        public void AFriendsApplauseShowsOnTheEventAndClaimingItLeavesNoneToClaim()
        {
            using (var h = new BeastHarness())
            {
                Game[] ab = Friends(h);
                ISocialFeed a = Feed(h, ab[0]), b = Feed(h, ab[1]);
                h.Run(a.BroadcastEvent("levelUp", Metadata, new List<GameRef>()));
                // B has to refresh before it can see A's broadcast.
                h.Run(b.SetFocused(true));
                var theirs = (IFriendEvent)b.Events.Single();

                RunFlushing(h, ab[1], b.Applaud(theirs));
                Assert.True(theirs.Applauded);
                // Applause only shows on A's own event after A refreshes, and it counts as a
                // change.
                long before = a.CurrentId;
                h.Run(a.SetFocused(true));
                var mine = (IMyEvent)a.Events.Single();
                Assert.Same(mine, a.GetChangedEventsSince(before).Single());
                Assert.Equal(ab[1].Ref, mine.Applauders.Single().GameRef);
                Assert.Empty(mine.ClaimedClaims);

                before = a.CurrentId;
                // A claim has to be flushed to the server before A's refresh shows it.
                RunFlushing(h, ab[0], a.ClaimReward(mine));
                h.Run(a.SetFocused(true));
                // Once claimed, every applauder appears among the claimed claims.
                Assert.Equal(mine.Applauders, mine.ClaimedClaims);
                Assert.Same(mine, a.GetChangedEventsSince(before).Single());
                // Claiming again claims no applauder twice.
                RunFlushing(h, ab[0], a.ClaimReward(mine));
                h.Run(a.SetFocused(true));
                Assert.Equal(mine.Applauders, mine.ClaimedClaims);

                // Read afresh from the server: the applause and the claim are on the event.
                using (SocialFeedImpl again = ab[0].CreateSocialFeed(null, new MemoryPersistenceStrategy()))
                {
                    // A new feed with in-memory persistence starts with no cache, so what it shows
                    // is read from the server.
                    h.Run(again.Initialize());
                    h.Run(again.SetFocused(true));
                    var fresh = (IMyEvent)again.Events.Single();
                    Assert.Equal(new[] { ab[1].Ref }, fresh.Applauders.Select(p => p.GameRef));
                    Assert.Equal(new[] { ab[1].Ref }, fresh.ClaimedClaims.Select(p => p.GameRef));
                }
            }
        }

        [Fact]
        public void RequestOldEventsPagesBackToOlderEvents()
        {
            using (var h = new BeastHarness())
            {
                Game[] ab = Friends(h);
                ISocialFeed a = Feed(h, ab[0]);
                // B is named as a recipient of each of the three events, which are sent oldest
                // first.
                foreach (string type in new[] { "first", "second", "third" }) h.Run(a.BroadcastEvent(type, Metadata, new List<GameRef> { ab[1].Ref }));
                // The page size is shrunk after the broadcasts and before B first reads. With
                // three events and a page of two, B's first read returns "second" and "third".
                h.Server.Get<SocialFeedHandler>().PageSize = 2;

                ISocialFeed b = Feed(h, ab[1]);
                Assert.Equal(new[] { "second", "third" }, b.Events.Select(e => e.Type));
                int updates = 0;
                b.Update += () => updates++;
                // The older page holds "first", and the events stay in oldest-first order after it
                // is added.
                h.Run(b.RequestOldEvents());
                Assert.Equal(1, updates);
                Assert.Equal(new[] { "first", "second", "third" }, b.Events.Select(e => e.Type));
            }
        }

        [Fact]
        public void TheFeedCacheReadsBackInANewSession()
        {
            using (var h = new BeastHarness())
            {
                Game a = FriendGame(h, "alice", null);
                ISocialFeed feed = Feed(h, a);
                h.Run(feed.BroadcastEvent("levelUp", Metadata, new List<GameRef>()));
                long id = feed.CurrentId;
                // Quitting ends the first session so its cache can be read back by the next one.
                h.Behaviours[0].OnApplicationQuit();
                // The server forgets the feed: what the new session shows comes from its cache.
                h.Server.Get<SocialFeedHandler>().Feeds.Clear();

                DalrovikAccountProvider.SetDalrovikSocialId("alice");
                TestBeastBehavior next = h.Start<TestBeastBehavior>(o => o.WithDalrovikProvider = true);
                // The second session reuses the same game and keeps the default install id, so it
                // counts as the same device.
                Game again = h.Run(next.Beast.CreateDefaultGameService().StartGame<Game, Game>(a.Ref, null));
                ISocialFeed cached = Feed(h, again);
                IMyEvent mine = Assert.IsAssignableFrom<IMyEvent>(cached.Events.Single());
                Assert.Equal(id, mine.Id);
                // CurrentId is restored from the cache along with the event.
                Assert.Equal(id, cached.CurrentId);
                Assert.Equal("levelUp", mine.Type);
                Assert.Equal(Metadata, mine.Metadata);

                // On another device the game's cache files are dropped.
                next.OnApplicationQuit();
                // A different install id marks the next session as a different device.
                TestBeastBehavior tablet = h.Start<TestBeastBehavior>(o => o.InstallId = "alice-tablet");
                Game moved = h.Run(tablet.Beast.CreateDefaultGameService().StartGame<Game, Game>(a.Ref, null));
                // The game itself reports that the previous session ran on another device.
                Assert.True(moved.PreviousSessionWasOtherDevice);
                Assert.Empty(Feed(h, moved).Events);
            }
        }
    }
}
