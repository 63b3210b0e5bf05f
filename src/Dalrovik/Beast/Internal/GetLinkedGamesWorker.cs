/*
 * Fetches the games linked to a list of account refs, attaches each game's presence and cached
 * state, and returns them as ILinkedGame objects inside a retried coroutine. DoGetLinkedGames asks
 * the games service for games and accounts, then runs LoadPresences. LoadPresences fills one
 * shared lookup keyed by game ref key: first from the on-disk presence cache through
 * FindCachedPresences, then from the presence service for the games still missing, and finally
 * saves the merged lookup back through WriteCachedPresences. Reading the cache before the service
 * request is what keeps fresh cached games out of that request.
 */
using Dalrovik.Beast.Accounts;
using Dalrovik.Beast.Core;
using Dalrovik.Beast.Games;
using Dalrovik.Guts.PTree;
using Dalrovik.Platform.Coroutines;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Dalrovik.Beast.Internal {
    public class GetLinkedGamesWorker : RetryWorker {
        /// <summary>
        /// Source of the presence cache file; null turns off both reading and writing the cache.
        /// </summary>
        private IPersistenceStrategy persistence;

        public GetLinkedGamesWorker(IBeastContainer owner, IPersistenceStrategy persistence)
            : base(owner, "GetLinkedGamesWorker") {
            this.persistence = persistence;
        }

        public IReturnRoutine<List<ILinkedGame>> GetLinkedGames(List<AccountRef> accountRefs) {
            // The lambda builds a fresh enumerator each time it is called, so the base worker gets
            // a new routine body for each start rather than a used-up one.
            return Start<List<ILinkedGame>>(() => DoGetLinkedGames(accountRefs), 3);
        }

        private IEnumerator DoGetLinkedGames(List<AccountRef> accountRefs) {
            GamesService gameService = Beast.GetImmediateService<GamesService>();
            GetLinkedGamesRequest req = new GetLinkedGamesRequest();
            req.Version = GamesVersion.WithAccounts;
            req.AccountRefs = accountRefs;
            req.ClientVersion = Beast.Environment.CurrentClientVersion.Version;

            IReturnRoutine<GetLinkedGamesWithAccountsResponse> _req = gameService.GetLinkedGamesWithAccounts(req);
            // Yielding the routine suspends this coroutine until the service call finishes, and
            // only then is _req.Return read.
            yield return _req;

            List<Game> games = _req.Return.Value.Games;
            if (games.Count == 0) {
                yield return new Return<List<ILinkedGame>>(new List<ILinkedGame>());
            }

            Dictionary<string, Games.GamePresence> presenceLookup = new Dictionary<string, Games.GamePresence>();
            // LoadPresences fills presenceLookup in place, and the loop below reads from it.
            yield return LoadPresences(games, presenceLookup);

            // Accounts are converted once for the whole response, and each game then takes its own
            // filtered subset of them.
            List<ILinkedAccount> accounts = _req.Return.Value.Accounts.Select(a => (ILinkedAccount)new LinkedAccount(a)).ToList();
            List<ILinkedGame> output = new List<ILinkedGame>();
            foreach (Game game in games) {
                LinkedGame linkedGame = new LinkedGame();
                linkedGame.GameRef = game.Ref;
                linkedGame.DisplayName = game.DisplayName;
                linkedGame.Links = game.LinkedAccounts;
                // Starts as an empty tree, so CachedState is never null, even when there is no
                // presence or its state cannot be parsed.
                linkedGame.CachedState = new PTree();
                linkedGame.LastOnline = ThriftConversions.ConvertTimestamp(game.LastPlayed);
                linkedGame.ClientVersion = new ClientVersion(game.ClientVersion).WithoutExtra;
                if (game.Birthday != null) {
                    linkedGame.Birthday = ThriftConversions.ConvertTimestamp(game.Birthday);
                }

                if (game.ObjectReferences != null) {
                    // Only the first reference that AgeCheqOrNil accepts sets the pin, and the
                    // break skips the rest.
                    foreach (ServiceObjectRef _ref in game.ObjectReferences) {
                        AgeCheq ageCheq = GamesService.AgeCheqOrNil(_ref);
                        if (ageCheq != null) {
                            linkedGame.AgeCheqPin = ageCheq.Pin;
                            break;
                        }
                    }
                }

                // An account belongs to this game when any of the game's links matches it on both
                // ServiceName and ServiceId. For example, a link (svc, 42) picks up the account
                // whose ref is (svc, 42) but not one with (svc, 43).
                linkedGame.Accounts = accounts.Where(a => game.LinkedAccounts.Any(la => la.ServiceName == a.Ref.ServiceName && la.ServiceId == a.Ref.ServiceId)).ToList();
                output.Add(linkedGame);

                Games.GamePresence presence;
                // A null or empty CachedState leaves the empty tree that was set above.
                if (presenceLookup.TryGetValue(linkedGame.GameRef.Key, out presence) && !String.IsNullOrEmpty(presence.CachedState)) {
                    try {
                        linkedGame.CachedState = JsonHelpers.Deserialize<PTree>(presence.CachedState);
                    } catch (Exception e) {
                        Beast.Environment.Logger.NonCriticalException(
                            e, "GetLinkedGamesWorker", "error deserializing cached state for {0}", 
                            game.Ref.Key
                        );
                    }
                }
            }

            yield return new Return<List<ILinkedGame>>(output);
        }

        private IEnumerator LoadPresences(
            List<Game> games, Dictionary<string, Games.GamePresence> presenceLookup
        ) {
            GamesService service = Beast.GetImmediateService<GamesService>();
            // Cached presences go in first, so the request below asks only for games the cache
            // could not supply.
            FindCachedPresences(games, presenceLookup);

            GetGamePresenceRequest req = new GetGamePresenceRequest();
            req.Version = GamesVersion.WithAccountRefs;
            req.GameRefs = games.Select(g => g.Ref).Where(_ref => !presenceLookup.ContainsKey(_ref.Key)).ToList();
            req.IncludeCachedState = true;
            // When the cache covered every game, the service is not called and the cache file is
            // not rewritten.
            if (req.GameRefs.Count > 0) {
                IReturnRoutine<GetGamePresenceResponse> _req = service.GetGamePresence(req);
                // An UnrecoverableError from the presence service is logged and swallowed, so the
                // games are still returned without the missing presences.
                yield return new ExceptionRoutine(_req).Catch<UnrecoverableError>(
                    e => Beast.Environment.Logger.NonCriticalException(
                        e, "GetLinkedGamesWorker",
                        "error talking to presence service, continuing without presence"
                    )
                );

                // Presences are merged only when the response carries a value.
                if (_req.Return.HasValue) {
                    foreach (GamePresenceOrNil presOrNil in _req.Return.Value.Presences) {
                        // Entries with no presence are skipped and leave no key in the lookup.
                        if (presOrNil.Presence == null) {
                            continue;
                        }

                        presenceLookup[presOrNil.Presence.Ref.Key] = presOrNil.Presence;
                    }

                    // The whole merged lookup is saved, cached entries included, so the file holds
                    // every presence known after this call.
                    WriteCachedPresences(presenceLookup);
                }
            }
        }

        private void FindCachedPresences(List<Game> games, Dictionary<string, Games.GamePresence> presenceLookup) {
            if (persistence == null) {
                return;
            }

            using (StreamReader baseStream = persistence.CreateReader()) {
                if (baseStream == null) {
                    return;
                }

                // The file is loaded into a separate dictionary first, so a failed read leaves
                // presenceLookup untouched.
                Dictionary<string, Games.GamePresence> cachedPresences = new Dictionary<string, Games.GamePresence>();
                try {
                    var transport = new Thrift.Transport.TStreamTransport(baseStream.BaseStream, null);
                    List<Games.GamePresence> results = ObjectCache.Load<Games.GamePresence>(transport);
                    foreach (Games.GamePresence p in results) {
                        // If a key appears twice in the file, the later entry wins.
                        cachedPresences[p.Ref.Key] = p;
                    }
                } catch (Exception e) {
                    Beast.Environment.Logger.NonCriticalException(
                        e, "GetLinkedGamesWorker/FindCachedPresences",
                        "exception trying to read the cached presences"
                    );
                    // An unreadable cache file is deleted, so the next call will not fail on it
                    // again, and nothing from it is used.
                    persistence.Delete();
                    return;
                }

                foreach (Game g in games) {
                    // Presences that are already in the lookup are kept as they are.
                    if (presenceLookup.ContainsKey(g.Ref.Key)) {
                        continue;
                    }

                    Games.GamePresence presence;
                    if (!cachedPresences.TryGetValue(g.Ref.Key, out presence)) {
                        continue;
                    }

                    DateTime presenceTime = ThriftConversions.ConvertTimestamp(presence.LastModified);
                    DateTime gameTime = ThriftConversions.ConvertTimestamp(g.LastPlayed);
                    // A cached presence counts only if it was modified no earlier than the game
                    // was last played. If it was modified at 10:05 and the game played at 10:05,
                    // it is used. If the game played at 10:06, the presence is stale and is
                    // fetched from the service.
                    if (presenceTime >= gameTime) {
                        presenceLookup[g.Ref.Key] = presence;
                    }
                }
            }
        }

        private void WriteCachedPresences(Dictionary<string, Games.GamePresence> presenceLookup) {
            // An empty lookup leaves any existing cache file as it was.
            if (presenceLookup.Count == 0 || persistence == null) {
                return;
            }

            using (StreamWriter baseStream = persistence.CreateWriter()) {
                if (baseStream == null) {
                    return;
                }

                try {
                    PayloadFormat format = Beast.PreferredEncodingFormat;
                    var presences = presenceLookup.Values.ToList();
                    // The transport has only an output stream here, and only an input stream in
                    // FindCachedPresences.
                    var transport = new Thrift.Transport.TStreamTransport(null, baseStream.BaseStream);
                    ObjectCache.Save<Games.GamePresence>(format, presences, transport);
                } catch (Exception e) {
                    Beast.Environment.Logger.NonCriticalException(
                        e, "GetLinkedGamesWorker/WriteCachedPresences",
                        "exception trying to write the cached presences"
                    );
                    // Deleting after a failed save drops whatever part was written, so a later
                    // read does not load it.
                    persistence.Delete();
                    return;
                }
            }
        }
    }
}
