/*
 * Checks that the game service's linked-games query returns every game with the right names,
 * account links and presence state, and that it uses the in-memory persistence as a cache. The
 * coroutine creates three games with no account sync and two games with synced account linkages,
 * then queries once with an empty cache. It then pushes an owner presence for every game, queries
 * with a fresh cache, and repeats the query on that same cache to count server requests. Finally
 * it changes one game's state and checks that the next query goes back to the server before
 * caching again.
 */
using Dalrovik.Beast;
using Dalrovik.Beast.Accounts;
using Dalrovik.Beast.Games;
using Dalrovik.Beast.Internal;
using Dalrovik.Platform;
using Dalrovik.Platform.Coroutines;
using Dalrovik.Platform.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Action = Dalrovik.Beast.Action;
using SetStateChange = Dalrovik.Beast.SetStateChange;

namespace Dalrovik.Tests.BeastTest
{
    /// <summary>
    /// Each yield hands a request to the coroutine runner, and the code after it reads that
    /// request's Return.Value, so the steps run strictly in order.
    /// </summary>
    class TestGetLinkedGamesWorkerBeastBehavior : TestBaseBeastBehavior
    {
        /// <summary>
        /// Expected values for one game, copied from the game when it is created and looked up
        /// later by its ref key.
        /// </summary>
        class GameDesc
        {
            public GameRef Ref;
            public TestGame Game;

            public string DisplayName;
            public List<AccountRef> LinkedAccounts;
        }

        public TestGetLinkedGamesWorkerBeastBehavior()
        {
        }

