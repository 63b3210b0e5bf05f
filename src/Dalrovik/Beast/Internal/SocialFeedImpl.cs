/*
 * Keeps a game owner's social feed as raw events fetched from a social feed service, and as built
 * friend and own events linked to game presences. Initialize loads config if none was given,
 * initializes presences, reads persisted events and builds the event map. It then starts two
 * heartbeats: one pulls events newer than endSequenceId, the other forces a refresh after an
 * applaud or claim sets queued. baseEvents holds raw events oldest-first and is what Write
 * persists. eventMap holds the built events, and events caches their sorted view until a fetch
 * clears it.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Dalrovik.Beast.Core;
using Dalrovik.Beast.Future;
using Dalrovik.Beast.Games;
using Dalrovik.Beast.SocialFeed;
using Dalrovik.Platform.Coroutines;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Internal
{
	public class SocialFeedImpl : BeastContainer, ISocialFeed,
		IServiceCache
	{
		/// <summary>
		/// RequestRetryCount is passed to every RetryWorker. GetRefreshTime picks one of the two
		/// intervals depending on focus.
		/// </summary>
		public struct Config
		{
			public int MaxSavedCacheEntries;
			public int RefreshIntervalSeconds;
			public int RequestRetryCount;
			public int FocusedRefreshIntervalSeconds;
		}

		/// <summary>
		/// Older pages are prepended and newer ones appended, so the list stays oldest-first. Read
		/// replaces it and Write serializes it.
		/// </summary>
		List<Event> baseEvents = new List<Event>();
		/// <summary>
		/// Stays null until DoInitialize fills it. Reading config.Value while it is null throws
		/// InvalidOperationException.
		/// </summary>
		Config? config;

		IGameInternal owner;
		IPersistenceStrategy persistence;

		HeartbeatWorker refreshHeartbeat;
		HeartbeatWorker watchForQueuedHeartbeat;

		/// <summary>
		/// Keyed by sequence id and holds only friend and own events. Applause and claim events
		/// only modify entries that already exist here.
		/// </summary>
		Dictionary<long, IEvent> eventMap;
		/// <summary>
		/// Sorted view built lazily by Events. Null means it must be rebuilt.
		/// </summary>
		List<IEvent> events;

		/// <summary>
		/// Highest and lowest sequence ids seen by updateMap, or null before any events. Refreshes
		/// request from endSequenceId, and older-event requests request up to startSequenceId.
		/// </summary>
		long? endSequenceId;
		long? startSequenceId;

		/// <summary>
		/// Set by applaud and claim attempts and cleared by DoWatchQueuedWork once its forced
		/// refresh finishes.
		/// </summary>
		bool queued;
		bool initialized;
		IGamePresences gamePresences;
		bool focused;

		public SocialFeedImpl(Beast beast, IGameInternal owner, IGamePresences gamePresences,
			Config? config = null, IPersistenceStrategy persistence = null)
		{
			this.persistence = persistence;
			this.owner = owner;
			this.gamePresences = gamePresences;
			this.config = config;
			Beast = beast;

			refreshHeartbeat = new HeartbeatWorker(this, DoRefreshWork, "SocialFeed/Refresh");
			watchForQueuedHeartbeat = new HeartbeatWorker(this, DoWatchQueuedWork, "SocialFeed/WatchQueued");

			AddCache(this);
		}

		public static Config DefaultConfig()
		{
			return new Config {
				RefreshIntervalSeconds = 30,
				FocusedRefreshIntervalSeconds = 30,
				MaxSavedCacheEntries = 100,
				RequestRetryCount = 2
			};
		}

		protected override void Dispose(bool disposing)
		{
			if (_disposed) {
				return;
			}

			if (refreshHeartbeat != null) {
				refreshHeartbeat.Stop();
				refreshHeartbeat = null;
			}
			if (watchForQueuedHeartbeat != null) {
				watchForQueuedHeartbeat.Stop();
				watchForQueuedHeartbeat = null;
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// When focusing, this forces an immediate heartbeat. When unfocusing, it returns a routine
		/// whose predicate is already true, so callers can wait on either result the same way.
		/// </summary>
		public IRoutine SetFocused(bool focused)
		{
			this.focused = focused;

			//only force refresh when focusing to make new friend things pop
			if (focused) {
				return this.ServiceViaBeast<IRoutine>(refreshHeartbeat.ForceHeartbeat());
			}

			return new PredicateRoutine(() => {
				return true;
			});
		}

		/// <summary>
		/// Passed to refreshHeartbeat.Start as a delegate rather than a value, so a later
		/// SetFocused change can affect the interval.
		/// </summary>
		double GetRefreshTime()
		{
			if (focused) {
				return config.Value.FocusedRefreshIntervalSeconds;
			}

			return config.Value.RefreshIntervalSeconds;
		}
		#region ISocialFeed implementation

		public IGameInternal Owner { get { return owner; } }

		/// <summary>
		/// Old pages go to the front, so the last raw event is the newest one received. Returns 0
		/// when nothing is loaded.
		/// </summary>
		public long CurrentId { get { return baseEvents.Count == 0 ? 0 : baseEvents.Last().SequenceId; } }

		/// <summary>
		/// Services DoInitialize through the beast and returns the routine. Its Return is this feed
		/// once setup ends.
		/// </summary>
		public IReturnRoutine<ISocialFeed> Initialize()
		{
			if (initialized) {
				throw new InvalidOperationException(string.Format("cannot call Initialize more than once"));
			}

			var routine = new MethodRoutine<ISocialFeed>(DoInitialize());
			ServiceViaBeast(routine);
			return routine;
		}

		System.Collections.IEnumerator DoInitialize()
		{
			initialized = true;

			// Runs the config lookup and presence initialization together and waits for both.
			var allDone = new SplitRoutine();

			IReturnRoutine<Config> configRoutine = null;
			if (!config.HasValue) {
				configRoutine = this.Beast.ConfigAdapter.GetConfig("socialfeed", string.Empty, DefaultConfig());
				allDone.Add(configRoutine);
			}
			allDone.Add(gamePresences.Initialize());
			yield return allDone;

			// If the lookup returns no value, config stays null.
			if (configRoutine != null && configRoutine.Return.HasValue) {
				config = configRoutine.Return.Value;
			}

			// Cached events must be read before updateMap, so the first refresh asks only for
			// events after the cached end.
			Read();

			// The map exists only from here on, so Events and GetChangedEventsSince need
			// initialization to have completed.
			eventMap = new Dictionary<long, IEvent>();
			yield return updateMap(baseEvents);

			// Both heartbeats start after the map exists, because their work calls updateMap.
			refreshHeartbeat.Start(GetRefreshTime);
			watchForQueuedHeartbeat.Start(() => {
				return this.Beast.WaitForPreSend();
			});

			yield return new Return<ISocialFeed>(this);
		}

		void ThrowIfBadState(string methodName)
		{
			if (!initialized) {
				throw new InvalidOperationException(string.Format("cannot call {0} while uninitialized", methodName));
			}

			if (_disposed) {
				throw new InvalidOperationException(string.Format("cannot call {0} when disposed", methodName));
			}
		}

		public IRoutine ForceRefresh()
		{
			ThrowIfBadState("ForceRefresh");

			return new SplitRoutine(new IRoutine[] {
				refreshHeartbeat.ForceHeartbeat(),
				(gamePresences as GamePresences).ForceRefresh()
			});
		}

		/// <summary>
		/// Sorts the map's keys and lists their events. For example, keys 7, 3 and 5 give events 3,
		/// 5 and 7. The result is reused until a fetch sets events to null.
		/// </summary>
		public IList<IEvent> Events
		{
			get {
				if (events != null) {
					return events;
				}

				var list = new List<IEvent>();
				var ids = eventMap.Keys.ToList();
				ids.Sort();
				foreach (var id in ids) {
					list.Add(eventMap[id]);
				}
				events = list;

				return events;
			}
		}

		/// <summary>
		/// Maps each raw event newer than id to the built event it touches. Friend and own events
		/// match by their own sequence id, and applause and claim events match by TargetId. The
		/// HashSet merges repeats: with id 10, an applause at 11 and a claim at 12 that both target
		/// 4 return event 4 once. Targets missing from the map are skipped.
		/// </summary>
		public IList<IEvent> GetChangedEventsSince(long id)
		{
			var newEvents = new HashSet<IEvent>();
			var items = baseEvents.Where(item => {
				return item.SequenceId > id;
			});
			foreach (var item in items) {
				IEvent evt;
				if (item.FriendEvent != null && eventMap.TryGetValue(item.SequenceId, out evt)) {
					newEvents.Add(evt);
					continue;
				}

				if (item.MyEvent != null && eventMap.TryGetValue(item.SequenceId, out evt)) {
					newEvents.Add(evt);
					continue;
				}

				if (item.Applause != null && eventMap.TryGetValue(item.Applause.TargetId, out evt)) {
					newEvents.Add(evt);
					continue;
				}

				if (item.Claim != null && eventMap.TryGetValue(item.Claim.TargetId, out evt)) {
					newEvents.Add(evt);
					continue;
				}
			}

			var result = newEvents.ToList();
			result.Sort((e1, e2) => {
				return e1.Id.CompareTo(e2.Id);
			});
			return result;
		}
		#endregion

		public event System.Action Update;

		/// <summary>
		/// Copies the delegate first, so a handler removed between the null check and the call
		/// cannot cause a null invocation.
		/// </summary>
		protected virtual void OnUpdate()
		{
			var handler = Update;
			if (handler != null) {
				handler();
			}
		}

		/// <summary>
		/// Marks the event applauded locally before the server answers. Every retry sends the same
		/// request object.
		/// </summary>
		public IRoutine Applaud(IFriendEvent friendEvent)
		{
			ThrowIfBadState("Applaud");

			var request = new ApplaudRequest();
			request.Version = 3;
			request.Auth = owner.Auth;
			request.AuthToken = owner.AuthToken;
			request.Ref = owner.Ref;
			request.SequenceId = friendEvent.Id;
			request.FriendRef = friendEvent.Friend.GameRef;
			request.FriendSequenceId = (friendEvent as FriendEvent).FriendSequenceId;
			(friendEvent as FriendEvent).Applauded = true;

			var retry = new RetryWorker(this, "SocialFeed/Applaud");
			return retry.Start(() => {
				return DoApplaud(request);
			}, config.Value.RequestRetryCount);
		}

		System.Collections.IEnumerator DoApplaud(ApplaudRequest request)
		{
			// Set on each attempt, so the watcher heartbeat later refreshes to pick up the
			// server's record of it.
			queued = true;
			yield return this.Beast.GetService<SocialFeedService>().Applaud(request);
		}

		/// <summary>
		/// Sends only applauders not yet claimed. With applauders A, B and C and claimed B, it
		/// sends Count 2 for A and C, then records A and C as claimed, so calling again sends Count
		/// 0.
		/// </summary>
		public IRoutine ClaimReward(IMyEvent myEvent)
		{
			ThrowIfBadState("ClaimReward");

			var applauders = new List<IGamePresence>(myEvent.Applauders);
			foreach (var claim in myEvent.ClaimedClaims) {
				applauders.Remove(claim);
			}

			var request = new ClaimRequest();
			request.Version = 3;
			request.Auth = owner.Auth;
			request.AuthToken = owner.AuthToken;
			request.Ref = owner.Ref;
			request.Count = applauders.Count;
			request.Applauders = applauders.Select(a => {
				return a.GameRef;
			}).ToList();
			request.TargetId = myEvent.Id;

			myEvent.ClaimedClaims.AddRange(applauders);

			var retry = new RetryWorker(this, "SocialFeed/ClaimReward");
			return retry.Start(() => {
				return DoClaimReward(request);
			}, config.Value.RequestRetryCount);
		}

		System.Collections.IEnumerator DoClaimReward(ClaimRequest request)
		{
			queued = true;
			yield return this.Beast.GetService<SocialFeedService>().Claim(request);
		}

		public IRoutine BroadcastEvent(string type, Dictionary<string, string> metadata, List<GameRef> recipients)
		{
			ThrowIfBadState("BroadcastEvent");

			var request = new BroadcastEventRequest();
			request.Version = 3;
			request.Auth = owner.Auth;
			request.AuthToken = owner.AuthToken;
			request.Ref = owner.Ref;
			request.Metadata = metadata;
			request.Type = type;
			request.Recipients = recipients;
			// The timestamp is taken once, so retries resend the original time.
			request.Timestamp = ThriftConversions.ConvertDateTime(DateTime.UtcNow);

			var retry = new RetryWorker(this, "SocialFeed/BroadcastEvent");
			return retry.Start(() => {
				return DoBroadcast(request);
			}, config.Value.RequestRetryCount);
		}

		System.Collections.IEnumerator DoBroadcast(BroadcastEventRequest request)
		{
			var broadcastRequest = Beast.GetImmediateService<SocialFeedService>().BroadcastEvent(request);
			// Runs the broadcast and a refresh in parallel.
			yield return new SplitRoutine(new IRoutine[] {
				broadcastRequest,
				ForceRefresh()
			});
			var eventSequenceId = broadcastRequest.Return.Value;
			// Keeps refreshing until the feed reaches the sequence id the server gave the
			// broadcast, so the event is mapped before the routine ends.
			while (!endSequenceId.HasValue || endSequenceId.Value < eventSequenceId) {
				yield return ForceRefresh();
			}
		}

		public IRoutine RequestOldEvents()
		{
			var retry = new RetryWorker(this, "SocialFeed/RequestOldEvents");
			return retry.Start(() => {
				return DoRequestOldEvents();
			}, config.Value.RequestRetryCount);
		}

		System.Collections.IEnumerator DoRequestOldEvents()
		{
			var service = Beast.GetImmediateService<SocialFeedService>();

			var request = new GetSocialFeedEventsRequest();
			request.Version = 3;
			request.Auth = owner.Auth;
			request.AuthToken = owner.AuthToken;
			request.Ref = owner.Ref;
			// Asks for events before the earliest known one. It is null when nothing has been
			// loaded yet.
			request.EndIndex = startSequenceId;

			var getReq = service.GetSocialFeedEvents(request);
			yield return getReq;
			var resp = getReq.Return.Value;
			yield return updateMap(resp.Events);

			events = null;
			// Appends the current list to the older page and swaps the lists, keeping baseEvents
			// oldest-first.
			resp.Events.AddRange(baseEvents);
			baseEvents = resp.Events;
			OnUpdate();
			Dirty = true;
		}

		System.Collections.IEnumerator DoRefreshWork()
		{
			var service = Beast.GetImmediateService<SocialFeedService>();

			var request = new GetSocialFeedEventsRequest();
			request.Version = 3;
			request.Auth = owner.Auth;
			request.AuthToken = owner.AuthToken;
			request.Ref = owner.Ref;
			// Null on the first fetch when no cache was read.
			request.StartIndex = endSequenceId;

			var getReq = service.GetSocialFeedEvents(request);
			yield return getReq;
			var resp = getReq.Return.Value;

			baseEvents.AddRange(resp.Events);

			yield return updateMap(resp.Events);

			// The sorted Events view is invalidated after new entries are mapped.
			events = null;
			OnUpdate();
			// Marks the cache for Write.
			Dirty = true;
		}

		/// <summary>
		/// Widens the known id range using the batch's first and last entries, which assumes the
		/// batch is in ascending order. For example, end 20 and batch 18..25 give end 25 and start
		/// min(old start, 18). It then fetches presences for all referenced players in one call and
		/// builds or patches entries in batch order.
		/// </summary>
		System.Collections.IEnumerator updateMap(List<Dalrovik.Beast.SocialFeed.Event> events)
		{
			// A null batch, as from a cache without events, leaves the range and map unchanged.
			if (events == null) {
				yield break;
			}

			if (events.Count != 0) {
				if (endSequenceId.HasValue) {
					endSequenceId = Math.Max(endSequenceId.Value, events[events.Count - 1].SequenceId);
				} else {
					endSequenceId = events[events.Count - 1].SequenceId;
				}
				if (startSequenceId.HasValue) {
					startSequenceId = Math.Min(startSequenceId.Value, events[0].SequenceId);
				} else {
					startSequenceId = events[0].SequenceId;
				}
			}

			var refs = new List<GameRef>();
			foreach (var e in events) {
				if (e.FriendEvent != null) {
					refs.Add(e.FriendEvent.Sender);
				} else if (e.MyEvent != null) {
					refs.AddRange(e.MyEvent.Applauders);
				} else if (e.Applause != null) {
					refs.Add(e.Applause.Applauder);
				} else if (e.Claim != null) {
					foreach (var applauder in e.Claim.Applauders) {
						refs.Add(applauder);
					}
				}
			}

			var presences = gamePresences.GetPresences(refs);
			yield return presences;

			// Keyed by GameRef.Key, so if two presences share a key, the later one wins.
			var presenceMap = new Dictionary<string, IGamePresence>();
			foreach (var p in presences.Return.Value) {
				presenceMap[p.GameRef.Key] = p;
			}

			foreach (var e in events) {
				if (e.FriendEvent != null) {
					// Expects GetPresences to return every ref gathered above. A missing one
					// raises KeyNotFoundException.
					eventMap[e.SequenceId] = new FriendEvent(e.SequenceId, e.FriendEvent, presenceMap[e.FriendEvent.Sender.Key]);
				} else if (e.MyEvent != null) {
					eventMap[e.SequenceId] = new MyEvent(e.SequenceId, e.MyEvent);
				} else if (e.Applause != null) {
					// Applies only when its target is already mapped, including a target earlier
					// in this same batch. An own-event target gets the applauder once, and a
					// friend-event target is marked applauded.
					IEvent evt;
					if (eventMap.TryGetValue(e.Applause.TargetId, out evt)) {
						if (evt is MyEvent) {
							var friend = presenceMap[e.Applause.Applauder.Key];
							if (!(evt as MyEvent).Applauders.Contains(friend)) {
								(evt as MyEvent).Applauders.Add(friend);
							}
						} else if (evt is FriendEvent) {
							(evt as FriendEvent).Applauded = true;
						}
					}
				} else if (e.Claim != null) {
					// The target is treated as an own event and each applauder is recorded as
					// claimed once.
					IEvent evt;
					if (eventMap.TryGetValue(e.Claim.TargetId, out evt)) {
						foreach (var applauder in e.Claim.Applauders) {
							var friend = presenceMap[applauder.Key];
							if (!(evt as MyEvent).ClaimedClaims.Contains(friend)) {
								(evt as MyEvent).ClaimedClaims.Add(friend);
							}
						}
					}
				}
			}
		}

		System.Collections.IEnumerator DoWatchQueuedWork()
		{
			if (queued) {
				yield return ForceRefresh();
				queued = false;
			}
		}

		// IServiceCache impl
		public bool Dirty { get; set; }

		public class SocialFeedCache
		{
			public List<Event> events;
		}

		/// <summary>
		/// A null endSequenceId is not equal to 0, so a feed that is still empty is written too.
		/// </summary>
		public void Write()
		{
			if (endSequenceId == 0 || persistence == null) {
				return;
			}

			var cache = new SocialFeedCache();
			cache.events = baseEvents;
			var cacheStream = new MemoryStream();
			using (var streamWriter = new StreamWriter(cacheStream)) {
				var serializer = new Newtonsoft.Json.JsonSerializer();
				serializer.Serialize(streamWriter, cache);
			}

			var wrapper = new CacheWrapper();
			// GetBuffer still works after the StreamWriter has closed the MemoryStream.
			wrapper.Blob = cacheStream.GetBuffer();

			var writer = persistence.CreateWriter();
			if (writer == null) {
				return;
			}
			using (writer) {
				var saveList = new List<CacheWrapper>();
				saveList.Add(wrapper);
				// Saved with the owner's CacheVersion, which Read passes back to Load.
				ObjectCache.Save<CacheWrapper>(Beast.PreferredEncodingFormat, saveList, 
					new TStreamTransport(null, writer.BaseStream), Owner.CacheVersion);
			}
		}

		/// <summary>
		/// If loading fails, it logs the error, deletes the persisted data and returns, keeping the
		/// current events. An empty cache also leaves them unchanged.
		/// </summary>
		public void Read()
		{
			if (persistence == null) {
				return;
			}
			var reader = persistence.CreateReader();
			if (reader == null) {
				return;
			}
			var transport = new TStreamTransport(reader.BaseStream, null);
			List<CacheWrapper> cache = null;
			try {
				cache = ObjectCache.Load<CacheWrapper>(transport, Owner.CacheVersion);
			} catch (Exception e) {
				this.Beast.Environment.Logger.NonCriticalException(e, "SocialFeed/ReadCache",
					"exception trying to read the cache");
				reader.Dispose();
				persistence.Delete();
				return;
			}
			reader.Dispose();
			if (cache == null || cache.Count == 0) {
				return;
			}

			var cacheBytes = cache[0].Blob;
			var socialFeedCache = new SocialFeedCache();
			using (var reader2 = new JsonTextReader(new StreamReader(new MemoryStream(cacheBytes)))) {
				var serializer = new Newtonsoft.Json.JsonSerializer();
				serializer.Populate(reader2, socialFeedCache);
			}

			// Replaces baseEvents rather than merging. Initialize calls this before building the
			// map.
			baseEvents = socialFeedCache.events;
		}
	}
}
