/*
 * Drives a trade market client against the TradeMarketService in three parts: a buyer-side list of
 * promoted items, a seller-side listener for sales, and a market of placeholder items persisted on
 * the device. GlobalMarket first initializes presences, then resets by querying promotions, then
 * refreshes item states on a heartbeat whose interval depends on focus. When the service returns
 * no promoted items, GlobalMarket switches to placeholder items saved through PlaceholderCache.
 * TradeMarketUpdateListener polls the seller's own market by change sequence and raises ItemSold
 * whenever its sold flag flips. PlaceholderTradeMarketImpl loads placeholders from the same kind
 * of cache and records purchases by rewriting that cache.
 */
#region Using Statements

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Dalrovik.Beast.Core;
using Dalrovik.Beast.Games;
using Dalrovik.Beast.TradeMarket;
using Dalrovik.Guts.PTree;
using Dalrovik.Platform;
using Dalrovik.Platform.Coroutines;
using Thrift.Transport;
using UnityEngine;

#endregion

namespace Dalrovik.Beast.Internal
{
    /// <summary>
    /// implements the global trade market using the TradeMarketService
    /// </summary>
    public class GlobalMarket : BeastContainer, IGlobalMarket
    {
        #region Public types

        /// <summary>
        /// Tuning values for GlobalMarket; when the constructor gets no Config, it fills every
        /// field from DefaultConfig.
        /// </summary>
        public struct Config
        {
            /// <summary>
            /// Heartbeat interval while unfocused; GetRefreshTime returns this value whenever
            /// focused is false.
            /// </summary>
            public float UpdateIntervalSeconds;
            public float FocusedUpdateIntervalSeconds;
            /// <summary>
            /// Attempt count passed to the RetryWorker that runs the initial reset.
            /// </summary>
            public int RequestRetryCount;
            /// <summary>
            /// Sent as NumItems in the promotions query, capping how many promoted items one reset
            /// asks for.
            /// </summary>
            public int MaxItems;
            public int MaxPerType;
            public float ResetIntervalSeconds;
        }

        #endregion

        #region C'tor

        /// <summary>
        /// The two heartbeats are built here but not started; DoInitialize starts the refresh
        /// heartbeat only after the first reset has finished.
        /// </summary>
        public GlobalMarket(Beast beast, IGameInternal creator, IGamePresences presences, IPersistenceStrategy persistence, Config? config = null)
        {
            this.creator = creator;
            this.config = config ?? DefaultConfig();
            Beast = beast;
            refreshHeartbeat = new HeartbeatWorker(this, DoRefreshWork, "TradeMarket/Refresh");
            resetHeartbeat = new HeartbeatWorker(this, DoResetWork, "TradeMarket/Reset");
            gamePresences = presences;
            cache = new PlaceholderCache(Beast, persistence);
        }

        /// <summary>
        /// Sets the unfocused interval to float.MaxValue, so in practice the refresh heartbeat only
        /// runs at a useful rate while focused, every 5 seconds.
        /// </summary>
        public static Config DefaultConfig()
        {
            return new Config
            {
                FocusedUpdateIntervalSeconds = 5.0f,
                UpdateIntervalSeconds = float.MaxValue,
                RequestRetryCount = 1,
                ResetIntervalSeconds = 900.0f,
                MaxItems = 40,
                MaxPerType = 4
            };
        }

        #endregion

        /// <summary>
        /// Focusing clears cacheRead, so in placeholder mode the forced refresh rereads the cache.
        /// Unfocusing only records the flag and returns a routine that is already complete.
        /// </summary>
        public IRoutine SetFocused(bool focused)
        {
            this.focused = focused;
            if (focused)
            {
                cacheRead = false;
                // The forced heartbeat is wrapped in ServiceViaBeast, so the caller waits for a
                // full refresh pass.
                return ServiceViaBeast(refreshHeartbeat.ForceHeartbeat());
            }
            else
            {
                return new PredicateRoutine(() => true);
            }
        }

        /// <summary>
        /// For example, with DefaultConfig a focused market returns 5.0 and an unfocused one
        /// returns float.MaxValue, widened to double.
        /// </summary>
        private double GetRefreshTime()
        {
            if (focused)
            {
                return config.FocusedUpdateIntervalSeconds;
            }
            else
            {
                return config.UpdateIntervalSeconds;
            }
        }