        protected override IEnumerator HandleTest()
        {
            // The flag is set before ResetBeast is called.
            EnableFakeSocialService = true;

            ResetBeast();

            var gamesService = IGameServiceFactory.CreateGameService<TestGameService>(this.Beast);
            // Every LastOnline value returned by the first query must be at or after this moment.
            var start = DateTime.UtcNow;

            var games = new Dictionary<string, GameDesc>();
            var deviceGames = new List<TestGame>();

            // These three games never call SyncAccountLinkages, so their expected LinkedAccounts
            // are whatever NewGame returned.
            for (var i = 0; i < 3; ++i)
            {
                var gameReq = gamesService.NewGame("game " + i, null, null);
                yield return gameReq;

                var desc = new GameDesc();
                desc.Game = gameReq.Return.Value;
                desc.Ref = gameReq.Return.Value.Ref;
                desc.DisplayName = gameReq.Return.Value.DisplayName;
                desc.LinkedAccounts = gameReq.Return.Value.LinkedAccounts;
                // Dictionary.Add throws on a duplicate key, so each new game must have a distinct
                // ref key.
                games.Add(desc.Ref.Key, desc);
                deviceGames.Add(gameReq.Return.Value);
            }

            var socialGames = new List<TestGame>();

            for (var i = 0; i < 2; ++i)
            {
                // The name index is i plus games.Count minus one: with three games already stored
                // it gives "game 2", then "game 4". The first name repeats a device game's name,
                // which is why lookups use the ref key and not the name.
                var gameReq = gamesService.NewGame("game " + (i + (games.Count - 1)), null, null);
                yield return gameReq;

                // give some accounts to the game
                yield return gameReq.Return.Value.SyncAccountLinkages();

                var desc = new GameDesc();
                desc.Game = gameReq.Return.Value;
                desc.Ref = gameReq.Return.Value.Ref;
                desc.DisplayName = gameReq.Return.Value.DisplayName;
                desc.LinkedAccounts = gameReq.Return.Value.LinkedAccounts;

                // The link comparisons below need at least two accounts per social game.
                if (desc.LinkedAccounts.Count <= 1)
                {
                    Fail("need more account refs for testing");
                }

                games.Add(desc.Ref.Key, desc);
                socialGames.Add(gameReq.Return.Value);
            }

            // Only the difference from this baseline is checked, so earlier requests from setup do
            // not count.
            var requestsBefore = this.Beast.ServerRequestCount;
            // A new persistence object starts empty, so nothing in this first query can come from
            // the cache.
            var persistence = new MemoryPersistenceStrategy();

            var linkedReq = gamesService.InternalGetLinkedGames(persistence);
            yield return linkedReq;

            // With an empty cache the query must make exactly two server requests, no more and no
            // fewer.
            if (this.Beast.ServerRequestCount - requestsBefore != 2)
            {
                Fail("Should have required 2 server requests to satisfy presence links");
            }

            var linkedGames = linkedReq.Return.Value;

            if (linkedGames.Count != games.Count)
            {
                Fail("wrong number of games {0}, expect {1}", linkedGames.Count, games.Count);
            }

            foreach (var game in linkedGames)
            {
                // Indexing throws if the query returns a game whose key was never created here.
                var desc = games[game.GameRef.Key];

                if (game.DisplayName != desc.DisplayName)
                {
                    Fail("bad display name");
                }

                // Only service ids are compared, and both sides are sorted so that order does not
                // matter.
                var links = game.Links.Select(r => r.ServiceId).OrderBy(r => r);
                var linksTest = desc.LinkedAccounts.Select(r => r.ServiceId).OrderBy(r => r);
                if (!links.SequenceEqual(linksTest))
                {
                    Fail("account refs wrong");
                }

                // The resolved accounts must cover the same service ids as the link refs.
                var accountLinks = game.Accounts.Select(a => a.Ref.ServiceId).OrderBy(r => r);
                var accountLinksTest = desc.LinkedAccounts.Select(r => r.ServiceId).OrderBy(r => r);
                if (!accountLinks.SequenceEqual(accountLinksTest))
                {
                    Fail("accounts wrong");
                }

                if (game.CachedState == null)
                {
                    Fail("should always have at least empty cached state");
                }

                // No presence has been sent yet, so any cached key means the state came from
                // somewhere else.
                if (game.CachedState.Count != 0)
                {
                    Fail("should have empty state without a presence update");
                }

                if (game.LastOnline < start)
                {
                    Fail("last played wrong");
                }
            }

            // this time do some actual presence updates for the social games
            start = DateTime.UtcNow;
            // Each social game is started, given a presence, and its owner presence is forced to
            // the server; the using block disposes the presence before the next game.
            foreach (var game in socialGames)
            {
                var gameReq = gamesService.StartGame(game.Ref, null);
                yield return gameReq;

                using (var presences = gameReq.Return.Value.CreatePresence(null, new MemoryPersistenceStrategy()))
                {
                    yield return presences.Initialize();

                    yield return presences.ForceUpdateOfOwnerPresence();
                }
            }

            // Device games get the same presence push, so every game in the next query should
            // carry state.
            foreach (var game in deviceGames)
            {
                var gameReq = gamesService.StartGame(game.Ref, null);
                yield return gameReq;

                using (var presences = gameReq.Return.Value.CreatePresence(null, new MemoryPersistenceStrategy()))
                {
                    yield return presences.Initialize();
                    yield return presences.ForceUpdateOfOwnerPresence();
                }
            }

            // A new persistence again gives an empty cache, so this query must also cost two
            // requests.
            persistence = new MemoryPersistenceStrategy();
            requestsBefore = this.Beast.ServerRequestCount;
            linkedReq = gamesService.InternalGetLinkedGames(persistence);
            yield return linkedReq;

            if (this.Beast.ServerRequestCount - requestsBefore != 2)
            {
                Fail("Should have required 2 server requests to satisfy presence links");
            }

            linkedGames = linkedReq.Return.Value;

            if (linkedGames.Count != games.Count)
            {
                Fail("wrong number of games {0}, expect {1}", linkedGames.Count, games.Count);
            }

            foreach (var game in linkedGames)
            {
                var desc = games[game.GameRef.Key];

                if (game.DisplayName != desc.DisplayName)
                {
                    Fail("bad display name");
                }

                var links = game.Links.Select(r => r.ServiceId).OrderBy(r => r);
                var linksTest = desc.LinkedAccounts.Select(r => r.ServiceId).OrderBy(r => r);
                if (!links.SequenceEqual(linksTest))
                {
                    Fail("account refs wrong");
                }

                if (game.CachedState == null)
                {
                    Fail("should always have at least empty cached state");
                }

                // After a presence update the cached state is expected to hold the game's own ref
                // key under "ref".
                if (game.CachedState.Get<string>("ref") != game.GameRef.Key)
                {
                    Fail("cached state wrong");
                }

                // start was reset before the presence pushes, so this shows LastOnline moved
                // forward with the updates.
                if (game.LastOnline < start)
                {
                    Fail("last played wrong");
                }
            }

            // repeat the query with caching
            requestsBefore = this.Beast.ServerRequestCount;
            // Reusing the persistence filled by the previous query is what makes the cache count
            // here.
            linkedReq = gamesService.InternalGetLinkedGames(persistence);
            yield return linkedReq;

            // one for the account links query (not cached), none for the PR chunk (cached)
            if (this.Beast.ServerRequestCount - requestsBefore != 1)
            {
                Fail("Should have required 1 server requests to satisfy presence links with cache enabled");
            }

            // query one more time to check the PRs are cached
            requestsBefore = this.Beast.ServerRequestCount;
            // A third query on the same cache must still cost exactly one request, so the cache
            // stays filled after it is read.
            linkedReq = gamesService.InternalGetLinkedGames(persistence);
            yield return linkedReq;

            if (this.Beast.ServerRequestCount - requestsBefore != 1)
            {
                Fail("Should have required 1 server requests to satisfy presence links with cache enabled");
            }

            // now update a game directly
            var gameReq2 = gamesService.StartGame(deviceGames[0].Ref, null);
            yield return gameReq2;

            // The started instance replaces the stored one so that later calls act on it.
            deviceGames[0] = gameReq2.Return.Value;

            // The action sets key "bar" to 10, which changes the game's state after it was cached.
            var action = new Action("testaction", "foo");
            action.Changes.Add(new SetStateChange("bar", 10));
            yield return deviceGames[0].ApplyActions(new List<Action> { action }, false);

            // update presences to ensure the server state is updated
            using (var presences = deviceGames[0].CreatePresence(null, new MemoryPersistenceStrategy()))
            {
                yield return presences.Initialize();
                yield return presences.ForceUpdateOfOwnerPresence();
            }

            // now make sure we get the latest state and we hit the server again
            requestsBefore = this.Beast.ServerRequestCount;
            // Two requests again show the changed game's cached chunk was not reused.
            linkedReq = gamesService.InternalGetLinkedGames(persistence);
            yield return linkedReq;

            if (this.Beast.ServerRequestCount - requestsBefore != 2)
            {
                Fail("Should have required 2 server requests to satisfy presence links with cache enabled");
            }

            // re-check that everything is cached
            requestsBefore = this.Beast.ServerRequestCount;
            // After the refresh the cache should serve the chunk again, leaving only the one
            // uncached request.
            linkedReq = gamesService.InternalGetLinkedGames(persistence);
            yield return linkedReq;

            if (this.Beast.ServerRequestCount - requestsBefore != 1)
            {
                Fail("Should have required 1 server requests to satisfy presence links with cache enabled");
            }

            // Reached after all steps and checks have run.
            Pass();
        }
    }
}
