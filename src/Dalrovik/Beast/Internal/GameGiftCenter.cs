/*
 * Keeps a local copy of one game's gift center (sent gifts, pending gifts and gift history per
 * other game) in step with the gifting service, and saves and restores that copy through an
 * optional persistence strategy. Initialize may be called only once. It loads the "gifting" config
 * if none was passed in, restores cached state with Read, and then starts a heartbeat that runs
 * DoRefresh. Each refresh sends the last sequence id, merges the returned items into dictionaries
 * keyed by ref, drops entries the server no longer lists, then sets Dirty and raises Update.
 * SendGift and SetFocused(true) force an immediate heartbeat, and Write stores the state as JSON
 * inside a CacheWrapper for Read to restore.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Dalrovik.Beast.Core;
using Dalrovik.Beast.Gifting;
using Dalrovik.Beast.Games;
using Dalrovik.Platform.Coroutines;

using Thrift.Transport;
using Newtonsoft.Json;

namespace Dalrovik.Beast.Internal
{
    public class GameGiftCenter : BeastContainer, IGameGiftCenter, IServiceCache
    {
        /// <summary>
        /// Serialized shape of the cached state: Write fills it with the raw service objects
        /// unwrapped from the dictionaries, and Read populates it from JSON.
        /// </summary>
        public class GiftingCache
        {
            public List<Gift> sentGifts;
            public List<Gift> pendingGifts;
            public List<GiftHistory> history;
            public long? sequenceId;
        }

        /// <summary>
        /// Refresh intervals in seconds; GetRefreshTime picks one of them depending on focus.
        /// </summary>
        public struct Config
        {
            public int RefreshIntervalSeconds;
            public int RefreshIntervalFocusedSeconds;
        }

        /// <summary>
        /// Nullable so that initialization fetches the "gifting" config only when none is set.
        /// </summary>
        Config? config;

        /// <summary>
        /// Supplies the credentials and ref for every request, and the cache version for Write and
        /// Read.
        /// </summary>
        IGameInternal owner;

        /// <summary>
        /// Optional; when null, Write and Read return without doing anything.
        /// </summary>
        IPersistenceStrategy persistence;

        /// <summary>
        /// Set at the very start of DoInitialize, so a second Initialize call is rejected even
        /// while the first routine is still running.
        /// </summary>
        bool initialized;

        /// <summary>
        /// Runs DoRefresh; created in the constructor, started only in DoInitialize, and stopped
        /// and nulled in Dispose.
        /// </summary>
        HeartbeatWorker refreshHeartbeat;
        float currentRefreshTime;

        /// <summary>
        /// Last sequence id returned by the server (or restored by Read), sent back on the next
        /// refresh; null before either has happened.
        /// </summary>
        long? sequenceId;

        bool focused;

        /// <summary>
        /// Keyed by GiftRef so that a refresh can update an existing GameGift in place, and objects
        /// handed out earlier see the new data.
        /// </summary>
        Dictionary<GiftRef, GameGift> sentGifts = new Dictionary<GiftRef, GameGift>();
        Dictionary<GiftRef, GameGift> pendingGifts = new Dictionary<GiftRef, GameGift>();

        /// <summary>
        /// Keyed by the other game (the history's Association), with one entry per game.
        /// </summary>
        Dictionary<GameRef, GameGiftHistory> history = new Dictionary<GameRef, GameGiftHistory>();

        /// <summary>
        /// A null config defers loading to DoInitialize; AddCache registers this instance as one of
        /// the container's caches so its Write/Read/Dirty members can be used.
        /// </summary>
        public GameGiftCenter ( Beast beast, IGameInternal owner, Config? config = null, IPersistenceStrategy persistence = null )
        {
            this.persistence = persistence;
            this.owner = owner;
            
            this.Beast = beast;
            this.config = config;

            refreshHeartbeat = new HeartbeatWorker ( this, DoRefresh, "GameGiftCenter/Refresh" );
            AddCache ( this );
        }

        public event System.Action Update;

        /// <summary>
        /// Fallback passed to the config request: refresh every 60 seconds normally and every 5
        /// seconds while focused.
        /// </summary>
        public static Config DefaultConfig ()
        {
            return new Config()
            {
                RefreshIntervalSeconds = 60,
                RefreshIntervalFocusedSeconds = 5
            };
        }

        protected virtual void OnUpdate()
        {
            // Copying the delegate to a local keeps a subscriber removed between the null check
            // and the call from causing a null invocation.
            var handler = Update;
            if ( handler != null )
            {
                handler();
            }
        }

        /// <summary>
        /// Focusing forces a refresh right away; unfocusing only changes the interval the heartbeat
        /// gets from GetRefreshTime and returns a routine whose predicate is already true.
        /// </summary>
        public IRoutine SetFocused ( bool focused )
        {
            this.focused = focused;
            if ( focused )
            {
                return this.ServiceViaBeast<IRoutine>( refreshHeartbeat.ForceHeartbeat() ); 
            }
            return new PredicateRoutine ( () => true );
        }

        /// <summary>
        /// Reads config.Value, so it needs config to be set; DoInitialize guarantees this before
        /// starting the heartbeat. With the defaults this gives 5 while focused and 60 otherwise.
        /// </summary>
        double GetRefreshTime()
        {
            if ( focused )
                return config.Value.RefreshIntervalFocusedSeconds;
            else
                return config.Value.RefreshIntervalSeconds;
        }

        public IGameInternal Owner
        {
            get
            {
                return owner;
            }
        }

        public List<IGameGift> SentGifts
        {
            get
            {
                // Builds a new list on every call, but the GameGift objects inside are the live
                // ones that refreshes update.
                return sentGifts.Values.ToList().ConvertAll<IGameGift> ( o => o );
            }
        }

        public List<IGameGift> PendingGifts
        {
            get
            {
                return pendingGifts.Values.ToList().ConvertAll<IGameGift> ( o => o );
            }
        }

        public IReturnRoutine<IGameGiftCenter> Initialize ()
        {
            // The flag itself is set only when the returned routine starts running DoInitialize.
            if ( initialized ) throw new InvalidOperationException ( string.Format ( "cannot call Initialize more than once" ) );
            return new MethodRoutine<IGameGiftCenter> ( DoInitialize() );
        }

        IEnumerator DoInitialize ()
        {
            initialized = true;
            if ( !config.HasValue )
            {
                // Asks the config adapter for the "gifting" config, with DefaultConfig as the
                // fallback value.
                var configReq = Beast.ConfigAdapter.GetConfig ( "gifting", "", DefaultConfig() );
                yield return configReq;
                config = configReq.Return.Value;
            }

            // Restoring the cache before the heartbeat starts lets the first refresh send the
            // cached sequence id.
            Read();

            refreshHeartbeat.Start ( GetRefreshTime );
            
            // Completes the routine returned by Initialize with this instance as its result.
            yield return new Return<IGameGiftCenter> ( this );
        }

        /// <summary>
        /// Guards the public operations: they are rejected before Initialize has begun and after
        /// disposal.
        /// </summary>
        void ThrowIfBadState ( string methodName )
        {
            if ( !initialized ) throw new InvalidOperationException ( string.Format ( "cannot call {0} while uninitialized", methodName ) );
            if ( _disposed ) throw new InvalidOperationException ( string.Format ( "cannot call {0} when disposed", methodName ) );
        }

        public IRoutine ForceRefresh ()
        {
            ThrowIfBadState ( "ForceRefresh" );
            return refreshHeartbeat.ForceHeartbeat();
        }

        public IGameGiftHistory GetHistory ( GameRef gameRef )
        {
            ThrowIfBadState ( "GetHistory" );
            GameGiftHistory ret = null;
            // TryGetValue leaves ret null when the game has no history, so callers must handle a
            // null result.
            history.TryGetValue ( gameRef, out ret );
            return ret;
        }

        public Dictionary<GameRef, IGameGiftHistory> GetHistory ()
        {
            ThrowIfBadState ( "GetHistory" );
            // Copies into a new dictionary so callers cannot add or remove internal entries; the
            // history objects themselves are shared.
            var ret = new Dictionary<GameRef, IGameGiftHistory>();
            foreach ( var kvp in history )
            {
                ret.Add ( kvp.Key, kvp.Value );
            }
            return ret;
        }

        public IRoutine SendGift ( GameRef recipient, string type, Dictionary<string,string> metadata )
        {
            ThrowIfBadState ( "SendGift" );
            var worker = new RetryWorker ( this, "GameGiftCenter/GetHistory" );
            // Wraps the send in a RetryWorker instead of running DoSendGift directly.
            return worker.Start ( () => DoSendGift ( recipient, type, metadata ), 1 );
        }

        /// <summary>
        /// Builds a version 3 send request with the owner's credentials and ref as sender.
        /// </summary>
        IEnumerator DoSendGift ( GameRef recipient, string type, Dictionary<string,string> metadata )
        {
            var giftingService = Beast.GetService<GiftingService>();

            var request = new SendGiftRequest();
            request.Version = 3;
            request.Auth = Owner.Auth;
            request.AuthToken = Owner.AuthToken;
            request.Sender = Owner.Ref;
            request.Type = type;
            request.Metadata = metadata;
            request.Recipient = recipient;

            var _req = giftingService.SendGift ( request );

            yield return _req;

            // After the send completes, forces a refresh so the sent list and history reflect the
            // new gift.
            yield return refreshHeartbeat.ForceHeartbeat();
        }

        IEnumerator DoRefresh()
        {
            // Waits on an AnyRoutine of Beast.Flush() and Beast.WaitForPreSend() before building
            // the request.
            yield return new AnyRoutine ( Beast.Flush(), Beast.WaitForPreSend() );
            
            var giftingService = Beast.GetImmediateService<GiftingService>();

            var request = new GetGiftCenterRequest();
            request.Version = 3;
            request.Auth = Owner.Auth;
            request.AuthToken = Owner.AuthToken;
            request.Ref = Owner.Ref;
            // Null on the first refresh when no cache was read.
            request.SequenceId = sequenceId;

            var req = giftingService.GetGiftCenter ( request );
            yield return req;

            var response = req.Return.Value;

            // A response without a gift center ends the refresh with local state, sequence id and
            // Dirty unchanged, and no Update event.
            if ( response.GiftCenter == null ) yield break;

            // Merge example: local {A, B} and server {B, C} updates B in place, adds C, and then
            // drops A because it is not in found.
            var found = new HashSet<GiftRef>();
            foreach ( var gift in response.GiftCenter.Sent )
            {
                if ( sentGifts.ContainsKey ( gift.Ref ) )
                {
                    var existing = sentGifts [ gift.Ref ];
                    existing.Update ( gift );
                }
                else
                {
                    sentGifts.Add ( gift.Ref, new GameGift ( gift ) );
                }
                found.Add ( gift.Ref );
            }
            // Rebuilds the dictionary with only the refs the server returned.
            sentGifts = sentGifts.Where ( p => found.Contains ( p.Key ) ).ToDictionary ( p => p.Key, p => p.Value );

            // A fresh set, so refs found among sent gifts do not keep pending entries alive.
            found = new HashSet<GiftRef>();
            foreach ( var gift in response.GiftCenter.Pending )
            {
                if ( pendingGifts.ContainsKey ( gift.Ref ) )
                {
                    var existing = pendingGifts [ gift.Ref ];
                    existing.Update ( gift );
                }
                else
                {
                    pendingGifts.Add ( gift.Ref, new GameGift ( gift ) );
                }
                found.Add ( gift.Ref );
            }
            pendingGifts = pendingGifts.Where ( p => found.Contains ( p.Key ) ).ToDictionary ( p => p.Key, p => p.Value );
            
            
            // History follows the same merge rules, keyed by Association.
            UpdateHistory ( response.GiftCenter.History );

            // Stored only after all merges, so the next request carries the id that matches the
            // state just applied.
            sequenceId = response.GiftCenter.SequenceId;

            // Marks the cache as needing a Write; nothing in this class clears it.
            Dirty = true;
            OnUpdate();
        }

        /// <summary>
        /// Updates histories in place, adds new ones, then removes the missing ones. Removal uses a
        /// separate list because the dictionary cannot be changed while it is being enumerated.
        /// </summary>
        void UpdateHistory ( List<GiftHistory> histories )
        {
            var found = new HashSet<GameRef>();
            foreach ( var h in histories )
            {
                if ( history.ContainsKey ( h.Association ) )
                {
                    var existing = history [ h.Association ];
                    existing.UpdateInternal ( h );
                }
                else
                {
                    var createdHistory = new GameGiftHistory ( h );
                    history.Add ( h.Association, createdHistory );
                }
                found.Add ( h.Association );
            }

            var toRemove = new List<GameRef>();
            foreach ( var kvp in history )
            {
                if ( !found.Contains ( kvp.Key ) ) toRemove.Add ( kvp.Key );
            }
            foreach ( var gameRef in toRemove )
            {
                history.Remove ( gameRef );
            }
        }

        protected override void Dispose ( bool disposing )
        {
            // A second Dispose call returns early, so the heartbeat is stopped at most once.
            if ( _disposed ) return;
            if ( refreshHeartbeat != null )
            {
                refreshHeartbeat.Stop();
                refreshHeartbeat = null;
            }
            base.Dispose ( disposing );
        }

        public bool Dirty {
            get;
            set;
        }

        /// <summary>
        /// Unwraps each dictionary back to service objects, JSON-serializes them into memory, puts
        /// the bytes in a single CacheWrapper, and saves it with ObjectCache using the Beast's
        /// preferred encoding and the owner's cache version.
        /// </summary>
        public void Write()
        {
            if ( persistence == null ) return;

            var cache = new GiftingCache();

            var sent = new List<Gift>();
            foreach ( var kvp in sentGifts )
            {
                sent.Add ( kvp.Value.Gift );
            }
            cache.sentGifts = sent;

            var pending = new List<Gift>();
            foreach ( var kvp in pendingGifts )
            {
                pending.Add ( kvp.Value.Gift );
            }
            cache.pendingGifts = pending;

            var history = new List<GiftHistory>();
            foreach ( var kvp in this.history )
            {
                history.Add ( kvp.Value.History );
            }
            cache.history = history;
            cache.sequenceId = sequenceId;

            var mem = new MemoryStream();
            // Disposing the StreamWriter flushes its buffered text into mem before the buffer is
            // read.
            using ( var sw = new StreamWriter ( mem ) )
            {
                var serializer = new JsonSerializer();
                serializer.Serialize ( sw, cache );
            }

            var wrapper = new CacheWrapper();
            wrapper.Blob = mem.GetBuffer();

            using ( var writer = persistence.CreateWriter() )
            {
                // A null writer means nothing is saved.
                if ( writer == null ) return;
                ObjectCache.Save<CacheWrapper> ( Beast.PreferredEncodingFormat, new List<CacheWrapper> { wrapper }, new TStreamTransport ( null, writer.BaseStream ), Owner.CacheVersion );
            }
        }

        /// <summary>
        /// Loads the CacheWrapper list and, if present, replaces all in-memory state with the JSON
        /// from its first entry.
        /// </summary>
        public void Read()
        {
            if ( persistence == null ) return;
            using ( var reader = persistence.CreateReader() )
            {
                if ( reader == null ) return;

                var transport = new TStreamTransport ( reader.BaseStream, null );
                List<CacheWrapper> cache = null;
                try
                {
                    cache = ObjectCache.Load<CacheWrapper> ( transport, Owner.CacheVersion );
                }
                catch ( Exception ex )
                {
                    // A failed load is logged and the stored cache deleted; cache stays null, so
                    // the check below returns with state unchanged.
                    Beast.Environment.Logger.NonCriticalException ( ex, "Gifting/Read", "exception trying to read the cache" );
                    persistence.Delete();
                }

                if ( cache == null || cache.Count == 0 ) return;


                var wrap = cache [ 0 ];
                var blob = wrap.Blob;

                var parsed = new GiftingCache();
                using ( JsonReader reader2 = new JsonTextReader ( new StreamReader ( new MemoryStream ( blob ) ) ) )
                {
                    var deserializer = new JsonSerializer();
                    // Populate fills the existing GiftingCache instance rather than creating a new
                    // one.
                    deserializer.Populate ( reader2, parsed );
                }

                // Each collection is cleared and rebuilt, replacing earlier state rather than
                // merging with it.
                sentGifts.Clear();
                foreach ( var gift in parsed.sentGifts )
                {
                    sentGifts.Add ( gift.Ref, new GameGift ( gift ) );
                }

                pendingGifts.Clear();
                foreach ( var gift in parsed.pendingGifts )
                {
                    pendingGifts.Add ( gift.Ref, new GameGift ( gift ) );
                }

                history.Clear();
                foreach ( var h in parsed.history )
                {
                    history.Add ( h.Association, new GameGiftHistory ( h ) );
                }

                // Restored last, so the next refresh continues from the cached sequence id.
                sequenceId = parsed.sequenceId;
            }
        }
    }
}