        #region IGlobalMarket impl

        public ITradeMarketUpdatedDelegate OnUpdate { get; set; }

        /// <summary>
        /// Builds a new list from the map on each read, so callers get a snapshot that later resets
        /// do not change.
        /// </summary>
        public IList<ITradeMarketItem> Items { get { return items.Values.ToList<ITradeMarketItem>(); } }
        public List<string> ItemTypes { get; set; }

        public Dalrovik.Guts.PTree.PTree UserData { get; set; }
        #endregion

        #region initialization

        public IReturnRoutine<IGlobalMarket> Initialize()
        {
            return new MethodRoutine<IGlobalMarket>(DoInitialize());
        }

        /// <summary>
        /// The steps run in a fixed order: presences, then a retried reset, then the start of the
        /// refresh heartbeat. The last step passes GetRefreshTime itself, not a number, so the
        /// interval tracks later SetFocused calls.
        /// </summary>
        public IEnumerator DoInitialize()
        {
            Debug.Log("Initialize market");
            var worker = new RetryWorker(this, "GlobalTradeMarket/Initialize");
            // The reset reads the sellers' presences, so those must be initialized first.
            yield return gamePresences.Initialize();
            yield return worker.Start(() => DoResetWork(), config.RequestRetryCount);
            // Started only after the reset, so the first refresh sees the items the reset built.
            refreshHeartbeat.Start(GetRefreshTime);
            yield return new Return<IGlobalMarket>(this);
        }

        /// <summary>
        /// Has two modes chosen by usingPlaceholder. Placeholder mode applies cached states once
        /// per cacheRead cycle and then notifies. Service mode sends every current item ref with
        /// its promotion id and copies the returned states back, marking changed items dirty.
        /// </summary>
        private IEnumerator DoRefreshWork()
        {
            if (usingPlaceholder)
            {
                if(!cacheRead)
                {
                    var readRoutine = new MethodRoutine<List<PlaceholderItem>>(cache.Read());
                    yield return readRoutine;
                    if (readRoutine.Return.HasValue && readRoutine.Return.Value != null)
                    {
                        for(int i = 0; i < readRoutine.Return.Value.Count; ++i)
                        {
                            // Each cached placeholder is looked up by its Ref.Id; an id that is
                            // not in items is skipped, and a non-placeholder entry becomes null
                            // and throws on the next line.
                            ITradeMarketItem cachedItem;
                            if (!items.TryGetValue(readRoutine.Return.Value[i].Ref.Id, out cachedItem)) { continue; }
                            var item = cachedItem as PlaceholderTradeMarketItem;
                            if (item.RawItem.State != readRoutine.Return.Value[i].State)
                            {
                                item.RawItem.State = readRoutine.Return.Value[i].State;
                                item.IsDirty = true;
                            }
                        }
                    }
                    // Set even when the cache had nothing, so later heartbeats skip the read until
                    // SetFocused(true) clears the flag again.
                    cacheRead = true;
                }
                // Placeholder mode notifies on every heartbeat, even when no state changed.
                if (OnUpdate != null) { OnUpdate(); }
                yield break;
            }

            var tradeMarket = Beast.GetImmediateService<TradeMarketService>();
            var req = new RefreshPromotedItemsRequest
            {
                Version = 3,
                ItemRefs = Items.Select(item => new PromotedItemRef((item as TradeMarketItem).RawItem.Ref, (item as TradeMarketItem).RawItem.PromotionId)).ToList()
            };
            var resp = tradeMarket.RefreshPromotedItems(req);
            yield return resp;
            // States are matched to requests by position: itemStates[i] belongs to
            // req.ItemRefs[i], so the response must keep the request's order and length.
            var itemStates = resp.Return.Value.ItemStates;
            for (int i = 0; i < req.ItemRefs.Count; ++i)
            {
                // Every ref was built from the items map above; if items was replaced between
                // building the request and getting the response, refs no longer present are skipped.
                ITradeMarketItem currentItem;
                if (!items.TryGetValue(req.ItemRefs[i].ItemRef.Id, out currentItem)) { continue; }
                var item = currentItem as TradeMarketItem;
                if (item.RawItem.State != itemStates[i])
                {
                    item.RawItem.State = itemStates[i];
                    item.IsDirty = true;
                }
            }
            if (OnUpdate != null) { OnUpdate(); }
        }

