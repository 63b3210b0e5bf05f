/*
 * Keeps a local copy of one game's trade market, keyed by item id, and keeps it current through a
 * heartbeat that re-requests the market with the last change sequence it received. Either init
 * routine must run first: it fixes whose market is mirrored (the local game's own, where selling
 * is allowed, or another seller's, where buying is allowed), loads the seller's presence, does one
 * retried refresh, builds the auth sent with later requests, and starts the heartbeat. Each server
 * operation builds a version 3 request, runs it through a RetryWorker, and turns service errors
 * into typed exceptions. It then patches the cached item, calls OnUpdate, and clears the dirty
 * flags it set.
 */
namespace Dalrovik.Beast.Internal
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    using Platform.Coroutines;


    /// <summary>
    /// One object serves all three market interfaces; which operations are allowed is decided at
    /// call time by comparing _marketRef with the creator's ref, not by which interface the caller
    /// holds.
    /// </summary>
    public class TradeMarketImpl : BeastContainer, ITradeMarket, IMyTradeMarket, ISellerTradeMarket
    {
        #region data

        /// <summary>
        /// Tuning values for refresh, retries and promotion length; DefaultConfig supplies them
        /// when the constructor gets none.
        /// </summary>
        public struct Config
        {
            /// <summary>
            /// Passed to HeartbeatWorker.Start as the time between background refreshes.
            /// </summary>
            public float RefreshIntervalSeconds;
            /// <summary>
            /// Passed as the retry count to every RetryWorker.Start call in this class.
            /// </summary>
            public int RequestRetryCount;
            /// <summary>
            /// Both sent to the server in PromoteItem and used to compute the local PromotionEnds
            /// after a promotion succeeds.
            /// </summary>
            public int PromotionTimeMilliseconds;
        }

        private Config _config;

        /// <summary>
        /// The local game; its Ref decides CanSell/CanBuy and its Auth and AuthToken are copied
        /// into _creatorsAuth.
        /// </summary>
        private IGameInternal _creator;
        private HeartbeatWorker _refreshHeartbeat;
        /// <summary>
        /// Which game's market is mirrored; set synchronously by the init methods before their
        /// routines run, and sent as Seller on most requests.
        /// </summary>
        private Games.GameRef _marketRef;
        private IGamePresences _gamePresences;
        /// <summary>
        /// Presence of the market's owner, exposed as Seller and stamped onto every newly created
        /// item.
        /// </summary>
        private IGamePresence _marketPresence;

        /// <summary>
        /// Null until a market has been received; after that it is sent with each GetMarket so the
        /// server can answer with a null market when nothing changed.
        /// </summary>
        private long? _changeSequence;
        /// <summary>
        /// Built during init from the creator's credentials and attached to every mutating request,
        /// so those calls need init to have finished.
        /// </summary>
        private TradeMarket.Auth _creatorsAuth;
        /// <summary>
        /// Only set on the creator's market path; it is paused at init and resumed on Dispose.
        /// </summary>
        private TradeMarketUpdateListener _updateListener;
        /// <summary>
        /// Raw capacity last reported by the server or set locally; 0 when the server reported
        /// none.
        /// </summary>
        private int _capacity;
        private int _defaultCapacity;

        /// <summary>
        /// Replaced wholesale by UpdateMarket, but edited in place by DoSell, DoClaimSale and
        /// DoCancelSale between refreshes.
        /// </summary>
        private Dictionary<string, TradeMarketItem> _items =
            new Dictionary<string, TradeMarketItem>();
        #endregion

        #region constructors

        /// <summary>
        /// Makes no server calls; the heartbeat is created here but not started until an init
        /// routine reaches the end.
        /// </summary>
        public TradeMarketImpl(
            Beast beast, IGameInternal creator, 
            IGamePresences presences,
            Config? config = null)
        {

            _creator = creator;
            _config = config == null ? DefaultConfig() : config.Value;

            Beast = beast;
            // setup our refresh heartbeat
            _refreshHeartbeat = 
                new HeartbeatWorker(this, DoRefreshWork, "TradeMarket/Refresh");

            _gamePresences = presences;
        }
        #endregion

        #region properties

        /// <summary>
        /// Fallback used by MarketCapacity only when viewing another seller's market whose capacity
        /// is 0.
        /// </summary>
        public int DefaultCapacity
        {
            get { return _defaultCapacity;  }
            set { _defaultCapacity = value; }
        }

        /// <summary>
        /// Own market returns the raw value even when it is 0; a foreign market replaces 0 with the
        /// default. E.g. _capacity 0 and DefaultCapacity 20 give 0 on the own market but 20 on a
        /// foreign one, while _capacity 30 gives 30 on both.
        /// </summary>
        public int MarketCapacity
        {
            get
            {
                if (Equals(_marketRef, _creator.Ref)) return _capacity;
                return (_capacity == 0) ? DefaultCapacity : _capacity;
            }
            // Written only by SetCapacity and UpdateMarket.
            private set
            {
                _capacity = value;
            }
        }
        #endregion

        #region static
        /// <summary>
        /// Defaults: refresh every 5 seconds, 1 retry, and promotions of 14,400,000 ms, which is 4
        /// hours.
        /// </summary>
        public static Config DefaultConfig()
        {
            return new Config { RefreshIntervalSeconds = 5.0f, RequestRetryCount=1,
                PromotionTimeMilliseconds = 14400000};
        }
        #endregion

        #region member

        /// <summary>
        /// _marketRef is set before the routine starts, so CanSell is already true while init is
        /// still running.
        /// </summary>
        public IReturnRoutine<IMyTradeMarket> InitializeAsCreatorsMarket(
            ITradeMarketUpdateListener listener)
        {
            _marketRef = _creator.Ref;
            // A listener that is not a TradeMarketUpdateListener becomes null through the as-cast,
            // and is then neither stored nor paused.
            return new MethodRoutine<IMyTradeMarket>(doInitAsCreator(listener as TradeMarketUpdateListener));
        }

        /// <summary>
        /// Steps run in order: presences must be initialized before the lookup, and the retried
        /// first refresh fills _items and _changeSequence before the market is handed back. The
        /// heartbeat starts only after that first refresh has been yielded.
        /// </summary>
        private IEnumerator doInitAsCreator(TradeMarketUpdateListener listener)
        {
            yield return _gamePresences.Initialize();
            var presenceRequest = _gamePresences.GetPresences(new List<Games.GameRef> {_marketRef});
            yield return presenceRequest;

            // Only one ref was requested, so the single result is at index 0.
            _marketPresence = presenceRequest.Return.Value[0];
            var worker = new RetryWorker(this, "TradeMarket/InitializeAsSeller");
            yield return worker.Start(DoRefreshWork, _config.RequestRetryCount);

            // create the auth object
            _creatorsAuth = new global::Dalrovik.Beast.TradeMarket.Auth();
            _creatorsAuth.Auth_ = _creator.Auth;
            _creatorsAuth.AuthToken = _creator.AuthToken;

            // start up the heartbeat!
            _refreshHeartbeat.Start(_config.RefreshIntervalSeconds);
            // Pausing the listener lasts for this market's lifetime; Dispose resumes it and
            // reports whether any item is sold.
            _updateListener = listener;
            if (listener != null)
                listener.Pause();

            yield return new Return<IMyTradeMarket>(this);
        }

        /// <summary>
        /// Mirrors another game's market; CanBuy is true unless the given ref equals the creator's
        /// own ref.
        /// </summary>
        public IReturnRoutine<ISellerTradeMarket> InitializeAsSellersMarket(Games.GameRef seller)
        {
            _marketRef = seller;
            return new MethodRoutine<ISellerTradeMarket>(doInitAsSeller());
        }


        /// <summary>
        /// Same sequence as the creator path, without the listener and returning the seller-facing
        /// interface.
        /// </summary>
        IEnumerator doInitAsSeller()
        {
            yield return _gamePresences.Initialize();
            var presenceRequest = _gamePresences.GetPresences(new List<Games.GameRef> { _marketRef });
            yield return presenceRequest;
            _marketPresence = presenceRequest.Return.Value[0];

            var worker = new RetryWorker(this, "TradeMarket/InitializeAsSeller");
            yield return worker.Start(DoRefreshWork, _config.RequestRetryCount);

            // create the auth object
            _creatorsAuth = new global::Dalrovik.Beast.TradeMarket.Auth();
            _creatorsAuth.Auth_ = _creator.Auth;
            _creatorsAuth.AuthToken = _creator.AuthToken;

            // start up the heartbeat!
            _refreshHeartbeat.Start(_config.RefreshIntervalSeconds);
            yield return new Return<ISellerTradeMarket>(this);
        }

        /// <summary>
        /// True only when the mirrored market is the local game's own.
        /// </summary>
        bool CanSell
        {
            get { return Equals(_marketRef, _creator.Ref); }
        }

        /// <summary>
        /// Exact complement of CanSell, so a market instance can never both sell and buy.
        /// </summary>
        bool CanBuy
        {
            get { return !Equals(_marketRef, _creator.Ref); }
        }

        /// <summary>
        /// Only disposal is checked; role and item checks are done by each caller after this.
        /// </summary>
        private void ThrowIfBadState(string context)
        {
            if (_disposed)
                throw new InvalidOperationException(String.Format("Cannot call 'TradeMarket/{0}' while disposed",context));
        }

        /// <summary>
        /// The local capacity is changed at once, before the request is sent, so MarketCapacity
        /// shows the new value while the request is still running.
        /// </summary>
        public IRoutine SetCapacity(int capacity)
        {
            MarketCapacity = capacity;

            var worker = new RetryWorker(this, "TradeMarket/InitializeAsSeller");
            return worker.Start(() => doSetCapacity(capacity),
                                 _config.RequestRetryCount);
        }

        /// <summary>
        /// OnUpdate fires only after the server call has been yielded; the finally clears every
        /// item's dirty flag even if the handler throws.
        /// </summary>
        IEnumerator doSetCapacity(int capacity)
        {
            var req = new global::Dalrovik.Beast.TradeMarket.SetCapacityRequest(
                3, _marketRef, 
                _creatorsAuth, capacity);

            var tradeMarket = Beast.GetImmediateService<TradeMarketService>();
            yield return tradeMarket.SetCapacity(req);

            if (OnUpdate != null)
            {
                try
                {
                    OnUpdate();
                }
                finally
                {
                    // clear dirty flags on updated items
                    foreach (var kvp in _items)
                        kvp.Value.IsDirty = false;
                }
            }
        }

        /// <summary>
        /// Shared by the initial retried load and every heartbeat tick, and returns at once after
        /// disposal. Sending the stored change sequence lets the server reply with no market when
        /// nothing changed.
        /// </summary>
        IEnumerator DoRefreshWork()
        {
            if(_disposed) yield break;

            var tradeMarket = Beast.GetImmediateService<TradeMarketService>();

            var request = new global::Dalrovik.Beast.TradeMarket.GetMarketRequest();
            request.Version = 3;
            request.Seller = _marketRef;
            request.ChangeSequence = _changeSequence;

            var resp = tradeMarket.GetMarket(request);
            yield return resp;

            // A null market with a known sequence means no changes; with no sequence yet it is
            // treated as an error and thrown.
            var market = resp.Return.Value.Market;
            if (market != null)
            {
                UpdateMarket(market);
            }           
            else if (!_changeSequence.HasValue)
            {
                // when we don't have any changes, that's just fine,
                // otherwise we should have always gotten at least an empty market
                // back
                throw new InvalidOperationException("should always have a market for a game when we have never retrieved one!");
            }

            // Retries the presence lookup on a later tick if init left it null, so Seller and new
            // items can get a presence.
            if (_marketPresence == null)
            {
                var req = _gamePresences.GetPresences(new List<Games.GameRef> {_marketRef});
                yield return req;
                _marketPresence = req.Return.Value[0];
            }
        }

        /// <summary>
        /// Builds a fresh dictionary but reuses existing item objects by id, so references callers
        /// already hold stay live and receive the new data. An item is marked dirty only when new
        /// or when its state changed.
        /// </summary>
        void UpdateMarket(global::Dalrovik.Beast.TradeMarket.Market market)
        {
            var newItems = new Dictionary<string, TradeMarketItem>();

            // for each item, create a TradeMarket item and add it to the list
            if (market.Items != null)
            {
                foreach (var item in market.Items)
                {
                    // find existing item, otherwise create new one
                    TradeMarketItem ourItem;
                    // Lookup is by the server item's Ref.Id, matching the key the old dictionary
                    // was built with.
                    if (_items.TryGetValue(item.Ref.Id, out ourItem))
                    {
                        var oldState = ourItem.RawItem.State;
                        ourItem.RawItem = item;
                        // E.g. an existing item going from Unknown to Sold is flagged dirty; a
                        // change that keeps the same state only swaps RawItem silently.
                        if (oldState != ourItem.RawItem.State)
                            ourItem.IsDirty = true;
                    }
                    else
                    {
                        ourItem = new TradeMarketItem();
                        ourItem.RawItem = item;
                        // New items take the current seller presence, which may still be null if
                        // the presence lookup has not succeeded.
                        ourItem.Seller = Seller;
                        ourItem.IsDirty = true;
                    }
                    // A duplicate id in the response overwrites the earlier entry, so the last one
                    // wins.
                    newItems[ourItem.Id] = ourItem;
                }
            }

            // mark anything we didn't get as being sold
            foreach(var kvp in _items)
            {
                // Items absent from the response get state Unknown on the old objects so holders
                // see the change, and they drop out when _items is replaced below.
                if (!newItems.ContainsKey(kvp.Key))
                {
                    kvp.Value.RawItem.State = Dalrovik.Beast.TradeMarket.ItemState.Unknown;
                    kvp.Value.IsDirty = true;
                }
            }

            // A missing capacity resets to 0, which MarketCapacity shows as DefaultCapacity on a
            // foreign market.
            if (market.Capacity != null)
            {
                MarketCapacity = market.Capacity.Value;
            }
            else
            {
                MarketCapacity = 0;
            }

            // use the new items
            _items = newItems;
            // update the change sequence so the next request will return null market
            // unless the there is an update
            _changeSequence = market.ChangeSequence;

            // Raised after the swap so the handler sees the new item list with its dirty flags;
            // the flags are cleared even if the handler throws.
            if (OnUpdate != null)
            {
                try
                {
                    OnUpdate();
                }
                finally
                {
                    // clear dirty flags on updated items
                    foreach (var kvp in _items)
                        kvp.Value.IsDirty = false;
                }
            }
        }
        #endregion

        #region ITradeMarket implementation

        /// <summary>
        /// Returns a new list on every call, so changing it never touches _items.
        /// </summary>
        public IList<ITradeMarketItem> Items
        {
            get { return _items.Values.Cast<ITradeMarketItem>().ToList(); }
        }


        /// <summary>
        /// Invoked synchronously after each local change; dirty flags are meaningful only during
        /// that call.
        /// </summary>
        public ITradeMarketUpdatedDelegate OnUpdate { get; set; }

        /// <summary>
        /// Runs a refresh immediately through the heartbeat instead of waiting for the next
        /// interval.
        /// </summary>
        public IRoutine ForceRefresh()
        {
            ThrowIfBadState("ForceRefresh");

            return _refreshHeartbeat.ForceHeartbeat();
        }

        /// <summary>
        /// Allowed only on the own market; metadata is optional here and, when given, sent as
        /// serialized JSON.
        /// </summary>
        public IReturnRoutine<ITradeMarketItem> Sell(string type,
                                                     Guts.PTree.PTree metadata)
        {
            ThrowIfBadState("Sell");

            if ( ! CanSell)
                throw new InvalidOperationException("TradeMarket not authorized to sell");

            var request = new global::Dalrovik.Beast.TradeMarket.SellItemRequest();
            request.Version = 3;
            request.Seller = _marketRef;
            request.Auth = _creatorsAuth;
            request.Type = type;
            if (metadata != null)
                request.Metadata = JsonHelpers.Serialize(metadata, false);

            var worker = new RetryWorker(this, "TradeMarket/Sell");
            return worker.Start<ITradeMarketItem>(() => DoSell(request),
                                 _config.RequestRetryCount);
        }

        /// <summary>
        /// The new item is inserted right away so it shows before the next refresh; that refresh
        /// later finds it by id and reuses the same object.
        /// </summary>
        IEnumerator DoSell(global::Dalrovik.Beast.TradeMarket.SellItemRequest request)
        {
            var tradeMarket = Beast.GetImmediateService<TradeMarketService>();

            var resp = tradeMarket.SellItem(request);
            yield return new ExceptionRoutine(resp).Catch<Core.ServiceError>(
                e =>
                {
                    TranslateAndThrow(e, null);
                });

            // create a trade market item that we'll use to swap in when we
            // get an update with the item
            var item = new TradeMarketItem();
            item.RawItem = resp.Return.Value.Item;
            item.Seller = Seller;
            item.IsDirty = true;
            // Overwrites any cached entry with the same id.
            _items[item.Id] = item;

            if (OnUpdate != null)
            {
                try
                {
                    OnUpdate();
                }
                finally
                {
                    // clear dirty flag on item
                    if(item != null)
                        item.IsDirty = false;
                }
            }

            yield return new Return<ITradeMarketItem>(item);
        }

        /// <summary>
        /// Requires the own market, a cached item and non-null metadata, which unlike Sell is
        /// mandatory here.
        /// </summary>
        public IRoutine UpdateMetadata(ITradeMarketItem item, Guts.PTree.PTree metadata)
        {
            ThrowIfBadState("UpdateMetadata");

            if ( ! CanSell)
                throw new InvalidOperationException("TradeMarket not authorized to modify item");
            if(! _items.ContainsKey(item.Id))
                throw new InvalidOperationException(string.Format("TradeMarket does not contain item '{0}'",item.Id));

            if (metadata == null)
                throw new InvalidOperationException("missing metadata argument");

            var request = new global::Dalrovik.Beast.TradeMarket.UpdateItemMetadataRequest();
            request.Version = 3;
            request.Seller = _marketRef;
            request.Auth = _creatorsAuth;
            request.Item = new global::Dalrovik.Beast.TradeMarket.ItemRef();
            request.Item.Id = item.Id;
            request.Metadata = JsonHelpers.Serialize(metadata, false);

            var worker = new RetryWorker(this, "TradeMarket/UpdateMetadata");
            return worker.Start(() => DoUpdateMetadata(request, item),
                                 _config.RequestRetryCount);
        }

        /// <summary>
        /// The cached item is looked up before the request, so the error handler can update its
        /// state; it stays null if the id left the cache.
        /// </summary>
        IEnumerator DoUpdateMetadata(global::Dalrovik.Beast.TradeMarket.UpdateItemMetadataRequest request,
                                     ITradeMarketItem item)
        {
            var tradeMarket = Beast.GetImmediateService<TradeMarketService>();
            TradeMarketItem storedItem = null;
            _items.TryGetValue(item.Id, out storedItem);

            var resp = tradeMarket.UpdateItemMetadata(request);
            yield return new ExceptionRoutine(resp).Catch<Core.ServiceError>(
                e =>
                {
                    TranslateAndThrow(e, storedItem);
                });

            // assuming success, update the metadata in the item
            if (storedItem != null)
            {
                // The cache takes the same serialized string that was sent, without waiting for a
                // refresh to confirm it.
                storedItem.RawItem.Metadata = request.Metadata;
                storedItem.RawItem = storedItem.RawItem;
            }
        }

        /// <summary>
        /// Rejects items still for sale or unavailable, and requires the item to be cached. Unlike
        /// the other calls, the request's Seller is the creator's ref, not _marketRef.
        /// </summary>
        public IReturnRoutine<IObtainedTradeMarketItem> ClaimSale(ITradeMarketItem item)
        {
            ThrowIfBadState("ClaimSale");

            if (item.IsForSale)
                throw new InvalidOperationException(string.Format("Cannot claim an item sale for an item that is not bought"));


            if (item.IsUnavailable)
                throw new ItemNotAvailableException();

            if (!_items.ContainsKey(item.Id))
                throw new InvalidOperationException(string.Format("TradeMarket does not contain item '{0}'", item.Id));


            var request = new global::Dalrovik.Beast.TradeMarket.ClaimItemSaleRequest();
            request.Version = 3;
            request.Seller = _creator.Ref;
            request.Auth = _creatorsAuth;
            request.Item = new global::Dalrovik.Beast.TradeMarket.ItemRef();
            request.Item.Id = item.Id;

            var worker = new RetryWorker(this, "TradeMarket/ClaimSale");
            return worker.Start<IObtainedTradeMarketItem>(() => DoClaimSale(request, item),
                                 _config.RequestRetryCount);
        }

        /// <summary>
        /// On success the item is marked Unknown, gets the returned ActionFuture and is removed
        /// from the cache. The same object is returned, or null if it was no longer cached when the
        /// call began.
        /// </summary>
        IEnumerator DoClaimSale(global::Dalrovik.Beast.TradeMarket.ClaimItemSaleRequest request,
                                ITradeMarketItem item)
        {
            var tradeMarket = Beast.GetImmediateService<TradeMarketService>();
            TradeMarketItem storedItem = null;
            _items.TryGetValue(item.Id, out storedItem);

            var resp = tradeMarket.ClaimItemSale(request);
            yield return new ExceptionRoutine(resp).Catch<Core.ServiceError>(
                e =>
                {
                    TranslateAndThrow(e, storedItem);
                });

            // update the item with the new action future
            if (storedItem != null)
            {
                storedItem.RawItem.State = Dalrovik.Beast.TradeMarket.ItemState.Unknown;
                storedItem.IsDirty = true;
                storedItem.ActionFuture = resp.Return.Value.ActionFuture;
            }
            _items.Remove(item.Id);
            if (OnUpdate != null)
            {
                try
                {
                    OnUpdate();
                }
                finally
                {
                    // clear dirty flag on item
                    if (storedItem != null)
                        storedItem.IsDirty = false;
                }
            }
            yield return new Return<IObtainedTradeMarketItem>(storedItem);

        }


        /// <summary>
        /// Own market only; the item must still be for sale and cached, otherwise a typed exception
        /// says why.
        /// </summary>
        public IReturnRoutine<IObtainedTradeMarketItem> CancelSale(ITradeMarketItem item)
        {
            ThrowIfBadState("CancelSale");

            if ( ! CanSell)
                throw new InvalidOperationException("TradeMarket not authorized to sell");

            // Not for sale splits two ways: unavailable gives ItemNotAvailableException, anything
            // else ItemAlreadySoldException.
            if (!item.IsForSale)
            {
                if (item.IsUnavailable)
                    throw new ItemNotAvailableException();
                throw new ItemAlreadySoldException();
            }

            if (!_items.ContainsKey(item.Id))
                throw new InvalidOperationException(string.Format("TradeMarket does not contain item '{0}'", item.Id));


            var request = new global::Dalrovik.Beast.TradeMarket.CancelForSaleItemRequest();
            request.Version = 3;
            request.Seller = _marketRef;
            request.Auth = _creatorsAuth;
            request.Item = new global::Dalrovik.Beast.TradeMarket.ItemRef();
            request.Item.Id = item.Id;

            var worker = new RetryWorker(this, "TradeMarket/CancelSale");
            return worker.Start<IObtainedTradeMarketItem>(() => DoCancelSale(request, item),
                                 _config.RequestRetryCount);
        }

        /// <summary>
        /// Same pattern as DoClaimSale: mark Unknown, attach ActionFuture, drop from the cache,
        /// notify, return the cached object or null.
        /// </summary>
        IEnumerator DoCancelSale(global::Dalrovik.Beast.TradeMarket.CancelForSaleItemRequest request,
                                ITradeMarketItem item)
        {
            var tradeMarket = Beast.GetImmediateService<TradeMarketService>();
            TradeMarketItem storedItem = null;
            _items.TryGetValue(item.Id, out storedItem);

            var resp = tradeMarket.CancelForSaleItem(request);
            yield return new ExceptionRoutine(resp).Catch<Core.ServiceError>(
                e =>
                {
                    TranslateAndThrow(e, storedItem);
                });

            // update the item with the new action future
            if (storedItem != null)
            {
                storedItem.RawItem.State = Dalrovik.Beast.TradeMarket.ItemState.Unknown;
                storedItem.IsDirty = true;
                storedItem.ActionFuture = resp.Return.Value.ActionFuture;
            }
            _items.Remove(item.Id);

            if (OnUpdate != null)
            {
                try
                {
                    OnUpdate();
                }
                finally
                {
                    // clear dirty flag on item
                    if (storedItem != null)
                        storedItem.IsDirty = false;
                }
            }
            yield return new Return<IObtainedTradeMarketItem>(storedItem);

        }


        /// <summary>
        /// Null until the presence lookup has succeeded.
        /// </summary>
        public IGamePresence Seller
        {
            get { return _marketPresence; }
        }


        /// <summary>
        /// Foreign markets only; the request names the creator as buyer and the mirrored game as
        /// seller.
        /// </summary>
        public IReturnRoutine<IObtainedTradeMarketItem> Buy(ITradeMarketItem item)
        {
            ThrowIfBadState("Buy");

            if (! CanBuy)
                throw new InvalidOperationException("TradeMarket not authorized to buy");

            if (! item.IsForSale)
            {
                if (item.IsUnavailable)
                    throw new ItemNotAvailableException();
                throw new ItemAlreadySoldException();
            }

            if (! _items.ContainsKey(item.Id))
                throw new InvalidOperationException(string.Format("TradeMarket does not contain item '{0}'",item.Id));


            var request = new global::Dalrovik.Beast.TradeMarket.BuyItemRequest();
            request.Version = 3;
            request.Buyer = _creator.Ref;
            request.Auth = _creatorsAuth;
            request.Seller = _marketRef;
            request.Item = new global::Dalrovik.Beast.TradeMarket.ItemRef();
            request.Item.Id = item.Id;

            var worker = new RetryWorker(this, "TradeMarket/BuyItem");
            return worker.Start<IObtainedTradeMarketItem>(() => DoBuyItem(request, item),
                                 _config.RequestRetryCount);
        }

        /// <summary>
        /// Unlike claim and cancel, the bought item stays in the cache, marked Sold and carrying
        /// the ActionFuture.
        /// </summary>
        IEnumerator DoBuyItem(global::Dalrovik.Beast.TradeMarket.BuyItemRequest request,
                              ITradeMarketItem item)
        {
            var tradeMarket = Beast.GetImmediateService<TradeMarketService>();
            TradeMarketItem storedItem = null;
            _items.TryGetValue(item.Id, out storedItem);

            var resp = tradeMarket.BuyItem(request);
            yield return new ExceptionRoutine(resp).Catch<Core.ServiceError>(
                e =>
                {
                    TranslateAndThrow(e, storedItem);
                });
            // update the item with the new action future
            if (storedItem != null)
            {
                storedItem.RawItem.State = Dalrovik.Beast.TradeMarket.ItemState.Sold;
                storedItem.IsDirty = true;
                storedItem.ActionFuture = resp.Return.Value.ActionFuture;
            }
            if (OnUpdate != null)
            {
                try
                {
                    OnUpdate();
                }
                finally
                {
                    // clear dirty flag on item
                    if (storedItem != null)
                        storedItem.IsDirty = false;
                }
            }
            yield return new Return<IObtainedTradeMarketItem>(storedItem);

        }


        /// <summary>
        /// Only disposal and CanSell are checked; the item id is sent as given without checking
        /// that it is cached.
        /// </summary>
        public IReturnRoutine<IObtainedTradeMarketItem> PromoteItem(ITradeMarketItem item)
        {
            ThrowIfBadState("PromoteItem");

            if (!CanSell)
                throw new InvalidOperationException("TradeMarket not authorized to promote");


            var request = new global::Dalrovik.Beast.TradeMarket.PromoteItemRequest();
            request.Version = 3;
            request.Auth = _creatorsAuth;
            request.Seller = _marketRef;
            request.Item = new global::Dalrovik.Beast.TradeMarket.ItemRef();
            request.Item.Id = item.Id;
            request.PromotionTimeMilliseconds = _config.PromotionTimeMilliseconds;

            var worker = new RetryWorker(this, "TradeMarket/PromoteItem");
            return worker.Start<IObtainedTradeMarketItem>(() => DoPromoteItem(request, item),
                                 _config.RequestRetryCount);
        }

        /// <summary>
        /// PromotionEnds is computed locally as now plus the configured length; with the default
        /// 14,400,000 ms it lands 4 hours after the response arrives.
        /// </summary>
        IEnumerator DoPromoteItem(global::Dalrovik.Beast.TradeMarket.PromoteItemRequest request,
                              ITradeMarketItem item)
        {
            var tradeMarket = Beast.GetImmediateService<TradeMarketService>();
            TradeMarketItem storedItem = null;
            _items.TryGetValue(item.Id, out storedItem);

            var resp = tradeMarket.PromoteItem(request);
            yield return new ExceptionRoutine(resp).Catch<Core.ServiceError>(
                e =>
                {
                    TranslateAndThrow(e, storedItem);
                });
            // update the item with the new promotion end
            if (storedItem != null)
            {
                storedItem.RawItem.PromotionEnds = ThriftConversions.ConvertDateTime(
                    DateTime.UtcNow.AddMilliseconds(_config.PromotionTimeMilliseconds));
                UnityEngine.Debug.Log(storedItem.RawItem.PromotionEnds);
                storedItem.IsDirty = true;
            }
            if (OnUpdate != null)
            {
                try
                {
                    OnUpdate();
                }
                finally
                {
                    // clear dirty flag on item
                    if (storedItem != null)
                        storedItem.IsDirty = false;
                }
            }
            yield return new Return<IObtainedTradeMarketItem>(storedItem);

        }


        /// <summary>
        /// Own market only, and the item must still be for sale and cached.
        /// </summary>
        public IReturnRoutine<IObtainedTradeMarketItem> CancelPromotion(ITradeMarketItem item)
        {
            ThrowIfBadState("CancelPromotion");

            if (! CanSell)
                throw new InvalidOperationException("TradeMarket not authorized to promote");

            if (! item.IsForSale)
            {
                if (item.IsUnavailable)
                    throw new ItemNotAvailableException();
                throw new ItemAlreadySoldException();
            }

            if (! _items.ContainsKey(item.Id))
                throw new InvalidOperationException(string.Format("TradeMarket does not contain item '{0}'",item.Id));


            var request = new global::Dalrovik.Beast.TradeMarket.CancelPromotionRequest();
            request.Version = 3;
            request.Auth = _creatorsAuth;
            request.Seller = _marketRef;
            request.Item = new global::Dalrovik.Beast.TradeMarket.ItemRef();
            request.Item.Id = item.Id;

            var worker = new RetryWorker(this, "TradeMarket/CancelPromotion");
            return worker.Start<IObtainedTradeMarketItem>(() => DoCancelPromotion(request, item),
                                 _config.RequestRetryCount);
        }

        /// <summary>
        /// Clears the local promotion end once the server accepts the cancel.
        /// </summary>
        IEnumerator DoCancelPromotion(global::Dalrovik.Beast.TradeMarket.CancelPromotionRequest request,
                              ITradeMarketItem item)
        {
            var tradeMarket = Beast.GetImmediateService<TradeMarketService>();
            TradeMarketItem storedItem = null;
            _items.TryGetValue(item.Id, out storedItem);

            var resp = tradeMarket.CancelPromotion(request);
            yield return new ExceptionRoutine(resp).Catch<Core.ServiceError>(
                e =>
                {
                    TranslateAndThrow(e, storedItem);
                });
            // clear the promotion end on the item
            if (storedItem != null)
            {
                storedItem.RawItem.PromotionEnds = null;
                storedItem.IsDirty = true;
            }
            if (OnUpdate != null)
            {
                try
                {
                    OnUpdate();
                }
                finally
                {
                    // clear dirty flag on item
                    if (storedItem != null)
                        storedItem.IsDirty = false;
                }
            }
            yield return new Return<IObtainedTradeMarketItem>(storedItem);

        }


        /// <summary>
        /// Always throws. Three service-specific codes become typed exceptions, and two of them
        /// also correct the cached item's state first so later IsForSale checks see it; any other
        /// error is rethrown as the original ServiceError.
        /// </summary>
        void TranslateAndThrow(Core.ServiceError e, TradeMarketItem item)
        {
            if (e.Code == Core.ServiceErrorCode.ServiceSpecificError)
            {
                // Reached only for ServiceSpecificError, where the specific code is read through
                // .Value.
                switch ((TradeMarket.ErrorCode) e.ServiceSpecificErrorCode.Value)
                {
                    case TradeMarket.ErrorCode.TooManyItemsForSale:
                        throw new TooManyItemsForSaleException();
                    case TradeMarket.ErrorCode.ItemAlreadySold:
                        if(item != null)
                            item.RawItem.State = global::Dalrovik.Beast.TradeMarket.ItemState.Sold;
                        throw new ItemAlreadySoldException();
                    case TradeMarket.ErrorCode.ItemNotAvailable:
                        if(item != null)
                            item.RawItem.State = global::Dalrovik.Beast.TradeMarket.ItemState.Unknown;
                        throw new ItemNotAvailableException();
                }
            }
            throw e;
        }

        /// <summary>
        /// A second call returns early. Stopping the heartbeat prevents further refreshes, and the
        /// listener is resumed with true when any currently cached item is sold.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(_disposed) return;

            if ( _refreshHeartbeat != null)
            {
                _refreshHeartbeat.Stop();
                _refreshHeartbeat = null;
            }
            if(_updateListener != null)
                _updateListener.Resume(
                    Items.Any( i => i.IsSold));

            base.Dispose(disposing);
        }
        #endregion
    }
}
