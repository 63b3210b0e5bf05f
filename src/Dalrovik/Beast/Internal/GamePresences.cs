/*
 * Keeps a per-game cache of other games' presences, keyed by game ref key, and keeps it current
 * against the games service while also pushing the owner's own presence. Initialize loads the
 * config and the persisted cache in parallel, then starts the refresh heartbeat. Each refresh
 * first re-queries friend-linked presences whose link count or timestamp changed, then re-fetches
 * non-linked presences older than the refresh interval; keys confirmed current by the first pass
 * are skipped by the second. GetPresences answers from the map and fetches only missing refs,
 * storing placeholders for refs the server does not return so they are not queried again. Changes
 * set Dirty, and Write persists a capped list with friend-linked presences first.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Collections;
using System.Linq;
using Thrift.Protocol;
using Thrift.Transport;

using Dalrovik.Beast.Accounts;
using Dalrovik.Beast.Core;
using Dalrovik.Beast.Games;
using Dalrovik.Beast.Presence;
using Dalrovik.Platform.Coroutines;

namespace Dalrovik.Beast.Internal
{
    /// <summary>
    /// Holds three linked views of the same GamePresence objects: the key map, the friend account
    /// index and the friend list sorted by last online. Most public calls require a finished
    /// Initialize and throw when uninitialized or disposed.
    /// </summary>
    public class GamePresences : BeastContainer, IGamePresences, IServiceCache
    {
        public struct Config
        {
            /// <summary>
            /// Upper bound on the number of presences Write persists; friend-linked ones fill the
            /// slots first.
            /// </summary>
            public int MaxSavedCacheEntries;
            /// <summary>
            /// Period of the refresh heartbeat, and also the minimum age in seconds before a
            /// non-linked presence is fetched again in the ad hoc pass.
            /// </summary>
            public int RefreshIntervalSeconds;
            public int UpdateIntervalSeconds;
            /// <summary>
            /// Only compared against the serialized cached state in DoUpdateWork, where exceeding
            /// it logs a warning and the update is still sent.
            /// </summary>
            public int CachedStateMaxSizeBytes;
            /// <summary>
            /// Passed to RetryWorker for GetPresences and ForceUpdateOfOwnerPresence.
            /// </summary>
            public int RequestRetryCount;
        }

        // intended to be used for testing
        public interface TestDelegate
        {
            /// <summary>
            /// Each hook may return null; a non-null routine is yielded and finished before the
            /// matching refresh or fetch step continues, which lets a caller pause the work at that
            /// point.
            /// </summary>
            IRoutine WillBeginRefresh();
            IRoutine WillQueryPresenceLinks();
            IRoutine WillBeginAdHocRefresh();
            IRoutine WillUpdateFromGetPresences();
        }

        /// <summary>
        /// A null config makes DoInitialize fetch one from the config adapter; a null persistence
        /// makes ReadCache and Write do nothing. Both heartbeats are created here but not started,
        /// and the instance registers itself as a cache through AddCache.
        /// </summary>
        public GamePresences(Beast beast, IGameInternal owner, Config? config = null, IPersistenceStrategy persistence = null)
        {
            this.persistence = persistence;
            this.owner = owner;
            Beast = beast;
            this.config = config;

            updatePresenceHeartbeat = new HeartbeatWorker(this, new HeartbeatWorker.DoWork(DoUpdateWork), "GamePresences/Update");
            refreshHeartbeat = new HeartbeatWorker(this, new HeartbeatWorker.DoWork(DoRefreshWork), "GamePresences/Refresh");

            AddCache(this);
        }

        /// <summary>
        /// Checked for null before every hook call, so leaving it unset skips all interception.
        /// </summary>
        public TestDelegate _TestDelegate
        {
            get;
            set;
        }

        /// <summary>
        /// Used for unit testing; not a public part
        /// of the API.
        /// </summary>
        public int NumCachedPresences
        { get{ return gameIdToPresence.Count; } }

        /// <summary>
        /// Returns a Config with reasonable defaults.
        /// </summary>
        public static Config DefaultConfig()
        {
            // Both intervals are four minutes, which is 240 seconds.
            return new Config()
            {
                RefreshIntervalSeconds = (int)TimeSpan.FromMinutes(4).TotalSeconds,
                MaxSavedCacheEntries = 100,
                UpdateIntervalSeconds = (int)TimeSpan.FromMinutes(4).TotalSeconds,
                CachedStateMaxSizeBytes = 1024,
                RequestRetryCount = 1
            };
        }

        /// <summary>
        /// Stops and drops both heartbeats before the base dispose; a second call returns at once
        /// because _disposed is already set.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            if (updatePresenceHeartbeat != null)
            {
                updatePresenceHeartbeat.Stop();
                updatePresenceHeartbeat = null;
            }
            if (refreshHeartbeat != null)
            {
                refreshHeartbeat.Stop();
                refreshHeartbeat = null;
            }

            base.Dispose(disposing);
        }

        #region Public API

        public bool Focused
        {
            get;
            set;
        }

        /// <summary>
        /// Hands out a copy, so callers can't reorder or change the internal list, which is kept
        /// newest LastOnline first.
        /// </summary>
        public List<IGamePresence> FriendPresencesByLastOnline
        { get { return new List<IGamePresence>(friendPresencesByLastOnline); } }

        public List<IFriend> FriendsNotPlayingYet
        { get { return new List<IFriend>(friendsNotPlayingYet); } }

        /// <summary>
        /// Only the first call starts DoInitialize; later calls get a routine that completes once
        /// initialized turns true, so several callers can wait on the same work.
        /// </summary>
        public IRoutine Initialize()
        {
            if (initializationStarted)
            {
                return new PredicateRoutine(() => initialized);
            }

            initializationStarted = true;

            IRoutine initReq = new MethodRoutine(DoInitialize());
            this.ServiceViaBeast(initReq);

            return new ProxyRoutine(initReq);
        }

        /// <summary>
        /// The config fetch and the cache read run side by side in one SplitRoutine, and the method
        /// continues only after both have finished.
        /// </summary>
        IEnumerator DoInitialize()
        {
            SplitRoutine initReq = new SplitRoutine();

            IReturnRoutine<Config> configRoutine = null;

            // When a config was given to the constructor, no fetch is made and the given values
            // are used as they are.
            if (!config.HasValue)
            {
                // optimization on tests
                configRoutine = this.Beast.ConfigAdapter.GetConfig("games", "presences", DefaultConfig());
                initReq.Add(configRoutine);
            }

            initReq.Add(ReadCache());

            yield return initReq;

            // A fetched config replaces the current one only when the routine produced a value.
            if (configRoutine != null && configRoutine.Return.HasValue)
            {
                config = configRoutine.Return.Value;
            }

            // Only the refresh heartbeat starts here; the owner presence heartbeat waits for
            // StartOwnerPresenceHeartbeat.
            refreshHeartbeat.Start(config.Value.RefreshIntervalSeconds);
            initialized = true;
        }

        /// <summary>
        /// The uninitialized check comes first, so a call made before Initialize finishes reports
        /// that rather than the disposed state.
        /// </summary>
        void ThrowIfBadState(string methodName)
        {
            if (!initialized)
            {
                throw new InvalidOperationException(string.Format("cannot call {0} while uninitialized", methodName));
            }
            if (_disposed)
            {
                throw new InvalidOperationException(string.Format("cannot call {0} when disposed", methodName));
            }
        }

        /// <summary>
        /// Wraps the RefreshWait that is current now; DoRefreshWork completes that instance at the
        /// end of the next refresh and installs a fresh one, so a later WaitForUpdate call waits
        /// for the refresh after that.
        /// </summary>
        public IRoutine WaitForUpdate()
        {
            return new ProxyRoutine(refreshExternalWait);
        }

        /// <summary>
        /// Duplicate keys are dropped with the first occurrence kept, so [A, B, A] becomes [A, B]
        /// before any lookup or request.
        /// </summary>
        public IReturnRoutine<List<IGamePresence>> GetPresences(IEnumerable<GameRef> _gameRefs)
        {
            ThrowIfBadState("GetPresences");

            var gameRefs = new List<GameRef>();
            var seen = new HashSet<string>();

            foreach (var gameRef in _gameRefs)
            {
                if (!seen.Contains(gameRef.Key))
                {
                    gameRefs.Add(gameRef);
                    seen.Add(gameRef.Key);
                }

            }

            // Each retry runs DoGetPresencesWork again over the same deduplicated list.
            RetryWorker worker = new RetryWorker(this, "GamePresences/GetPresences");
            return worker.Start<List<IGamePresence>>(() =>
            {
                return DoGetPresencesWork(gameRefs);
            }, config.Value.RequestRetryCount);
        }

        /// <summary>
        /// Reads the map only: no initialization check, no network call, and null for an unknown
        /// key. The owner's own ref is not resolved here, unlike in GetPresences.
        /// </summary>
        public IGamePresence GetPresenceDirect(GameRef _ref)
        {
            if (gameIdToPresence.ContainsKey(_ref.Key))
            {
                return gameIdToPresence[_ref.Key];
            }

            return null;
        }

        /// <summary>
        /// Runs a refresh now through the refresh heartbeat instead of waiting for its next
        /// interval.
        /// </summary>
        public IRoutine ForceRefresh()
        {
            ThrowIfBadState("ForceRefresh");
            return refreshHeartbeat.ForceHeartbeat();
        }

        /// <summary>
        /// Initializes if that has not been done, then runs the ad hoc part of a refresh (the
        /// out-of-date presences no friend links) at once.
        /// </summary>
        public IRoutine AdHocRefreshIfNeeded()
        {
            return ServiceViaBeast(new MethodRoutine(DoAdHocRefreshIfNeeded()));
        }

        /// <summary>
        /// Initialize is yielded first, so this works even before initialization has been
        /// requested. The empty set means only the link and age filters decide what is fetched.
        /// </summary>
        IEnumerator DoAdHocRefreshIfNeeded()
        {
            yield return Initialize();
            yield return DoRefreshAdHocs(new HashSet<string>());
        }

        public void StartOwnerPresenceHeartbeat()
        {
            ThrowIfBadState("StartOwnerPresenceHeartbeat");

            // Starting again while running is a no-op, so the interval isn't reset.
            if (updatePresenceHeartbeat.Started)
            {
                return;
            }

            updatePresenceHeartbeat.Start(config.Value.UpdateIntervalSeconds);
        }

        public void StopOwnerPresenceHeartbeat()
        {
            ThrowIfBadState("StopOwnerPresenceHeartbeat");
            updatePresenceHeartbeat.Stop();
        }

        /// <summary>
        /// Sends one owner presence update with retries, independent of whether the update
        /// heartbeat runs.
        /// </summary>
        public IRoutine ForceUpdateOfOwnerPresence()
        {
            ThrowIfBadState("ForceUpdateOfOwnerPresence");

            RetryWorker worker = new RetryWorker(this, "GamePresences/ForceUpdateOfOwnerPresence");
            return worker.Start(() =>
            {
                return DoUpdateWork();
            }, config.Value.RequestRetryCount);
        }

        #endregion

        /// <summary>
        /// Resolves the owner's own ref to the owner itself when it implements IGamePresence, and
        /// the rest from the map. If everything is found it returns without a request. Otherwise
        /// fetched presences are appended after the found ones, so the order can differ from the
        /// request: asking for [A, B, C] with only B cached gives [B, A, C].
        /// </summary>
        IEnumerator DoGetPresencesWork(List<GameRef> gameRefs)
        {
            List<IGamePresence> found = new List<IGamePresence>();
            List<GameRef> missing = new List<GameRef>();

            foreach (GameRef _ref in gameRefs)
            {
                if (_ref.Key == owner.Ref.Key && owner is IGamePresence)
                {
                    found.Add(owner as IGamePresence);
                    continue;
                }

                GamePresence presence;
                if (!gameIdToPresence.TryGetValue(_ref.Key, out presence))
                {
                    missing.Add(_ref);
                    continue;
                }

                found.Add(presence);
            }

            if (found.Count == gameRefs.Count)
            {
                yield return new Return<List<IGamePresence>>(found);
                yield break;
            }

            if (_TestDelegate != null)
            {
                var intercept = _TestDelegate.WillUpdateFromGetPresences();
                if (intercept != null)
                {
                    yield return intercept;
                }
            }

            if (missing.Count > 0)
            {
                MethodRoutine<List<IGamePresence>> sreq = new MethodRoutine<List<IGamePresence>>(UpdateExplicitly(missing));
                yield return sreq;
                foreach (IGamePresence p in sreq.Return.Value)
                {
                    found.Add(p);
                }
            }

            yield return new Return<List<IGamePresence>>(found);
        }

        /// <summary>
        /// Nothing is sent while the owner can't yet produce a cached state summary; that case is
        /// logged at debug level and the routine ends without error.
        /// </summary>
        IEnumerator DoUpdateWork()
        {
            if (!owner.CanGenerateCachedStateSummary)
            {
                Beast.Environment.Logger.Debug("Beast.GamePresence - Cannot update presence, game does not have it enabled yet");
                yield break;
            }

            DateTime start = DateTime.UtcNow;

            var request = new UpdateGamePresenceRequest();
            request.Version = 3;
            request.Auth = owner.Auth;
            request.AuthToken = owner.AuthToken;
            request.Game = owner.Ref;
            request.ClientVersion = Beast.Environment.CurrentClientVersion.Version;
            // The owner's summary is sent as a JSON string in CachedState.
            request.CachedState = JsonHelpers.SerializeString(owner.GenerateCachedStateSummary(), false);

            // The check uses the string's character count and only logs; the oversized state still
            // goes out in the request below.
            if (request.CachedState.Length > config.Value.CachedStateMaxSizeBytes)
            {
                Beast.Environment.Logger.Warning("GamePresences - WARNING - cached game state is {0} bytes, the max allowed size is {1} bytes, this may become an error at some point!", request.CachedState.Length, config.Value.CachedStateMaxSizeBytes);
            }

            yield return Beast.GetImmediateService<GamesService>().UpdateGamePresence(request);

            Beast.Environment.Logger.Debug("Beast.GamePresence - Updated presence for game \"{0}\" after {1:F3}s", owner.Ref.Key, (DateTime.UtcNow - start).TotalSeconds);
        }

        /// <summary>
        /// notModified is shared by both passes: keys the friend pass finds current are skipped by
        /// the ad hoc pass, so no presence is fetched twice in one refresh.
        /// </summary>
        IEnumerator DoRefreshWork()
        {
            HashSet<string> notModified = new HashSet<string>();

            if (_TestDelegate != null)
            {
                var intercept = _TestDelegate.WillBeginRefresh();
                if (intercept != null)
                {
                    yield return intercept;
                }
            }

            yield return DoRefreshFriends(notModified);
            yield return DoRefreshAdHocs(notModified);

            // Completing the wait releases every WaitForUpdate caller of this refresh; the new
            // instance serves the next one.
            refreshExternalWait.Finish();
            refreshExternalWait = new RefreshWait();
        }

        /// <summary>
        /// With no friends, every link and friend index is cleared. Otherwise one call gets a
        /// last-modified entry per friend account, matched to the friends by index, and only
        /// accounts whose links appear changed are queried for presences. The rebuilt account index
        /// replaces the old one inside UpdatePresences.
        /// </summary>
        IEnumerator DoRefreshFriends(HashSet<string> notModified)
        {
            GamesService gamesService = this.Beast.GetImmediateService<GamesService>();

            MethodRoutine<List<IFriend>> friendsReq = new MethodRoutine<List<IFriend>>(ObtainFriends());
            yield return friendsReq;
            var friends = friendsReq.Return.Value;

            if (friends.Count == 0)
            {
                foreach (var entry in gameIdToPresence)
                {
                    entry.Value.CachedPresence.Links.Clear();
                }
                friendPresencesByLastOnline.Clear();
                accountsToPresence.Clear();
                friendsNotPlayingYet.Clear();

                Dirty = true;

                yield break;
            }

            List<AccountRef> accountRefs = new List<AccountRef>();
            foreach (IFriend friend in friends)
            {
                accountRefs.Add(friend.Ref);
            }

            IReturnRoutine<GetLastModifiedForLinksResponse> lastModifiedReq = gamesService.GetLastModifiedForLinks(new GetLastModifiedForLinksRequest(3, accountRefs));
            yield return lastModifiedReq;
            List<LinkLastModified> linksLastModified = lastModifiedReq.Return.Value.LinksLastModified;
            // The per-index pairing of friends and link entries below only holds when the counts
            // match, so a mismatch stops the refresh with an exception.
            if (linksLastModified.Count != accountRefs.Count)
            {
                throw new InvalidOperationException("beast returned wrong number of modified links");
            }

            List<AccountRef> linksToQuery = new List<AccountRef>();
            List<IFriend> updatedFriendsNotPlaying = new List<IFriend>();
            Dictionary<AccountRef, List<GamePresence>> updatedAccountsToPresence = new Dictionary<AccountRef, List<GamePresence>>();

            // Presences expected back from the link query; any of them not refreshed by the
            // response lose their links after it.
            Dictionary<string, GamePresence> pendingLinkQuery = new Dictionary<string, GamePresence>();

            for (int i = 0; i < linksLastModified.Count; ++i)
            {
                Timestamp modified = linksLastModified[i].LastModified;

                // A null timestamp marks a friend with no linked games; they go to the not-playing
                // list, and the cache turns dirty if they had presences before.
                if (modified == null)
                {
                    updatedFriendsNotPlaying.Add(friends[i]);

                    // had presences?
                    if (accountsToPresence.ContainsKey(accountRefs[i]))
                    {
                        Dirty = true; // removed presences
                    }

                    continue;
                }

                List<GamePresence> presences;

                if (accountsToPresence.TryGetValue(accountRefs[i], out presences))
                {
                    // initial check before we go into more expensive checks
                    int? remoteCount = linksLastModified[i].Count;
                    // A differing remote count means links were added or removed: two cached
                    // presences against a remote count of three forces a query for that account.
                    if (remoteCount != null && presences.Count != remoteCount)
                    {
                        linksToQuery.Add(accountRefs[i]);
                        foreach (GamePresence p in presences)
                        {
                            pendingLinkQuery[p.GameRef.Key] = p;
                        }
                    }
                    else if (presences.All(p => modified.CompareTo(p.LastModified) > 0))
                    {
                        // Reached when the counts agree or no count came back; the account is
                        // queried only if its link timestamp is later than every cached
                        // LastModified, so modified 5 against presences at 3 and 4 queries, while
                        // one presence at 6 keeps the cache.
                        linksToQuery.Add(accountRefs[i]);
                        foreach (GamePresence p in presences)
                        {
                            pendingLinkQuery[p.GameRef.Key] = p;
                        }
                    }
                    else
                    {
                        // Unchanged presences are copied into the new index, since the old index
                        // is replaced as a whole after the query.
                        updatedAccountsToPresence[accountRefs[i]] = presences;
                        foreach (GamePresence p in presences)
                        {
                            notModified.Add(p.GameRef.Key);
                        }
                    }
                }
                else
                {
                    // new friend
                    linksToQuery.Add(accountRefs[i]);
                }
            }

            // Linked presences not awaiting a query are marked current so the ad hoc pass leaves
            // them alone.
            foreach (IGamePresence p in friendPresencesByLastOnline)
            {
                if (!pendingLinkQuery.ContainsKey(p.GameRef.Key))
                {
                    notModified.Add(p.GameRef.Key);
                }
            }

            // Taken before the query; anything the response updates gets a later LastUpdated,
            // which the check on pending presences below relies on.
            DateTime now = DateTime.UtcNow;

            if (linksToQuery.Count != 0)
            {
                Beast.Environment.Logger.Debug("Beast.IGamePresences refresh found {0} friend link(s) to refresh", linksToQuery.Count);

                GetGamePresenceByLinksRequest presenceReq = new GetGamePresenceByLinksRequest(3, linksToQuery);
                presenceReq.IncludeCachedState = true;

                var queryReq = gamesService.GetGamePresenceByLinks(presenceReq);

                if (_TestDelegate != null)
                {
                    var intercept = _TestDelegate.WillQueryPresenceLinks();
                    if (intercept != null)
                    {
                        yield return intercept;
                    }
                }

                yield return queryReq;

                UpdatePresences(queryReq.Return.Value.Presences, updatedAccountsToPresence, now.AddMilliseconds(1), true); /* Add 1ms to ensure monotonicity of LastUpdated */

                // didn't get updated
                foreach (GamePresence presence in pendingLinkQuery.Values)
                {
                    // A pending presence still older than now was not in the response, so its
                    // links are cleared; it stays in the map as a non-linked entry and becomes a
                    // candidate for the ad hoc pass once old enough.
                    if (presence.LastUpdated < now)
                    {
                        Beast.Environment.Logger.Debug("Beast.IGamePresences removing formerly linked presence '{0}' ({1})", presence.GameRef.Key, presence.DisplayName);
                        presence.CachedPresence.Links.Clear();
                    }
                }

                // Rebuilt from the whole map and sorted newest LastOnline first by negating the
                // comparison; without any queried links the previous list is kept.
                friendPresencesByLastOnline = gameIdToPresence.Values.Where(x => x.HasFriendLink).Cast<IGamePresence>().ToList();
                friendPresencesByLastOnline.Sort((p1, p2) =>
                {
                    return p1.LastOnline.CompareTo(p2.LastOnline) * -1;
                });
            }

            // Replaced on every pass with a non-empty friend list, and Dirty is set whether or not
            // anything changed.
            friendsNotPlayingYet = updatedFriendsNotPlaying;
            Dirty = true;
        }

        /// <summary>
        /// Picks map entries that have no friend link, were not confirmed in this refresh, have a
        /// LastUpdated in the past and are at least RefreshIntervalSeconds old. With 240 seconds,
        /// an entry updated 300 seconds ago is fetched and one updated 100 seconds ago is skipped.
        /// </summary>
        IEnumerator DoRefreshAdHocs(HashSet<string> notModified)
        {
            if (_TestDelegate != null)
            {
                var intercept = _TestDelegate.WillBeginAdHocRefresh();
                if (intercept != null)
                {
                    yield return intercept;
                }
            }

            DateTime now = DateTime.UtcNow;

            List<GameRef> outOfDate = new List<GameRef>();

            foreach (var entry in gameIdToPresence)
            {
                // continue if linked, not modified, not updated yet or too young
                if (entry.Value.HasFriendLink
                  || notModified.Contains(entry.Value.GameRef.Key)
                  || entry.Value.LastUpdated >= now
                  || (now - entry.Value.LastUpdated).TotalSeconds < config.Value.RefreshIntervalSeconds)
                {
                    continue;
                }

                outOfDate.Add(entry.Value.GameRef);
            }

            if (outOfDate.Count == 0)
            {
                yield break;
            }

            Beast.Environment.Logger.Debug("Beast.IGamePresences refresh found {0} out of date non-linked presence(s)", outOfDate.Count);

            // The returned list is not used; UpdateExplicitly updates the map in place.
            yield return new MethodRoutine<List<IGamePresence>>(UpdateExplicitly(outOfDate));
        }

        /// <summary>
        /// Fetches the given refs with cached state and merges them keeping existing links. The
        /// output follows the order of _refs. A ref already in the map but absent from the response
        /// keeps its older entry; a ref in neither gets an Offline placeholder that is stored in
        /// the map, with its display name requested separately.
        /// </summary>
        IEnumerator UpdateExplicitly(List<GameRef> _refs)
        {
            GetGamePresenceRequest request = new GetGamePresenceRequest();
            request.Version = 3;
            request.GameRefs = _refs;
            request.IncludeCachedState = true;

            GamesService gamesService = Beast.GetImmediateService<GamesService>();
            var srequest = gamesService.GetGamePresence(request);
            yield return srequest;

            // The null account index is fine because UpdatePresences only touches it when links
            // are updated.
            UpdatePresences(srequest.Return.Value.Presences, null, DateTime.UtcNow, false);

            List<IGamePresence> output = new List<IGamePresence>();
            List<object> nameRequests = new List<object>();
            DateTime now = DateTime.UtcNow;

            foreach (GameRef _ref in _refs)
            {
                GamePresence presence;
                if (gameIdToPresence.TryGetValue(_ref.Key, out presence))
                {
                    output.Add(presence);
                }
                else
                {
                    // server didn't give us one, so it should get added to the map
                    // so we dont query it over and over

                    CachedGamePresence cachedPresence = new CachedGamePresence();

                    Games.GamePresence missingPresence = new Games.GamePresence();
                    missingPresence.Ref = _ref;
                    missingPresence.State = PresenceState.Offline;
                    missingPresence.LastModified = ThriftConversions.ConvertDateTime(now);
                    missingPresence.CachedState = "{}";
                    missingPresence.DisplayName = "<missing>";

                    cachedPresence.Links = new List<AccountRef>();
                    cachedPresence.Presence = missingPresence;

                    presence = new GamePresence();
                    presence.CachedPresence = cachedPresence;
                    presence.LastUpdated = now;

                    output.Add(presence);

                    gameIdToPresence[_ref.Key] = presence;

                    nameRequests.Add(RetrieveDisplayName(gamesService, presence));
                }
            }

            Dirty = true;

            if (nameRequests.Count > 0)
            {
                // All display name requests run side by side, and the output is returned after
                // they finish.
                yield return new SplitRoutine(nameRequests);
            }

            yield return new Return<List<IGamePresence>>(output);
        }

        /// <summary>
        /// Asks for the game record and copies its display name onto the presence. An
        /// UnrecoverableError is logged and swallowed, leaving the placeholder name when no value
        /// came back.
        /// </summary>
        IEnumerator RetrieveDisplayName(GamesService service, GamePresence presence)
        {
            GetGameRequest request = new GetGameRequest();
            request.Version = 3;
            request.ClientVersion = Beast.Environment.CurrentClientVersion.Version;
            request.GameRef = presence.GameRef;

            var p = service.GetGame(request);

            object catchRoutine = new ExceptionRoutine(p).Catch<UnrecoverableError>(
            delegate (UnrecoverableError e)
            {
                Beast.Environment.Logger.NonCriticalException(e, "Beast.IGamePresences", "could not retrieve display name for '{0}'", presence.GameRef.Key);
            });

            yield return catchRoutine;

            if (p.Return.HasValue)
            {
                var game = p.Return.Value;
                presence.CachedPresence.Presence.DisplayName = game.DisplayName;
            }
        }

        /// <summary>
        /// Nil entries are skipped. An existing GamePresence object is reused and given a new
        /// cached presence, so the lists that already hold it see the new data. Links come from the
        /// response when updateLinks is set, otherwise from the previous cached presence, and are
        /// never left null. With updateLinks set, the given index must be non-null, gains every
        /// returned presence under each linked account, and then replaces accountsToPresence, even
        /// when presences is null.
        /// </summary>
        void UpdatePresences(List<GamePresenceOrNil> presences, Dictionary<AccountRef, List<GamePresence>> updatedAccountsToPresence, DateTime now, bool updateLinks)
        {
            if (presences != null)
            {
                foreach (GamePresenceOrNil almostPresence in presences)
                {
                    Games.GamePresence p = almostPresence.Presence;

                    if (p == null)
                    {
                        continue;
                    }

                    GamePresence updated;
                    if (!gameIdToPresence.TryGetValue(p.Ref.Key, out updated))
                    {
                        updated = new GamePresence();
                    }

                    CachedGamePresence cachedPresence = new CachedGamePresence(p, null);

                    if (updateLinks)
                    {
                        cachedPresence.Links = almostPresence.Links;
                    }
                    else if (updated.CachedPresence != null)
                    {
                        cachedPresence.Links = updated.CachedPresence.Links;
                    }

                    if (cachedPresence.Links == null)
                    {
                        cachedPresence.Links = new List<AccountRef>();
                    }

                    updated.CachedPresence = cachedPresence;
                    updated.LastUpdated = now;

                    if (updateLinks)
                    {
                        foreach (AccountRef _ref in cachedPresence.Links)
                        {
                            List<GamePresence> forAccount;
                            if (updatedAccountsToPresence.TryGetValue(_ref, out forAccount))
                            {
                                forAccount.Add(updated);
                            }
                            else
                            {
                                updatedAccountsToPresence[_ref] = new List<GamePresence> { updated };
                            }
                        }
                    }

                    gameIdToPresence[updated.GameRef.Key] = updated;
                }
            }

            if (updateLinks)
            {
                accountsToPresence = updatedAccountsToPresence;
            }
        }

        /// <summary>
        /// Collects friends from every account of the game that has a friends list. A failing
        /// provider is logged and skipped, so the result may be partial or empty, but it is never
        /// null.
        /// </summary>
        IEnumerator ObtainFriends()
        {
            // friendReqs keeps the raw requests for reading results afterwards, while requests
            // holds the wrapped copies that log failures and are waited on.
            List<IReturnRoutine<List<IFriend>>> friendReqs = new List<IReturnRoutine<List<IFriend>>>();
            List<object> requests = new List<object>();

            var providers = owner.Accounts;
            foreach (IAccount p in providers)
            {
                // The per-provider copy is what the catch lambda captures for its log message.
                var pcopy = p;
                var req = pcopy.GetFriends();
                if (req == null) continue; // device and fake accounts have no friends list

                friendReqs.Add(req);

                requests.Add(new ExceptionRoutine(req).Catch<Exception>(e =>
                {
                    Beast.Environment.Logger.NonCriticalException(e, string.Format("GamePresences/ObtainFriends/{0}", pcopy.ProviderName));
                }));
            }

            // MatchOccurrence.Any lets the wait end without every provider succeeding; providers
            // whose request failed have no Return value and are skipped below.
            yield return new SplitRecoverableRoutine(SplitRoutine.MatchOccurrence.Any, requests);

            // Only providers whose request produced a value contribute friends.
            List<IFriend> result = new List<IFriend>();
            foreach (var req in friendReqs)
            {
                if (req.Return.HasValue)
                {
                    result.AddRange(req.Return.Value);
                }
            }

            yield return new Return<List<IFriend>>(result);
        }

        /// <summary>
        /// Set by the refresh and fetch paths whenever the map or friend lists may have changed;
        /// Write clears it.
        /// </summary>
        public bool Dirty
        {
            get;
            set;
        }

        // IServiceCache
        #region Caching

        public void Write()
        {
            // Cleared before any early return, so an empty map or missing persistence still counts
            // as written.
            Dirty = false;

            if (gameIdToPresence.Count == 0)
            {
                return;
            }

            if (persistence == null)
            {
                return;
            }

            var writer = persistence.CreateWriter();

            if (writer == null)
            {
                return;
            }

            // Friend-linked presences go first in last-online order, then the rest of the map in
            // its enumeration order until the cap. With a cap of 100, 30 linked and 200 other
            // presences, the saved list holds the 30 and the first 70 others.
            List<CachedGamePresence> presences = new List<CachedGamePresence>();
            HashSet<string> filledIds = new HashSet<string>();

            foreach (var presence in friendPresencesByLastOnline)
            {
                if (presences.Count >= config.Value.MaxSavedCacheEntries)
                {
                    break;
                }

                GamePresence internalPresence = presence as GamePresence;
                if (internalPresence == null)
                {
                    // The friend list is expected to hold only GamePresence instances; anything
                    // else stops the write with an exception.
                    throw new Exception("should not happen, a Presence object is not an internal GamePresence");
                }

                presences.Add(internalPresence.CachedPresence);
                filledIds.Add(internalPresence.GameRef.Key);
            }

            foreach (var presencePair in gameIdToPresence)
            {
                if (presences.Count >= config.Value.MaxSavedCacheEntries)
                {
                    break;
                }

                if (filledIds.Contains(presencePair.Key))
                {
                    continue;
                }

                presences.Add(presencePair.Value.CachedPresence);
                filledIds.Add(presencePair.Value.GameRef.Key);
            }

            using (writer)
            {
                // The owner's CacheVersion is stored with the data and passed again to Load in
                // ReadCache.
                ObjectCache.Save(Beast.PreferredEncodingFormat, presences, new TStreamTransport(null, writer.BaseStream), owner.CacheVersion);
            }
        }

        /// <summary>
        /// Loads the saved presences, if any, and hands them to SetPresences. A failed load is
        /// logged, the stored cache is deleted and initialization continues with an empty map.
        /// </summary>
        IEnumerator ReadCache()
        {
            if (persistence == null)
            {
                yield break;
            }

            var reader = persistence.CreateReader();

            if (reader == null)
            {
                yield break;
            }

            List<CachedGamePresence> cachedPresences;
            using (reader)
            {
                try
                {
                    cachedPresences = ObjectCache.Load<CachedGamePresence>(new TStreamTransport(reader.BaseStream, null), owner.CacheVersion);
                }
                catch (Exception e)
                {
                    Beast.Environment.Logger.NonCriticalException(e, "GamePresences/ReadCache", "exception trying to read the cached presences");
                    persistence.Delete();
                    yield break;
                }
            }

            // With an empty cache no friends are requested here.
            if (cachedPresences.Count > 0)
            {
                yield return SetPresences(cachedPresences);
            }

            Beast.Environment.Logger.Debug("Beast.IGamePresences loaded {0} cached presences, {1} friends not playing yet", cachedPresences.Count, friendsNotPlayingYet.Count);
        }

        /// <summary>
        /// Fetches the current friends, trims every cached link to accounts still in that list,
        /// then fills the map, the friend list and the account index. Cached links [X, Y] with only
        /// X a friend become [X]. LastUpdated is not set here, so the loaded entries keep whatever
        /// the new object starts with.
        /// </summary>
        IEnumerator SetPresences(List<CachedGamePresence> presences)
        {
            MethodRoutine<List<IFriend>> friendsReq = new MethodRoutine<List<IFriend>>(ObtainFriends());
            yield return friendsReq;

            List<IFriend> friends = friendsReq.Return.Value;

            // Friend lookup matches on service name and id through AccountRefComparer.
            Dictionary<AccountRef, IFriend> friendLookup = new Dictionary<AccountRef, IFriend>(new AccountRefComparer());
            foreach (IFriend f in friends)
            {
                friendLookup[f.Ref] = f;
            }

            foreach (CachedGamePresence rawPresence in presences)
            {
                if (rawPresence.Links == null)
                {
                    rawPresence.Links = new List<AccountRef>();
                }
                bool isFriend(AccountRef l) { return friendLookup.ContainsKey(l); }
                rawPresence.Links = rawPresence.Links.Where(isFriend).ToList();

                GamePresence presence = new GamePresence();
                presence.CachedPresence = rawPresence;
                gameIdToPresence[presence.GameRef.Key] = presence;

                if (presence.HasFriendLink)
                {
                    friendPresencesByLastOnline.Add(presence);
                }

                foreach (AccountRef link in presence.Links)
                {
                    List<GamePresence> linkPresences;
                    if (accountsToPresence.TryGetValue(link, out linkPresences))
                    {
                        linkPresences.Add(presence);
                    }
                    else
                    {
                        accountsToPresence[link] = new List<GamePresence> { presence };
                    }
                }
            }

            // Sorted once after all are added, newest LastOnline first, matching the order
            // DoRefreshFriends produces.
            friendPresencesByLastOnline.Sort((p1, p2) =>
            {
                return p1.LastOnline.CompareTo(p2.LastOnline) * -1;
            });
        }

        #endregion

        /// <summary>
        /// Treats two account refs as equal when service name and service id both match; hashing
        /// uses the ref's own GetHashCode.
        /// </summary>
        public class AccountRefComparer : IEqualityComparer<AccountRef>
        {
            public int GetHashCode(AccountRef r)
            {
                return r.GetHashCode();
            }

            public bool Equals(AccountRef r0, AccountRef r1)
            {
                return r0.ServiceName == r1.ServiceName && r0.ServiceId == r1.ServiceId;
            }
        }

        /// <summary>
        /// Step does nothing, so the routine stays pending until Finish marks it completed or
        /// DoThrow fails it.
        /// </summary>
        internal class RefreshWait : BasicRoutine
        {
            public RefreshWait()
            {
            }

            public override void Step()
            {
            }

            internal void Finish()
            {
                state = RoutineState.Completed;
            }

            internal void DoThrow(Exception e)
            {
                Throw(e, true);
            }
        }

        /// <summary>
        /// Null until DoInitialize fetches one when none was passed in; most members read
        /// config.Value and so depend on initialization.
        /// </summary>
        Config? config;

        IGameInternal owner;
        IPersistenceStrategy persistence;

        /// <summary>
        /// Set at the first Initialize call, while initialized turns true only when DoInitialize
        /// has finished.
        /// </summary>
        bool initializationStarted;
        bool initialized;

        HeartbeatWorker updatePresenceHeartbeat;
        HeartbeatWorker refreshHeartbeat;

        /// <summary>
        /// The wait that WaitForUpdate callers watch; swapped for a new one at the end of each
        /// refresh.
        /// </summary>
        RefreshWait refreshExternalWait = new RefreshWait();

        /* we get special presences for these, to be displayed in presence lists */
        List<IFriend> friendsNotPlayingYet = new List<IFriend>();
        /// <summary>
        /// Presences with a friend link, newest LastOnline first; Write relies on every item being
        /// a GamePresence.
        /// </summary>
        List<IGamePresence> friendPresencesByLastOnline = new List<IGamePresence>();

        /// <summary>
        /// Holds friend-linked entries, ad hoc entries and placeholders for refs the server did not
        /// return.
        /// </summary>
        Dictionary<string, GamePresence> gameIdToPresence = new Dictionary<string, GamePresence>();
        /// <summary>
        /// Friend account to the presences linked to it; built in SetPresences and replaced as a
        /// whole in UpdatePresences during link refreshes.
        /// </summary>
        Dictionary<AccountRef, List<GamePresence>> accountsToPresence = new Dictionary<AccountRef, List<GamePresence>>();
    }
}