        /// <summary>
        /// Only acts while unfocused; a focused market keeps its current items. It queries
        /// promotions for the creator and builds a whole new item map. That map holds real items
        /// with their seller presences, or placeholder items when the service returns none.
        /// </summary>
        private IEnumerator DoResetWork()
        {
            Debug.Log("resetting global marekt");
            if (!focused)
            {
                var tradeMarket = Beast.GetImmediateService<TradeMarketService>();
                QueryPromotionsRequest req = new QueryPromotionsRequest();
                req.Version = 3;
                req.Buyer = creator.Ref;
                req.NumItems = config.MaxItems;
                req.PreferredMaxItemsPerType = config.MaxPerType;
                // ItemTypes may be null when nobody has set it; it is passed through unchanged.
                req.Types = ItemTypes;
                req.ClientVersion = Beast.Environment.CurrentClientVersion.Version;
                // UserData goes as compact JSON in UTF-8 bytes. A null UserData sends no filter at
                // all.
                if (UserData != null) { req.FilterData = System.Text.Encoding.UTF8.GetBytes(UserData.ToJson(false)); }

                var marketReq = tradeMarket.QueryPromotions(req);
                yield return marketReq;

                var newItems = new Dictionary<string, ITradeMarketItem>();
                // A non-empty promotion list means service mode. An empty one means placeholder
                // mode, and the next refresh then takes the cache branch.
                if (marketReq.Return.Value.Items.Count != 0)
                {
                    usingPlaceholder = false;
                    //resolve seller game refs
                    var gameRefs = new List<GameRef>();
                    foreach (var item in marketReq.Return.Value.Items)
                    {
                        gameRefs.Add(item.Seller);
                    }
                    // All sellers are resolved in one batched presence request instead of one call
                    // per item.
                    var presenceReq = gamePresences.GetPresences(gameRefs);
                    yield return presenceReq;

                    var presenceMap = new Dictionary<string, IGamePresence>();
                    // Keyed by GameRef.Key; if the same seller appears more than once, the last
                    // presence wins.
                    foreach (var presence in presenceReq.Return.Value)
                    { presenceMap[presence.GameRef.Key] = presence; }

                    foreach (var item in marketReq.Return.Value.Items)
                    {
                        var newItem = new TradeMarketItem();
                        newItem.RawItem = item;
                        // Every seller in the promotion list must have a returned presence;
                        // otherwise the dictionary indexer throws and the reset stops before items
                        // is replaced.
                        newItem.Seller = presenceMap[item.Seller.Key];
                        newItem.IsDirty = true;
                        // Keyed by the item's Id. Duplicate ids keep the last item, which is also
                        // the one later refreshes update.
                        newItems[newItem.Id] = newItem;
                    }
                }
                else
                {
                    usingPlaceholder = true;
                    if (marketReq.Return.Value.PlaceholderItems != null)
                    {
                        foreach (var item in marketReq.Return.Value.PlaceholderItems)
                        {
                            var newItem = new PlaceholderTradeMarketItem();
                            newItem.RawItem = item;
                            newItem.IsDirty = true;
                            newItems[newItem.Id] = newItem;
                        }
                        // Saves the placeholder list so that a refresh, or a
                        // PlaceholderTradeMarketImpl, can restore its states from the cache later.
                        cache.Write(marketReq.Return.Value.PlaceholderItems);
                    }                    
                }

                // The map is swapped as a whole. Item objects from earlier resets get no further
                // state updates, and a refresh whose request was built before the swap skips ids
                // that are gone.
                items = newItems;

                if (OnUpdate != null)
                {
                    OnUpdate();
                }
            }
        }

        /// <summary>
        /// Throws once disposed; otherwise runs one refresh pass now, outside the normal interval.
        /// </summary>
        public IRoutine ForceRefresh()
        {
            ThrowIfBadState("ForceRefresh");
            return refreshHeartbeat.ForceHeartbeat();
        }

        /// <summary>
        /// Runs DoResetWork through the reset heartbeat, which still does nothing while focused.
        /// </summary>
        public IRoutine ForceReset()
        {
            ThrowIfBadState("ForceReset");
            return resetHeartbeat.ForceHeartbeat();
        }

