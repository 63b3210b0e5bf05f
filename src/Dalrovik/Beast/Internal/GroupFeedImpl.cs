/*
 * Keeps a local, ordered view of a social group's event stream by fetching raw events from
 * SocialGroupsService and folding them into display events. Initialize must run first. It loads
 * config and presences, builds eventMap from any preset BaseEvents, then starts two heartbeats:
 * one polls forward from endSequenceId, the other runs a queued refresh when NeedsUpdate is set.
 * RequestOldEvents pages backward from startSequenceId. Each fetched batch goes through DoUpdate,
 * which widens the known sequence range, resolves member presences and compresses raw events into
 * eventMap before raising Update.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Dalrovik.Platform;
using Dalrovik.Platform.Coroutines;

using Dalrovik.Beast.Games;
using Dalrovik.Beast.SocialGroups;

namespace Dalrovik.Beast.Internal
{

/// <seealso cref="SocialGroup.Feed"/>
/// <inheritdoc cref="IGroupFeed"/>
public class GroupFeedImpl : BeastContainer, IGroupFeed
{
    /// <summary>
    /// configurable attributes for the group feed utility, such as how often to refresh the feed.
    /// </summary>
    public struct Config
    {
        public int MaxSavedCacheEntries;
        /// <summary>
        /// Both intervals are in seconds and are read through GetRefreshTime; the focused interval
        /// applies only while SetFocused(true) is in effect.
        /// </summary>
        public int RefreshIntervalSeconds;
        public int FocusedRefreshIntervalSeconds;
        /// <summary>
        /// Passed to RetryWorker as the retry count for RequestOldEvents.
        /// </summary>
        public int RequestRetryCount;
    }

    private IGameInternal owner;
    private SocialGroupRef groupRef;
    private bool disposed;
    /// <summary>
    /// Raw events kept oldest first: RequestOldEvents prepends earlier pages and DoRefresh appends
    /// newer ones, so CurrentId reads the last entry as the newest.
    /// </summary>
    private List<Event> baseEvents = new List<Event>();
    /// <summary>
    /// Null until DoInitialize fills it from the adapter unless the constructor received one;
    /// GetRefreshTime and RequestOldEvents read .Value and so rely on Initialize having completed.
    /// </summary>
    private Config? config;

    private HeartbeatWorker refreshHeartbeat;
    private HeartbeatWorker watchForQueuedHeartbeat;
    private IPersistenceStrategy persistence;

    /// <summary>
    /// Compressed events keyed by raw sequence id; created in DoInitialize, so Events and
    /// EventsSinceId need Initialize to have run.
    /// </summary>
    private Dictionary<long, IGroupEvent> eventMap;
    /// <summary>
    /// Lazily built, sequence-ordered snapshot of eventMap; null means rebuild on the next Events
    /// read.
    /// </summary>
    private List<IGroupEvent> events;
    private bool initialized;
    private IGamePresences gamePresences;

    // last known sequence id for each direction we can request from
    private long? endSequenceId;
    /// <summary>
    /// Lowest sequence id seen across all batches, used as ToSequence when paging backward; stays
    /// null until a non-empty batch arrives.
    /// </summary>
    private long? startSequenceId;

    // when set will make group feed requests more frequently. requires a manual set by the client.
    private bool focused;

    public GroupFeedImpl(Beast beast, IGameInternal owner, SocialGroupRef socialGroup, IGamePresences gamePresences, long? initialSequenceId = null, Config? config = null)
    {
        this.owner = owner;
        this.config = config;
        this.gamePresences = gamePresences;

        groupRef = socialGroup;
        Beast = beast;

        refreshHeartbeat = new HeartbeatWorker(this, DoRefresh, "GroupFeed/Refresh");
        watchForQueuedHeartbeat = new HeartbeatWorker(this, DoWatchQueuedWork, "GroupFeed/WatchQueued");

        // Seeding endSequenceId means the first refresh asks only for events after
        // initialSequenceId.
        endSequenceId = initialSequenceId;
    }

    public event System.Action Update;

    public static Config DefaultConfig()
    {
        return new Config
        {
            RefreshIntervalSeconds = 30,
            FocusedRefreshIntervalSeconds = 5,
            MaxSavedCacheEntries = 100,
            RequestRetryCount = 2
        };
    }

    protected override void Dispose(bool disposing)
    {
        // Both heartbeats are stopped and nulled before base disposal, so their callbacks cannot
        // start new requests during teardown.
        if (_disposed) return;

        if (watchForQueuedHeartbeat != null)
        {
            watchForQueuedHeartbeat.Stop();
            watchForQueuedHeartbeat = null;
        }
        if (refreshHeartbeat != null)
        {
            refreshHeartbeat.Stop();
            refreshHeartbeat = null;
        }

        base.Dispose(disposing);
    }


    /// <seealso cref="IGroupFeed.SetFocused()"/>
    public IRoutine SetFocused(bool focused)
    {
        // Focusing forces an immediate refresh, and the shorter interval takes effect through
        // GetRefreshTime. Unfocusing returns a routine that completes at once.
        this.focused = focused;
        if (focused)
            return ServiceViaBeast<IRoutine>(refreshHeartbeat.ForceHeartbeat());
        return new PredicateRoutine(() => true);
    }
    
    /// <summary>
    /// Called by the refresh heartbeat through a delegate rather than as a fixed value, so a change
    /// to focused alters the interval without restarting the worker.
    /// </summary>
    private double GetRefreshTime()
    {
        if (focused)
            return config.Value.FocusedRefreshIntervalSeconds;
        return config.Value.RefreshIntervalSeconds;
    }

    /// <inheritdoc cref="IGroupFeed.Owner"/>
    public IGameInternal Owner
    {
        get
        {
            return owner;
        }
    }

    /// <inheritdoc cref="IGroupFeed.GroupRef"/>
    public SocialGroupRef GroupRef
    {
        get
        {
            return groupRef;
        }
    }

    /// <inheritdoc cref="IGroupFeed.NeedsUpdate"/>
    public bool NeedsUpdate { get; set; }

    /// <inheritdoc cref="IGroupFeed.Dirty"/>
    public bool Dirty { get; set; }

    /// <inheritdoc cref="IGroupFeed.CurrentId"/>
    public long CurrentId { get { return baseEvents.Count == 0 ? 0 : baseEvents.Last().SequenceId; } }
    /// <summary>
    /// Events set here before Initialize are compressed by DoInitialize's first DoUpdate.
    /// </summary>
    public List<Event> BaseEvents { get { return baseEvents; } set { baseEvents = value; } }

    /// <inheritdoc cref="IGroupFeed.Events"/>
    public IList<IGroupEvent> Events
    {
        get
        {
            // Sorting the keys orders events by sequence id. For example, keys 12, 5 and 9 yield
            // the events for 5, 9 and 12. The result is cached until a fetch clears it.
            if (events != null)
                return events;

            List<IGroupEvent> cached = new List<IGroupEvent>();
            List<long> sortedKeys = eventMap.Keys.ToList();
            sortedKeys.Sort();
            foreach (long key in sortedKeys)
                cached.Add(eventMap[key]);
            events = cached;

            return events;
        }
    }

    /// <inheritdoc cref="IGroupFeed.EventsSinceId()"/>
    public IList<IGroupEvent> EventsSinceId(long id)
    {
        // Only chat, help request, status change, role change and rejection events have their own
        // eventMap entries. Acknowledge, moderate and end events are folded into their targets, so
        // they are skipped. The set drops duplicate references.
        var changes = new HashSet<IGroupEvent>();

        foreach (var change in baseEvents.Where(item => item.SequenceId > id))
        {
            IGroupEvent val = null;

            if (change.ChatMessage != null)
                eventMap.TryGetValue(change.SequenceId, out val);
            else if (change.HelpRequest != null)
                eventMap.TryGetValue(change.SequenceId, out val);
            else if (change.MemberStatusChanged != null)
                eventMap.TryGetValue(change.SequenceId, out val);
            else if (change.MemberRoleChanged != null)
                eventMap.TryGetValue(change.SequenceId, out val);
            else if (change.MembershipRejection != null)
                eventMap.TryGetValue(change.SequenceId, out val);

            if (val != null)
                changes.Add(val);
        }

        var ret = changes.ToList();
        // Sorting by Id gives callers ascending order no matter how the set enumerates.
        ret.Sort((e1, e2)=>e1.Id.CompareTo(e2.Id));
        return ret;
    }

    /// <inheritdoc cref="IGroupFeed.Initialize()"/>
    public IReturnRoutine<IGroupFeed> Initialize()
    {
        // Guards against a second Initialize, which would restart heartbeats and rebuild eventMap.
        if (initialized)
            throw new InvalidOperationException(
                    string.Format("cannot call Initialize more than once"));

        return new MethodRoutine<IGroupFeed>(DoInitialize());
    }
    private IEnumerator DoInitialize()
    {
        // Set before the first yield, so a second Initialize call throws even while the first is
        // still running.
        initialized = true;

        var split = new SplitRoutine();
        IReturnRoutine<Config> configRoutine = null;
        // Config is fetched only when none was supplied; DefaultConfig supplies fallback values to
        // the adapter.
        if (!config.HasValue)
        {
            /// <seealso cref="DefaultConfig()"/>
            configRoutine = Beast.ConfigAdapter.GetConfig("socialgroups", "feed", DefaultConfig());
            split.Add(configRoutine);
        }
        split.Add(gamePresences.Initialize());

        yield return split;
        // Config is overwritten only when the adapter returned a value.
        if (configRoutine != null && configRoutine.Return.HasValue)
            config = configRoutine.Return.Value;
        // Created after presences are initialized because DoUpdate resolves presences and then
        // fills this map.
        eventMap = new Dictionary<long, IGroupEvent>();
        yield return DoUpdate(baseEvents);

        // Heartbeats start only after the initial compression, so the first refresh continues from
        // the range that DoUpdate set.
        refreshHeartbeat.Start(GetRefreshTime);
        watchForQueuedHeartbeat.Start(()=>Beast.WaitForPreSend());

        yield return new Return<IGroupFeed>(this);
    }

    private IEnumerator DoWatchQueuedWork()
    {
        // NeedsUpdate is cleared only after the forced refresh finishes, so a flag set mid-refresh
        // is lost, not queued again.
        if (NeedsUpdate)
        {
            yield return ForceRefresh();

            NeedsUpdate = false;
        }
    }

    private IReturnRoutine<Dictionary<string, IGamePresence>> GetPresenceMap(List<Event> events)
    {
        return new MethodRoutine<Dictionary<string, IGamePresence>>(DoGetPresenceMap(events));
    }
    private IEnumerator DoGetPresenceMap(List<Event> events)
    {
        // Collects every member referenced by each event kind, including the optional changer, so
        // that compressEvents can index presences by GameRef.Key.
        List<GameRef> refs = new List<GameRef>();
        foreach (Event e in events)
        {
            if (e.ChatMessage != null)
            {
                refs.Add(e.ChatMessage.FromMember);
            }
            else if (e.ModerateEvent != null)
            {
                refs.Add(e.ModerateEvent.Moderator);
            }
            else if (e.AcknowledgeEvent != null)
            {
                refs.Add(e.AcknowledgeEvent.SeeEr);
            }
            else if (e.HelpRequest != null)
            {
                refs.Add(e.HelpRequest.From);
            }
            else if (e.MemberStatusChanged != null)
            {
                refs.Add(e.MemberStatusChanged.Member);
                if (e.MemberStatusChanged.Changer != null)
                    refs.Add(e.MemberStatusChanged.Changer);
            }
            else if (e.MemberRoleChanged != null)
            {
                refs.Add(e.MemberRoleChanged.Member);
                refs.Add(e.MemberRoleChanged.Promoter);
            }
            else if (e.MembershipRejection != null)
            {
                refs.Add(e.MembershipRejection.Rejector);
                refs.Add(e.MembershipRejection.Requestor);
            }
        }

        var presences = gamePresences.GetPresences(refs);
        yield return presences;

        var presenceMap = new Dictionary<string, IGamePresence>();
        // Keyed by GameRef.Key, so a member referenced many times yields one entry, with later
        // duplicates overwriting earlier ones.
        foreach (IGamePresence p in presences.Return.Value)
            presenceMap[p.GameRef.Key] = p;

        yield return new Return<Dictionary<string, IGamePresence>>(presenceMap);
    }

    private IEnumerator DoUpdate(List<Event> events)
    {
        // A null batch returns before Update is raised; an empty batch still raises it.
        if (events == null)
            yield break;

        if (events.Count != 0)
        {
            // Batches are taken as ascending by sequence, so the last event is the newest and the
            // first is the oldest. For example, end 40 with batch 41..45 becomes 45, and start 10
            // with batch 3..9 becomes 3.
            if (endSequenceId.HasValue)
                endSequenceId = Math.Max(endSequenceId.Value, events[events.Count - 1].SequenceId);
            else
                endSequenceId = events[events.Count - 1].SequenceId;

            if (startSequenceId.HasValue)
                startSequenceId = Math.Min(startSequenceId.Value, events[0].SequenceId);
            else
                startSequenceId = events[0].SequenceId;
        }

        var pres = GetPresenceMap(events);
        yield return pres;

        // Mutates eventMap in place; the list of changed events it returns is not used here.
        compressEvents(events, pres.Return.Value, eventMap);

        OnUpdate();
    }

    private List<IGroupEvent> compressEvents(List<Event> events, Dictionary<string, IGamePresence> presenceMap, Dictionary<long, IGroupEvent> compressed)
    {
        List<IGroupEvent> changed = new List<IGroupEvent>();
        // Events at or before the owner's first status change in the batch are hidden. For
        // example, with batch 10, 11, 12 and the owner's change at 11, only 12 is compressed. With
        // no such change, startId stays -1.
        long startId = -1;
        foreach (var e in events)
        {
            if (e.MemberStatusChanged != null && e.MemberStatusChanged.Member.Key.Equals(owner.Ref.Key))
            {
                startId = e.SequenceId;
                break;
            }
        }

        foreach (var e in events)
        {
            if (e.SequenceId <= startId)
                continue;
            // Skipping known sequence ids keeps overlapping fetches from adding an event twice.
            // Each referenced member must have an entry in presenceMap, because the indexer throws
            // on a missing key.
            if (compressed.ContainsKey(e.SequenceId))
                continue;

            if (e.ChatMessage != null)
            {
                compressed.Add(e.SequenceId, new GroupChatMessage(e.SequenceId, e.Timestamp, e.ChatMessage, presenceMap[e.ChatMessage.FromMember.Key]));
                changed.Add(compressed[e.SequenceId]);
            }
            else if (e.HelpRequest != null)
            {
                compressed.Add(e.SequenceId, new HelpRequest(e.SequenceId, e.Timestamp, e.HelpRequest, presenceMap[e.HelpRequest.From.Key], new List<IGamePresence>()));
                changed.Add(compressed[e.SequenceId]);
            }
            else if (e.MemberStatusChanged != null)
            {
                IGamePresence changer = null;
                if (e.MemberStatusChanged.Changer != null)
                    changer = presenceMap[e.MemberStatusChanged.Changer.Key];
                compressed.Add(e.SequenceId, new MemberJoinLeave(e.SequenceId, e.Timestamp, e.MemberStatusChanged, presenceMap[e.MemberStatusChanged.Member.Key], changer));
                changed.Add(compressed[e.SequenceId]);
            }
            else if (e.MemberRoleChanged != null)
            {
                compressed.Add(e.SequenceId, new MemberRoleChange(e.SequenceId, e.Timestamp, e.MemberRoleChanged, presenceMap[e.MemberRoleChanged.Member.Key], presenceMap[e.MemberRoleChanged.Promoter.Key]));
                changed.Add(compressed[e.SequenceId]);
            }
            else if (e.MembershipRejection != null)
            {
                compressed.Add(e.SequenceId, new MembershipRejection(e.SequenceId, e.Timestamp, e.MembershipRejection, presenceMap[e.MembershipRejection.Rejector.Key], presenceMap[e.MembershipRejection.Requestor.Key]));
                changed.Add(compressed[e.SequenceId]);
            }
            else if (e.AcknowledgeEvent != null)
            {
                // An acknowledgement adds its sender to the target help request's helpers at most
                // once. It counts as a change only when a new helper is added.
                if (compressed.ContainsKey(e.AcknowledgeEvent.TargetSequence))
                {
                    HelpRequest helpRequest = compressed[e.AcknowledgeEvent.TargetSequence] as HelpRequest;
                    IGamePresence helper = presenceMap[e.AcknowledgeEvent.SeeEr.Key];
                    if (!helpRequest.Helpers.Contains(helper))
                    {
                        helpRequest.Helpers.Add(helper);
                        changed.Add(compressed[e.AcknowledgeEvent.TargetSequence]);
                    }
                }
            }
            else if (e.ModerateEvent != null)
            {
                // Moderation marks the target chat message deleted and records the moderator, but
                // does not add it to the changed list.
                if (compressed.ContainsKey(e.ModerateEvent.TargetSequence))
                {
                    GroupChatMessage message = compressed[e.ModerateEvent.TargetSequence] as GroupChatMessage;
                    IGamePresence moderator = presenceMap[e.ModerateEvent.Moderator.Key];
                    message.Deleted = true;
                    message.Deleter = moderator;
                }
            }
            else if (e.EndHelpRequest != null)
            {
                // Ending a help request marks the earlier request inactive. It applies only when
                // that request is already in eventMap.
                if (compressed.ContainsKey(e.EndHelpRequest.TargetEventSequence))
                {
                    HelpRequest help = compressed[e.EndHelpRequest.TargetEventSequence] as HelpRequest;
                    changed.Add(compressed[e.EndHelpRequest.TargetEventSequence]);
                    help.Active = false;
                }
            }

        }

        return changed;
    }

    /// <inheritdoc cref="IGroupFeed.RequestOldEvents()"/>
    public IRoutine RequestOldEvents()
    {
        // Each retry reruns DoRequestOldEvents from the start, including the state check.
        var worker = new RetryWorker(this, "GroupFeed/RequestOldEvents");
        return worker.Start(() => DoRequestOldEvents(), config.Value.RequestRetryCount);
    }
    private IEnumerator DoRequestOldEvents()
    {
        ThrowIfBadState("RequestOldEvents");

        var service = Beast.GetImmediateService<SocialGroupsService>();
        var request = new EventStreamRequest();
        request.Version = 3;
        request.GroupRef = groupRef;
        // ToSequence set to the oldest known id asks the service for events before it. A null
        // value leaves the request unbounded.
        request.ToSequence = startSequenceId;
        var getReq = service.GetEventStream(request);
        yield return getReq;
        var resp = getReq.Return.Value;

        yield return DoUpdate(resp.Events);

        // Appending the current list to the older page, then swapping, keeps baseEvents oldest
        // first.
        resp.Events.AddRange(baseEvents);
        baseEvents = resp.Events;
        Dirty = true;
        events = null;
    }

    private IEnumerator DoRefresh()
    {
        var service = Beast.GetImmediateService<SocialGroupsService>();
        var request = new EventStreamRequest();
        request.Version = 3;
        request.GroupRef = groupRef;
        // FromSequence set to the newest known id fetches only events after it.
        request.FromSequence = endSequenceId;
        var getReq = service.GetEventStream(request);
        yield return getReq;
        var resp = getReq.Return.Value;

        // The cached Events list is cleared before DoUpdate, so handlers of the Update event
        // rebuild it with the new batch.
        baseEvents.AddRange(resp.Events);
        Dirty = true;
        events = null;

        yield return DoUpdate(resp.Events);
    }

    /// <inheritdoc cref="IGroupFeed.ForceRefresh()"/>
    public IRoutine ForceRefresh()
    {
        // Checks state before forcing, so calls before Initialize or after disposal throw rather
        // than run a refresh.
        ThrowIfBadState("ForceRefresh");

        return refreshHeartbeat.ForceHeartbeat();
    }

    private void ThrowIfBadState(string methodName)
    {
        if (!initialized)
            throw new InvalidOperationException(
                    string.Format("cannot call {0} while uninitialized", methodName));

        if (_disposed)
            throw new InvalidOperationException(
                    string.Format("cannot call {0} when disposed", methodName));
    }

    protected virtual void OnUpdate()
    {
        // Copying to a local keeps a handler unsubscribing between the null check and the call
        // from causing a null invocation.
        var ev = Update;
        if (ev != null)
            ev();
    }
}
}