        #endregion

        private void ThrowIfBadState(string context)
        {
            if (_disposed)
            { throw new InvalidOperationException(String.Format("Cannot call 'TradeMarket/{0}' while disposed", context)); }
        }

        #region Disposal

        /// <summary>
        /// Returns early on a second call, so the heartbeat is stopped only once before base
        /// disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_disposed) { return; }

            if (refreshHeartbeat != null)
            {
                refreshHeartbeat.Stop();
                refreshHeartbeat = null;
            }
           
            base.Dispose(disposing);
        }

        #endregion

        //Config
        private Config config;
        //creator
        private IGameInternal creator;
        //refresh
        private HeartbeatWorker refreshHeartbeat;
        //reset
        private HeartbeatWorker resetHeartbeat;
        //items
        private Dictionary<string, ITradeMarketItem> items = new Dictionary<string, ITradeMarketItem>();

        private IGamePresences gamePresences;
        private PlaceholderCache cache;
        private bool usingPlaceholder = false;
        private bool focused = false;
        private bool cacheRead = false;
    }

    /// <summary>
    /// Watches the creator's own listings and exposes PendingSales, meaning at least one listed
    /// item is in the Sold state. ItemSold fires whenever that flag changes value.
    /// </summary>
    public class TradeMarketUpdateListener : BeastContainer, ITradeMarketUpdateListener
    {
        #region Public types

        public struct Config
        {
            /// <summary>
            /// Seconds between GetMarket polls; read both at init and when Resume rebuilds the
            /// heartbeat.
            /// </summary>
            public float RefreshIntervalSeconds;
            public int RequestRetryCount;
        }

        #endregion

        #region C'tor

        /// <summary>
        /// A null config is allowed here; doInit then fetches one from the config adapter before
        /// any polling starts.
        /// </summary>
        public TradeMarketUpdateListener(Beast beast, IGameInternal owner, Config? config)
        {
            this.config = config;
            Beast = beast;
            creator = owner;
        }

        public static Config DefaultConfig()
        {
            return new Config
            {
                RefreshIntervalSeconds = 15.0f,
                RequestRetryCount = 1
            };
        }

        #endregion

        #region Events

        public event System.Action ItemSold;

        #endregion

        #region ITradeMarketUpdateListener Impl

        /// <summary>
        /// Set by polling or by Resume; an event is raised only when the value actually changes.
        /// </summary>
        public bool PendingSales { get; private set; }

        #endregion

        protected virtual void OnItemSold(bool itemSold)
        {
            // Copy to a temporary variable to be thread-safe.
            System.Action handler = ItemSold;
            if (handler != null)
            {
                handler();
            }
        }

        #region Initialization

        /// <summary>
        /// The init routine is wrapped in ServiceViaBeast, so the caller's wait covers loading the
        /// config and starting the heartbeat.
        /// </summary>
        public IReturnRoutine<ITradeMarketUpdateListener> Initialize()
        {
            return ServiceViaBeast(new MethodRoutine<ITradeMarketUpdateListener>(doInit()));
        }

        /// <summary>
        /// While paused there is no heartbeat, so this returns a routine that is already complete
        /// and does not poll.
        /// </summary>
        public IRoutine ForceRefresh()
        {
            if (refreshHeartbeat != null)
            {
                return refreshHeartbeat.ForceHeartbeat();
            }
            return new PredicateRoutine(() => true);
        }

        /// <summary>
        /// Loads the config under "trade"/"listener" when none was given, falling back to
        /// DefaultConfig. It then copies the creator's auth and starts polling. The method must run
        /// only once while a heartbeat exists, or it throws.
        /// </summary>
        private System.Collections.IEnumerator doInit()
        {
            if (config == null)
            {
                var configReq = Beast.ConfigAdapter.GetConfig<Config>("trade", "listener", DefaultConfig());
                yield return configReq;
                config = configReq.Return.Value;
            }
            creatorAuth = new Dalrovik.Beast.TradeMarket.Auth();
            creatorAuth.Auth_ = creator.Auth;
            creatorAuth.AuthToken = creator.AuthToken;

            if (null != refreshHeartbeat)
            {
                throw new System.InvalidOperationException("shouldn't have a refresh heartbeat in trademarket update listener init");
            }
            refreshHeartbeat = new HeartbeatWorker(this, DoRefreshWork, "TradeMarketListener/Refresh");
            // Polling starts right away here, without StartWaitsInitially, unlike the restart in
            // Resume.
            refreshHeartbeat.Start(config.Value.RefreshIntervalSeconds);

            yield return new Return<ITradeMarketUpdateListener>(this);
        }

        #endregion

        #region Internal handling

        /// <summary>
        /// Stops and drops the heartbeat, so ForceRefresh does nothing until Resume builds a new
        /// one.
        /// </summary>
        internal void Pause()
        {
            if (refreshHeartbeat != null)
            {
                refreshHeartbeat.Stop();
                refreshHeartbeat = null;
            }
        }

        /// <summary>
        /// Applies a sales flag supplied by the caller, raising ItemSold if it differs. It then
        /// restarts polling if paused. Once disposed it does nothing, so it cannot restart a
        /// heartbeat.
        /// </summary>
        internal void Resume(bool pendingSales)
        {
            if (_disposed)
            { return; }

            if (PendingSales != pendingSales)
            {
                PendingSales = pendingSales;
                OnItemSold(true);
            }

            if (null == refreshHeartbeat)
            {
                refreshHeartbeat = new HeartbeatWorker(this, DoRefreshWork, "TradeMarketListener/Refresh");
                // Set before Start, so the rebuilt heartbeat is configured this way from its first
                // run.
                refreshHeartbeat.StartWaitsInitially = true;
                refreshHeartbeat.Start(config.Value.RefreshIntervalSeconds);
            }
        }

        /// <summary>
        /// Sends lastChangeSequence with each request. A non-null market updates the stored
        /// sequence and recomputes the sold flag. A null market is accepted only after some
        /// sequence has been stored.
        /// </summary>
        private IEnumerator DoRefreshWork()
        {
            if (_disposed)
            { yield break; }

            var tradeMarket = Beast.GetImmediateService<TradeMarketService>();

            var request = new GetMarketRequest
            {
                Version = 3,
                Seller = creator.Ref,
                ChangeSequence = lastChangeSequence
            };

            var resp = tradeMarket.GetMarket(request);
            yield return resp;

            var market = resp.Return.Value.Market;
            if (null != market)
            {
                // True as soon as any single item is Sold; the loop stops at the first match.
                bool sold = false;
                lastChangeSequence = market.ChangeSequence;
                foreach (var item in market.Items)
                {
                    if (item.State.Equals(ItemState.Sold))
                    {
                        sold = true;
                        break;
                    }
                }

                // Fires on changes in both directions. For example, false becomes true when a sold
                // item appears, and true becomes false on a later poll with none, raising ItemSold
                // each time.
                if (sold != PendingSales)
                {
                    PendingSales = sold;
                    OnItemSold(sold);
                }
            }
            else if (!lastChangeSequence.HasValue)
            {
                // With no stored sequence, this was the first fetch, which must return a market.
                throw new InvalidOperationException("should always have a market for a game when we have never retrieved one!");
            }
        }
        #endregion

        #region Disposal

        /// <summary>
        /// Stops polling before base disposal; later Resume calls then return early on _disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_disposed) { return; }

            if (refreshHeartbeat != null)
            {
                refreshHeartbeat.Stop();
                refreshHeartbeat = null;
            }

            base.Dispose(disposing);
        }

        #endregion
        //Config
        private Nullable<Config> config;
        //creator
        private IGameInternal creator;
        //refresh
        private HeartbeatWorker refreshHeartbeat;
        //auth
        private Dalrovik.Beast.TradeMarket.Auth creatorAuth;

        /// <summary>
        /// Null until the first market arrives; sent as ChangeSequence on every request.
        /// </summary>
        private long? lastChangeSequence;
    }

    /// <summary>
    /// A local market backed only by PlaceholderCache: items come from the cache, and buying marks
    /// an item Sold and writes the whole list back. It never contacts the service, and Seller is
    /// always null.
    /// </summary>
    public class PlaceholderTradeMarketImpl : BeastContainer, ITradeMarket, ISellerTradeMarket
    {
        private PlaceholderCache cache;
        #region C'tor

        public PlaceholderTradeMarketImpl(Beast beast, IPersistenceStrategy persistence)
        {
            Beast = beast;
            cache = new PlaceholderCache(beast, persistence);
        }

        #endregion

        #region IDefaultTradeMarket Impl

        /// <summary>
        /// Reports the number of items currently loaded, not any configured capacity.
        /// </summary>
        public int MarketCapacity { get { return items.Count; } }
        public int DefaultCapacity { get; set; }
        #endregion

        #region Initialization & Resolution

        public IReturnRoutine<ISellerTradeMarket> Initialize()
        {
            return new MethodRoutine<ISellerTradeMarket>(doInit());
        }

        /// <summary>
        /// Reads the cache once and merges it into the empty item map, so every loaded item starts
        /// dirty.
        /// </summary>
        private IEnumerator doInit()
        {
            var readRoutine = new MethodRoutine<List<PlaceholderItem>>(cache.Read());
            yield return readRoutine;
            UpdateItems(readRoutine.Return.Value);
            yield return new Return<ISellerTradeMarket>(this);
        }

        private bool CanBuy { get { return true; } }
        #endregion

        private void ThrowIfBadState(string context)
        {
            if (_disposed)
            { throw new InvalidOperationException(String.Format("Cannot call 'TradeMarket/{0}' while disposed", context)); }
        }

        /// <summary>
        /// Reuses existing item objects that match by the raw item's Ref.Id, marking them dirty
        /// only when their state changed. New ids get fresh dirty items. Items missing from the new
        /// list are set to Unknown and marked dirty before the map is replaced, so callers still
        /// holding them see the change.
        /// </summary>
        private void UpdateItems(List<PlaceholderItem> placeholderItems)
        {
            Dictionary<string, PlaceholderTradeMarketItem> newItems = new Dictionary<string, PlaceholderTradeMarketItem>();

            // No list when nothing was cached yet.
            if (placeholderItems != null)
            {
                foreach (var placeholderItem in placeholderItems)
                {
                    PlaceholderTradeMarketItem item;
                    // Lookup uses Ref.Id while storage below uses item.Id, so reuse depends on the
                    // two matching.
                    if (items.TryGetValue(placeholderItem.Ref.Id, out item))
                    {
                        var state = item.RawItem.State;
                        item.RawItem = placeholderItem;
                        if (state != item.RawItem.State)
                        {
                            item.IsDirty = true;
                        }
                    }
                    else
                    {
                        item = new PlaceholderTradeMarketItem();
                        item.RawItem = placeholderItem;
                        item.IsDirty = true;
                    }
                    newItems[item.Id] = item;
                }
            }

            foreach (var item in items)
            {
                if (!newItems.ContainsKey(item.Key))
                {
                    item.Value.RawItem.State = ItemState.Unknown;
                    item.Value.IsDirty = true;
                }
            }

            items = newItems;
        }

        #region ITradeMarket Impl

        /// <summary>
        /// Copies the values into a new list on each read.
        /// </summary>
        public IList<ITradeMarketItem> Items { get { return items.Values.Cast<ITradeMarketItem>().ToList(); } }

        public ITradeMarketUpdatedDelegate OnUpdate { get; set; }

        /// <summary>
        /// There is nothing remote to refresh; this only checks disposal and returns a routine that
        /// is already complete.
        /// </summary>
        public IRoutine ForceRefresh()
        {
            ThrowIfBadState("ForceRefresh");
            return new PredicateRoutine(() => true);
        }

        #endregion

        #region ISellerTradeMarket Impl

        public IGamePresence Seller { get { return null; } }

        /// <summary>
        /// The checks run in order: disposed, buy permission, sale state, then membership. An item
        /// that is not for sale throws ItemNotAvailableException if unavailable, and
        /// ItemAlreadySoldException otherwise.
        /// </summary>
        public IReturnRoutine<IObtainedTradeMarketItem> Buy(ITradeMarketItem item)
        {
            ThrowIfBadState("Buy");
            if (!CanBuy)
            {
                throw new InvalidOperationException("TradeMarket not authorized to buy");
            }
            if (!item.IsForSale)
            {
                if (item.IsUnavailable)
                {
                    throw new ItemNotAvailableException();
                }
                else
                {
                    throw new ItemAlreadySoldException();
                }
            }
            if (!items.ContainsKey(item.Id))
            {
                throw new InvalidOperationException(String.Format("TradeMarket does not contain item '{0}'", item.Id));
            }

            return new MethodRoutine<IObtainedTradeMarketItem>(DoBuyItem(item));
        }

        /// <summary>
        /// Marks the item Sold before writing, so the cache stores the sold state. A later read
        /// then shows it as sold.
        /// </summary>
        private IEnumerator DoBuyItem(ITradeMarketItem item)
        {
            (item as PlaceholderTradeMarketItem).RawItem.State = ItemState.Sold;
            // Rewrites the full current list, not only the bought item.
            cache.Write(items.Values.Select(i => i.RawItem).ToList());
            yield return new Return<IObtainedTradeMarketItem>(item as IObtainedTradeMarketItem);
        }

        /// <summary>
        /// Maps service-specific error codes to market exceptions and updates the item's state
        /// first. Too many items throws without a state change; already sold sets Sold; not
        /// available sets Unknown. Any other code, or a non-specific error, rethrows the original
        /// error.
        /// </summary>
        private void TranslateAndThrow(Dalrovik.Beast.Core.ServiceError e, TradeMarketItem item)
        {
            if (e.Code == ServiceErrorCode.ServiceSpecificError)
            {
                switch ((TradeMarket.ErrorCode)e.ServiceSpecificErrorCode.Value)
                {
                    case TradeMarket.ErrorCode.TooManyItemsForSale:
                        throw new TooManyItemsForSaleException();
                    case TradeMarket.ErrorCode.ItemAlreadySold:
                        if (item != null)
                        { item.RawItem.State = ItemState.Sold; }
                        throw new ItemAlreadySoldException();
                    case TradeMarket.ErrorCode.ItemNotAvailable:
                        if (item != null)
                        { item.RawItem.State = ItemState.Unknown; }
                        throw new ItemNotAvailableException();
                }
            }
            throw e;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (_disposed)
            { return; }

            base.Dispose(disposing);
        }

        private Dictionary<string, PlaceholderTradeMarketItem> items = new Dictionary<string, PlaceholderTradeMarketItem>();
    }

    /// <summary>
    /// Saves and loads a list of PlaceholderItem through the given persistence strategy, using
    /// Thrift stream transports and the beast's preferred encoding. Every operation does nothing
    /// when there is no persistence or no stream.
    /// </summary>
    internal class PlaceholderCache
    {
        public PlaceholderCache(Beast beast, IPersistenceStrategy persistence)
        {
            this.beast = beast;
            this.persistence = persistence;
        }

        /// <summary>
        /// The writer is disposed by the using block even if saving throws.
        /// </summary>
        public void Write(List<PlaceholderItem> rawItems)
        {
            if (persistence == null)
            { return; }

            var writer = persistence.CreateWriter();
            if (writer == null) { return; }
            using (writer)
            {
                var transport = new TStreamTransport(null, writer.BaseStream);

                ObjectCache.Save(beast.PreferredEncodingFormat, rawItems, transport, null);
            }
        }

        /// <summary>
        /// Yields a Return only after a successful load. No persistence, no reader or a failed load
        /// end without one, which is why callers check HasValue.
        /// </summary>
        public IEnumerator Read()
        {
            if (persistence == null)
            { yield break; }

            var reader = persistence.CreateReader();
            if (reader == null) { yield break; }
            var readTransport = new TStreamTransport(reader.BaseStream, null);

            List<PlaceholderItem> rawItems = null;

            try
            {
                // Any exception while loading is caught; the cached data is treated as unreadable.
                rawItems = ObjectCache.Load<PlaceholderItem>(readTransport, null);
            }
            catch (Exception e)
            {
                beast.Environment.Logger.NonCriticalException(e, "SocialFeed/ReadCache", "exception trying to read the cache");
                reader.Dispose();
                // Deletes the persisted data after a failed load, so the next Read finds nothing
                // instead of failing again.
                persistence.Delete();
                yield break;
            }
            // The reader is released before the result is returned, on the success path as well.
            reader.Dispose();
            yield return new Return<List<PlaceholderItem>>(rawItems);
        }
        Beast beast;
        IPersistenceStrategy persistence;
    }
}
