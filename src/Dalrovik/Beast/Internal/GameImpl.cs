/*
 * Keeps one game session in memory for objects of type T. It logs in through the account providers
 * and then creates, starts or just reads a game through GamesService, and InitReadOnly copies the
 * returned metadata and objects into local state. ConstructNew or ConstructExisting must finish
 * before anything else: they set Beast and fill accounts, auth, session and the game data. Later
 * requests read the session's auth token and action sequence, and ApplyActions and
 * SyncAccountLinkages throw without a session. Per-game services such as inbox, gift center and
 * presence are created lazily and cached in fields. Logout, Dispose and the application pause and
 * quit hooks tear them down and report session events to the server.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Dalrovik.Beast.Accounts;
using Dalrovik.Beast.Core;
using Dalrovik.Guts.PTree;
using Dalrovik.Platform.Coroutines;
using Dalrovik.Beast.Games;
using Dalrovik.Guts.Logging;

namespace Dalrovik.Beast.Internal
{
    /// <summary>
    /// T must have a public parameterless constructor because UpdateObject calls new T() for each
    /// object name it has not seen yet.
    /// </summary>
    public class GameImpl<T> : BeastContainer, IConstructableGame, IGameInternal, IGamePresence, ILinkedGame, IGame<T>, IReadOnlyGame<T>
        where T : class, IGameObject, new()
    {
        /// <summary>
        /// Set only by ConstructNew and by ConstructExisting when it is not read-only, and stays
        /// null otherwise. Online tests it, and AuthToken, CurrentActionSequence and
        /// PreviousSessionWasOtherDevice read through it without a null check.
        /// </summary>
        GameSession session;
        /// <summary>
        /// Accounts that logged in successfully. After a game starts they are narrowed to the
        /// game's linked accounts, and SyncAccountLinkages replaces the list when linkages change.
        /// </summary>
        List<IAccount> accounts;
        /// <summary>
        /// Each account's Auth entry, rebuilt from accounts whenever that list changes, and sent as
        /// Auth on every authenticated request.
        /// </summary>
        List<AccountRefLoggedIn> auth;

        public GameImpl()
        {
            // Starts empty so UpdateObject and SetState can index it before any server data
            // arrives. It is keyed by object name.
            Objects = new Dictionary<string, T>();
        }

        #region Singletons, Children and Infrastructure

        /// <summary>
        /// Builds a new list on every read, so changing the returned list does not touch accounts.
        /// The two IList views below return the live list instead.
        /// </summary>
        List<ILinkedAccount> ILinkedGame.Accounts { get { return accounts.Cast<ILinkedAccount>().ToList(); } }
        IList<IAccount> IGame<T>.Accounts { get { return accounts; } }
        IList<IAccount> IGameInternal.Accounts { get { return accounts; } }

        /// <summary>
        /// Keeps the server's version exactly as received, while ClientVersion holds it with the
        /// extra part removed.
        /// </summary>
        Core.Version FullClientVersion { get; set; }

        internal IGamePresences Presences { get; set; }
        internal IGameGiftCenter GiftCenter { get; set; }
        internal IGameInbox Inbox { get; set; }
        internal IGroupManagement GroupManagement { get; set; }
        internal ISocialFeed SocialFeed { get; set; }
        internal ITradeMarketUpdateListener TradeMarketUpdateListener { get; set; }
        internal IPushSubscriber PushSubscriber { get; set; }
        internal IInAppPurchase InAppPurchase { get; set; }

        /// <summary>
        /// Each service is disposed if present, and the Get* accessors rebuild any field that is
        /// null or reports Disposed. Presences is left out so Logout can still push a final owner
        /// presence after this runs.
        /// </summary>
        void DisposeNonEssentialServices()
        {
            if (GiftCenter != null)
            {
                GiftCenter.Dispose();
                GiftCenter = null;
            }

            if (Inbox != null)
            {
                Inbox.Dispose();
                Inbox = null;
            }

            if (GroupManagement != null)
            {
                GroupManagement.Dispose();
                GroupManagement = null;
            }

            if (SocialFeed != null)
            {
                SocialFeed.Dispose();
                SocialFeed = null;
            }

            if (TradeMarketUpdateListener != null)
            {
                TradeMarketUpdateListener.Dispose();
                TradeMarketUpdateListener = null;
            }

            if (PushSubscriber != null)
            {
                PushSubscriber.Dispose();
            }

            if (InAppPurchase != null)
            {
                InAppPurchase.Dispose();
                InAppPurchase = null;
            }
        }

        /// <summary>
        /// The _disposed check makes a repeated Dispose do nothing. Optional services go first,
        /// then Presences, then the base container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_disposed) { return; }

            DisposeNonEssentialServices();

            if (Presences != null)
            {
                Presences.Dispose();
                Presences = null;
            }

            base.Dispose(disposing);
        }

        #endregion

        #region IGame Operations

        /// <summary>
        /// Ref, and so Id, is null until InitReadOnly has run during construction.
        /// </summary>
        public string Id
        {
            get { return Ref.Key; }
        }

        public GameRef Ref { get; private set; }
        public GameRef GameRef { get { return Ref; } }
        public string DisplayName { get; private set; }

        /// <summary>
        /// The worker gets a lambda rather than a running enumerator, so it creates the
        /// doChangeDisplayName enumerator itself and each start builds a new request.
        /// </summary>
        public IRoutine ChangeDisplayName(string newName)
        {
            var worker = new RetryWorker(this, "GameImpl/ChangeDisplayName");
            return worker.Start(() => doChangeDisplayName(newName), 1);
        }

        IEnumerator doChangeDisplayName(string newName)
        {
            var req = new ChangeGameDisplayNameRequest();
            req.Version = 3;
            req.Auth = Auth;
            req.AuthToken = AuthToken;
            req.Ref = Ref;
            req.DisplayName = newName;

            yield return Beast.GetImmediateService<GamesService>().ChangeGameDisplayName(req);

            // The local name changes only after the service routine yields without throwing, so a
            // failed request leaves the old name in place.
            DisplayName = newName;
        }

        public DateTime LastPlayedUtc { get; private set; }

        public DateTime CreationDateUtc { get; private set; }

        public DateTime CurrentServerTime { get { return Beast.CurrentServerTime; } }

        public List<AccountRef> LinkedAccounts { get; private set; }

        public ClientVersion ClientVersion { get; private set; }
        public DateTime? Birthday { get; private set; }
        public string AgeCheqPin { get; private set; }
        public int? CacheVersion { get; private set; }
        public Dictionary<string, T> Objects { get; private set; }
        public int SessionCount { get; set; }

        /// <summary>
        /// Returns the first account of type Device, or null if none logged in.
        /// </summary>
        public IAccount DeviceAccount
        {
            get { return accounts.FirstOrDefault(a => a.Type == AccountType.Device); }
        }

        /// <summary>
        /// False when the session recorded no last device. Otherwise true if there is no device
        /// account or its ServiceId differs. Example: last device "A" with local device account "B"
        /// gives true, and "A" with "A" gives false.
        /// </summary>
        public bool PreviousSessionWasOtherDevice
        {
            get
            {
                if (session.LastDevice == null) return false;

                var deviceAcct = DeviceAccount;
                return deviceAcct == null || deviceAcct.Ref.ServiceId != session.LastDevice.ServiceId;
            }
        }

        public string AuthToken
        {
            get { return session.AuthToken; }
        }

        /// <summary>
        /// Lives on the session, so it needs one. doApplyActions moves it forward by the batch
        /// size.
        /// </summary>
        public long CurrentActionSequence
        {
            get { return session.ActionSequenceId; }
            protected set { session.ActionSequenceId = value; }
        }

        public List<AccountRefLoggedIn> Auth
        {
            get { return auth; }
        }

        #endregion

        #region Child Accessors

        /// <summary>
        /// When the previous session came from another device, the stored data for a service is
        /// deleted on the first request for it on this instance, and the deletion is recorded.
        /// Example: the first call for "inbox" deletes and marks it, and a second call for "inbox"
        /// returns the existing data untouched.
        /// </summary>
        public IPersistenceStrategy GetGameScopedFilePersistenceFor(string service)
        {
            var persistence = new GameScopedFilePersistenceStrategy(Beast, Ref, service);

            if (PreviousSessionWasOtherDevice)
            {
                if (!clearedCacheAfterNewDevice.ContainsKey(service) ||
                    !clearedCacheAfterNewDevice[service])
                {
                    persistence.Delete();
                    clearedCacheAfterNewDevice[service] = true;
                }
            }
            return persistence;
        }

        /// <summary>
        /// Maps a service key to whether its cache was already cleared this instance. It is never
        /// reset, so each key is cleared at most once per instance.
        /// </summary>
        readonly Dictionary<string, Boolean> clearedCacheAfterNewDevice = new Dictionary<string, Boolean>();

        /// <summary>
        /// Presence builds its strategy directly and does not go through the device-change clearing
        /// that the other defaults get.
        /// </summary>
        public IPersistenceStrategy CreateDefaultPresencePersistenceStrategy() { return new GameScopedFilePersistenceStrategy(Beast, Ref, "presence"); }
        public IPersistenceStrategy CreateDefaultInboxPersistenceStrategy() { return GetGameScopedFilePersistenceFor("inbox"); }
        public IPersistenceStrategy CreateDefaultGiftCenterPersistenceStrategy() { return GetGameScopedFilePersistenceFor("giftcenter"); }
        public IPersistenceStrategy CreateDefaultGroupManagementPersistenceStrategy() { return GetGameScopedFilePersistenceFor("groupmanagement"); }
        public IPersistenceStrategy CreateDefaultSocialFeedPersistenceStrategy() { return GetGameScopedFilePersistenceFor("sfeed"); }
        public IPersistenceStrategy CreateDefaultPushPersistenceStrategy() { return GetGameScopedFilePersistenceFor("push"); }
        /// <summary>
        /// The placeholder trade market and GetGlobalMarket both use the "gtrademarket" key, so
        /// they share one store.
        /// </summary>
        public IPersistenceStrategy CreateDefaultPlaceholderTrademarketPersistenceStrategy() { return GetGameScopedFilePersistenceFor("gtrademarket"); }

        public GamePresences CreatePresence(GamePresences.Config? config = null, IPersistenceStrategy persistence = null) { return new GamePresences(Beast, this, config, persistence); }
        public GameGiftCenter CreateGiftCenter(GameGiftCenter.Config? config = null, IPersistenceStrategy persistence = null) { return new GameGiftCenter(Beast, this, config, persistence); }
        public GameInbox CreateInbox(GameInbox.Config? config = null, IPersistenceStrategy persistence = null) { return new GameInbox(Beast, this, config, persistence); }
        /// <summary>
        /// GroupManagement, SocialFeed, TradeMarket and GlobalMarket receive GetPresence(), which
        /// creates and initializes Presences if it is missing.
        /// </summary>
        public GroupManagement CreateGroupManagement(GroupManagement.Config? config = null, IPersistenceStrategy persistence = null) { return new GroupManagement(Beast, this, persistence, GetPresence(), config); }
        public SocialFeedImpl CreateSocialFeed(SocialFeedImpl.Config? config = null, IPersistenceStrategy persistence = null) { return new SocialFeedImpl(Beast, this, GetPresence(), config, persistence); }
        public TradeMarketImpl CreateTradeMarket(TradeMarketImpl.Config? config = null) { return new TradeMarketImpl(Beast, this, GetPresence(), config); }
        public GlobalMarket CreateGlobalMarket(GlobalMarket.Config? config = null, IPersistenceStrategy persistence = null) { return new GlobalMarket(Beast, this, GetPresence(), persistence, config); }
        public TradeMarketUpdateListener CreateTradeMarketListener(TradeMarketUpdateListener.Config? config = null) { return new TradeMarketUpdateListener(Beast, this, config); }
        public PushSubscriberImpl CreatePushSubscriber(IPersistenceStrategy persistence = null) { return new PushSubscriberImpl(Beast, this, persistence); }
        public InAppPurchase CreateInAppPurchase() { return new InAppPurchase(Beast, this); }

        #endregion

        #region External Singleton Accessors

        /// <summary>
        /// Unlike the other accessors, this one initializes synchronously and returns the instance
        /// itself rather than a routine.
        /// </summary>
        public IGamePresences GetPresence()
        {
            if (Presences == null || Presences.Disposed)
            {
                Presences = CreatePresence(persistence: CreateDefaultPresencePersistenceStrategy());
                Presences.Initialize();
            }
            return Presences;
        }

        public IReturnRoutine<IGameGiftCenter> GetGiftCenter()
        {
            // The new instance is stored before its initialization routine runs. A second call
            // made during that time finds it non-null and gets it back at once through JustReturn.
            if (GiftCenter == null || GiftCenter.Disposed)
            {
                var gc = CreateGiftCenter(persistence: CreateDefaultGiftCenterPersistenceStrategy());
                GiftCenter = gc;
                // The initialize routine is handed to ServiceViaBeast and returned as the caller's
                // result.
                return ServiceViaBeast<IReturnRoutine<IGameGiftCenter>>(gc.Initialize());
            }
            // An existing instance is wrapped in a routine that yields it as its Return value at
            // once.
            return new MethodRoutine<IGameGiftCenter>(JustReturn(GiftCenter));
        }

        public IReturnRoutine<IGameInbox> GetInbox()
        {
            if (Inbox == null || Inbox.Disposed)
            {
                var inbox = CreateInbox(persistence: CreateDefaultInboxPersistenceStrategy());
                Inbox = inbox;
                return ServiceViaBeast<IReturnRoutine<IGameInbox>>(inbox.Initialize());
            }
            return new MethodRoutine<IGameInbox>(JustReturn(Inbox));
        }

        public IReturnRoutine<IGroupManagement> GetGroupManagement()
        {
            if (GroupManagement == null || GroupManagement.Disposed)
            {
                var grp = CreateGroupManagement(persistence: CreateDefaultGroupManagementPersistenceStrategy());
                GroupManagement = grp;
                return ServiceViaBeast<IReturnRoutine<IGroupManagement>>(grp.Initialize());
            }
            return new MethodRoutine<IGroupManagement>(JustReturn(GroupManagement));
        }

        public IReturnRoutine<ISocialFeed> GetSocialFeed()
        {
            if (SocialFeed == null || SocialFeed.Disposed)
            {
                var sfeed = CreateSocialFeed(persistence: CreateDefaultSocialFeedPersistenceStrategy());
                SocialFeed = sfeed;
                return ServiceViaBeast<IReturnRoutine<ISocialFeed>>(sfeed.Initialize());
            }
            return new MethodRoutine<ISocialFeed>(JustReturn(SocialFeed));
        }

        /// <summary>
        /// A new market is made on every call. The listener passed is whatever the field holds at
        /// that moment, which is null until GetTradeMarketListener has stored one.
        /// </summary>
        public IReturnRoutine<IMyTradeMarket> GetTradeMarket()
        {
            var tm = CreateTradeMarket(); // make a new one every time, allow multiple of these
            // keep a subscription for the TradeMarketUpdateListener for 1 of these, created from this creator
            return tm.InitializeAsCreatorsMarket(TradeMarketUpdateListener);
        }

        public IReturnRoutine<ISellerTradeMarket> GetTradeMarketForSeller(GameRef seller)
        {
            // A null seller gets a placeholder market backed by the "gtrademarket" persistence
            // instead of a real seller market.
            if (seller != null)
            {
                var tm = CreateTradeMarket(); // make a new one every time, allow multiple of these
                return tm.InitializeAsSellersMarket(seller);
            }
            else
            {
                var placeholder =
                    new PlaceholderTradeMarketImpl(Beast, CreateDefaultPlaceholderTrademarketPersistenceStrategy());
                return placeholder.Initialize();
            }
        }

        /// <summary>
        /// ItemTypes and UserData are set before Initialize so initialization can use them.
        /// </summary>
        public IReturnRoutine<IGlobalMarket> GetGlobalMarket(List<string> itemTypes, PTree userData = null)
        {
            var tm = CreateGlobalMarket(persistence: CreateDefaultPlaceholderTrademarketPersistenceStrategy()); // make a new one every time, allow multiple of these
            tm.ItemTypes = itemTypes;
            tm.UserData = userData;
            return tm.Initialize();
        }

        public IReturnRoutine<ITradeMarketUpdateListener> GetTradeMarketListener()
        {
            var routine = new MethodRoutine<ITradeMarketUpdateListener>(DoGetTradeMarketListener());
            return ServiceViaBeast<MethodRoutine<ITradeMarketUpdateListener>>(routine);
        }

        /// <summary>
        /// Unlike the other accessors, the field is assigned only after initialization finishes,
        /// never during it.
        /// </summary>
        IEnumerator DoGetTradeMarketListener()
        {
            if (TradeMarketUpdateListener == null || TradeMarketUpdateListener.Disposed)
            {
                var initReq = CreateTradeMarketListener().Initialize();
                yield return initReq;

                // Checked again after the yield because another call may have stored a listener
                // during the wait. The stored one is kept and the new one is disposed.
                if (TradeMarketUpdateListener == null || TradeMarketUpdateListener.Disposed)
                {
                    TradeMarketUpdateListener = initReq.Return.Value;
                }
                else
                {
                    // somehow there is already a listener!
                    initReq.Return.Value.Dispose();
                }
            }
            // Returns the field, so every caller gets the same listener.
            yield return new Return<ITradeMarketUpdateListener>(TradeMarketUpdateListener);
        }

        public IReturnRoutine<IPushSubscriber> GetPushSubscriber()
        {
            if (PushSubscriber == null || PushSubscriber.Disposed)
            {
                var pushSubscriber = CreatePushSubscriber(CreateDefaultPushPersistenceStrategy());
                PushSubscriber = pushSubscriber;
                return ServiceViaBeast<IReturnRoutine<IPushSubscriber>>(pushSubscriber.Initialize());
            }
            return new MethodRoutine<IPushSubscriber>(JustReturn(PushSubscriber));
        }

        public IReturnRoutine<IInAppPurchase> GetInAppPurchase()
        {
            if (InAppPurchase == null || InAppPurchase.Disposed)
            {
                var inAppPurchase = CreateInAppPurchase();
                InAppPurchase = inAppPurchase;
                return ServiceViaBeast<IReturnRoutine<IInAppPurchase>>(inAppPurchase.Initialize());
            }
            return new MethodRoutine<IInAppPurchase>(JustReturn(InAppPurchase));
        }

        /// <summary>
        /// Wraps an existing value as a routine that yields it as its Return at once.
        /// </summary>
        IEnumerator JustReturn<U>(U cls)
        {
            yield return new Return<U>(cls);
        }
        #endregion

        #region Online singletons

        /// <summary>
        /// True only while a session exists, so read-only games are never online.
        /// </summary>
        public bool Online
        {
            get { return session != null; }
        }

        /// <summary>
        /// Reports the current time while online and the server's last-played time otherwise.
        /// LastOnline below follows the same rule.
        /// </summary>
        public DateTime LastUpdated
        {
            get
            {
                if (session != null)
                {
                    return DateTime.UtcNow;
                }
                return LastPlayedUtc;
            }
        }

        public DateTime LastOnline
        {
            get
            {
                if (session != null)
                {
                    return DateTime.UtcNow;
                }
                else
                {
                    return LastPlayedUtc;
                }
            }
        }

        /// <summary>
        /// Gives an empty tree when a subclass turns summaries off. The base
        /// GenerateCachedStateSummary also returns an empty tree.
        /// </summary>
        public PTree CachedState
        {
            get
            {
                if (!CanGenerateCachedStateSummary)
                {
                    return new PTree();
                }

                return GenerateCachedStateSummary();
            }
        }

        /// <summary>
        /// Returns the same list instance as LinkedAccounts, not a copy.
        /// </summary>
        public List<AccountRef> Links
        {
            get
            {
                return LinkedAccounts;
            }
        }

        #endregion

        #region IGame Construction

        /// <summary>
        /// Beast is assigned before the enumerator is built because doConstructNew reads Beast
        /// throughout.
        /// </summary>
        public IRoutine ConstructNew(Beast beast, GameSetup setup)
        {
            Beast = beast;
            return new MethodRoutine(doConstructNew(setup));
        }

        IEnumerator doConstructNew(GameSetup setup)
        {
            IList<IReturnRoutine<IAccount>> accountReqs = null;

            var loginWorker = new RetryWorker(this, "Game.NewGame.Login");
            // Every provider logs in at once, and the routines are passed together to a
            // SplitRoutine. accountReqs is reassigned inside the lambda, so each start of the
            // worker starts fresh logins.
            yield return loginWorker.Start(() =>
            {
                // login with all account providers so we can fill in our linked accounts
                accountReqs = setup.AccountProviders.Select(p => p.Login()).ToList();
                return doSplitRoutine(accountReqs.Cast<object>().ToList());
            }, 1);

            // Logins that produced no Return value are dropped, so accounts and auth hold only the
            // successful ones.
            accounts = accountReqs
                .Where(r => r.Return.HasValue)
                .Select(r => r.Return.Value)
                .ToList();

            auth = accounts.Select(a => a.Auth).ToList();

            var req = new NewGameRequest();
            req.Version = 3;
            req.Auth = auth;
            req.IncludeObjects = setup.IncludeObjects;
            req.DisplayName = setup.DisplayName;
            req.ClientVersion = Beast.Environment.CurrentClientVersion.Version;

            // Birthday is optional and is sent only when the setup has one.
            if (setup.Birthday != null)
            {
                req.Birthday = ThriftConversions.ConvertDateTime(setup.Birthday.Value);
            }

            var _req = Beast.GetImmediateService<GamesService>().NewGame(req);
            yield return _req;

            var gameData = _req.Return.Value.Game;

            // InitReadOnly fills Ref before the log line below reads Ref.Key.
            InitReadOnly(gameData);

            // Session must be set before the log call, which reads session.LastDevice through
            // PreviousSessionWasOtherDevice.
            session = _req.Return.Value.Session;

            Beast.Environment.Logger.StartupInfo("Beast.GameServiceAdapter - Logged into game \"{0}\", last session {1} this device id: {2}",
                Ref.Key,
                (PreviousSessionWasOtherDevice ? "did not use" : "used"),
                DeviceAccount == null ? "<unknown>" : DeviceAccount.Ref.ServiceId);
        }

        public IRoutine ConstructExisting(Beast beast, GameRef @ref, bool readOnly, GameSetup setup)
        {
            Beast = beast;
            // Read-only loads the game through GetGame with no login and no session. Otherwise
            // doStartGame logs in and starts a session.
            if (readOnly)
            {
                var worker = new RetryWorker(this, "Game.GetGame");
                return worker.Start(() => doGetGame(@ref, setup), 1);
            }
            return new MethodRoutine(doStartGame(@ref, setup));
        }

        // starting a game means to login with any accounts (as needed), and start a new session..
        IEnumerator doStartGame(GameRef gameRef, GameSetup setup)
        {
            IList<IReturnRoutine<IAccount>> accountReqs = null;

            var loginWorker = new RetryWorker(this, "Game.StartGame.Login");
            yield return loginWorker.Start(() =>
            {
                // login with all account providers so we can fill in our linked accounts
                accountReqs = setup.AccountProviders.Select(p => p.Login()).ToList();
                return doSplitRoutine(accountReqs.Cast<object>().ToList());
            }, 1);

            accounts = accountReqs
                .Where(r => r.Return.HasValue)
                .Select(r => r.Return.Value)
                .ToList();

            auth = accounts.Select(a => a.Auth).ToList();

            var req = new StartGameRequest();
            req.Version = 3;
            req.Auth = auth;
            req.Ref = gameRef;
            req.IncludeObjects = setup.IncludeObjects;
            req.ClientVersion = Beast.Environment.CurrentClientVersion.Version;

            var _req = Beast.GetImmediateService<GamesService>().StartGame(req);
            yield return _req;

            var gameData = _req.Return.Value.Game;

            // A device account is required. It is checked only after the server has started the
            // game, and its absence throws out of the routine.
            var deviceAccount = accounts.FirstOrDefault(a => a.Type == AccountType.Device);
            if (deviceAccount == null)
            {
                throw new InvalidOperationException("missing device account on start game!");
            }
            // trim off linked accounts we do not care about
            gameData.LinkedAccounts = gameData.LinkedAccounts.Where(a => (a.Type() != AccountType.Device ||
                                                                          a.ServiceId == deviceAccount.Ref.ServiceId))
                .ToList();
            InitReadOnly(gameData);

            // get rid of any accounts that we logged into, but were not on the list
            accounts = accounts.Where(a => LinkedAccounts.Any(r => (r.ServiceName == a.Ref.ServiceName &&
                                                                    r.ServiceId == a.Ref.ServiceId))).ToList();
            // fix up auth to match
            auth = accounts.Select(a => a.Auth).ToList();

            session = _req.Return.Value.Session;

            Beast.Environment.Logger.StartupInfo("Beast.GameServiceAdapter - Logged into game \"{0}\", last session {1} this device id: {2}",
                Ref.Key,
                (PreviousSessionWasOtherDevice ? "did not use" : "used"),
                DeviceAccount == null ? "<unknown>" : DeviceAccount.Ref.ServiceId);
        }

        /// <summary>
        /// Loads metadata and objects only. accounts, auth and session stay unset, so authenticated
        /// operations are unavailable afterwards.
        /// </summary>
        IEnumerator doGetGame(GameRef gameRef, GameSetup setup)
        {
            var req = new GetGameRequest();
            req.Version = 3;
            req.ClientVersion = Beast.Environment.CurrentClientVersion.Version;
            req.GameRef = gameRef;
            req.IncludeObjects = setup.IncludeObjects;
            var _req = Beast.GetImmediateService<GamesService>().GetGame(req);

            yield return _req;

            var gameData = _req.Return.Value;

            InitReadOnly(gameData);
        }

        #endregion

        #region Syncing Utilities

        /// <summary>
        /// Set while a sync runs so concurrent SyncAccountLinkages calls run one at a time.
        /// </summary>
        bool syncing;
        public IRoutine SyncAccountLinkages()
        {
            // Checked synchronously, so the call throws before any routine is created.
            if (session == null)
            {
                throw new InvalidOperationException("Cannot call SyncAccountLinkages without a session");
            }

            var routine = new MethodRoutine(doSerializedSyncAccountLinkages());
            return ServiceViaBeast(routine);
        }

        IEnumerator doSerializedSyncAccountLinkages()
        {
            // Loops because a waiter released by the predicate may find that another waiter
            // claimed the flag first.
            while (syncing)
            {
                yield return new PredicateRoutine(() => !syncing);
            }

            syncing = true;

            // Finally clears the flag even when the sync throws, so later syncs are not blocked
            // forever.
            yield return new ExceptionRoutine(doSyncAccountLinkages())
                .Finally(() => syncing = false);
        }

        /// <summary>
        /// The account linkages on this game's instance of the object are 'synced'
        /// in effect we will: login, install and uninstall the accounts we are tracking on this game
        /// that are either logged in or logged out that are tracked on the server but that this game has not logged into
        /// </summary>
        IEnumerator doSyncAccountLinkages()
        {
            // This local shadows the accounts field. Both dictionaries are keyed by account type,
            // so two providers or tracked accounts of one type make ToDictionary throw.
            var accounts = Beast.AccountProviders.ToDictionary(p => p.Type, p => p);
            var linked = this.accounts.ToDictionary(a => a.Type, a => a.Ref);

            // if an account is missing or linked to a different account..
            var toRemove = this.accounts.Where(a => !accounts.ContainsKey(a.Type) || accounts[a.Type].Ref.ServiceId != a.Ref.ServiceId)
                .Where(a => a.Type != AccountType.Device).ToList();

            // Providers whose type is untracked, or tracked under a different ServiceId, are
            // logged in and added.
            var toAdd = Beast.AccountProviders.Where(p => !linked.ContainsKey(p.Type) || linked[p.Type].ServiceId != p.Ref.ServiceId).ToList();

            // if no changes have occured, there is nothing to do, and a server round trip is unnecessary
            if (toRemove.Count == 0 && toAdd.Count == 0)
            {
                yield break;
            }

            // Starts empty so the Return filters below still work when nothing needs adding.
            var tryLogin = new List<IReturnRoutine<IAccount>>();
            if (toAdd.Count > 0)
            {
                var loginWorker = new RetryWorker(this, "Game.SyncAccountLinkages.Login");
                yield return loginWorker.Start(() =>
                {
                    tryLogin = toAdd.Select(p => p.Login()).ToList();
                    return doSplitRoutine(tryLogin.Cast<object>().ToList());
                }, 1);
            }

            var req = new ChangeAccountAssociationsRequest();
            req.Version = 3;

            // notice: important..
            // copy old auth (want to preserve original connection info/ primary)
            // add any new primaries we successfully logged into
            req.Auth = new List<AccountRefLoggedIn>();
            // Existing auth comes first, then credentials from the new logins that succeeded.
            // Failed logins are skipped silently.
            req.Auth.AddRange(auth);

            req.Auth.AddRange(tryLogin.Where(r => r.Return.HasValue).Select(r => r.Return.Value.Auth).ToList());

            req.AuthToken = AuthToken;
            req.Ref = Ref;
            req.ToRemove = toRemove.Select(a => a.Ref).ToList();
            req.ToAdd = tryLogin.Where(r => r.Return.HasValue).Select(r => r.Return.Value.Ref).ToList();

            var loginRetry = new RetryWorker(this, "Game.SyncAccountLinkages.ChangeAccountLinks");
            // The lambda calls ChangeAccountAssociations again on each invocation, reusing the
            // same request object.
            yield return loginRetry.Start(() =>
            {
                return doRoutine(Beast.GetImmediateService<GamesService>().ChangeAccountAssociations(req));
            }, 1);

            // reflect changes to state
            this.accounts = this.accounts.Where(a => !toRemove.Contains(a)).ToList();
            this.accounts.AddRange(tryLogin.Where(r => r.Return.HasValue).Select(r => r.Return.Value).ToList());

            // Auth entries matching a removed account by ServiceName and ServiceId are dropped, so
            // auth ends as the old entries plus new logins minus removals.
            auth = req.Auth.Where(r => !toRemove.Any(a => r.AccountRef.ServiceName == a.Ref.ServiceName &&
                                                          r.AccountRef.ServiceId == a.Ref.ServiceId)).ToList();

            // LinkedAccounts is rebuilt from local accounts, not from a server response.
            LinkedAccounts = this.accounts.Select(a => a.Ref).ToList();

            // recalculate presences as needed
            if (Presences != null && !Presences.Disposed)
            {
                yield return ((GamePresences)Presences).ForceRefresh();
            }
        }

        #endregion

        #region Actions

        public IRoutine ApplyActions(List<Action> actions, bool flush = false)
        {
            // All checks run synchronously before anything is sent. An empty list, or any action
            // with no changes, throws and sends none of the batch.
            if (session == null)
            {
                throw new InvalidOperationException("Cannot call ApplyActions without a session");
            }
            if (actions.Count == 0)
            {
                throw new InvalidOperationException("cannot have empty action list");
            }
            foreach (var act in actions)
            {
                if (!act.Changes.Any())
                {
                    throw new InvalidOperationException("Cannot send action to the server with no changes.");
                }
                // Each action is frozen before sending. The list is also copied below, so later
                // edits to the caller's list do not change what goes out.
                act.Freeze();
            }

            var routine = new MethodRoutine(doApplyActions(new List<Action>(actions), flush));
            // The routine is started through ServiceViaBeast, and that same routine is returned
            // for the caller to wait on.
            ServiceViaBeast(routine);
            return routine;
        }

        private IEnumerator doApplyActions(List<Action> actions, bool flush)
        {
            var baseActions = new List<Dalrovik.Beast.Games.Action>();
            foreach (var action in actions)
            {
                baseActions.Add((Dalrovik.Beast.Games.Action)action);
            }

            var req = new ApplyActionsRequest();
            req.Version = 3;
            req.Auth = Auth;
            req.AuthToken = AuthToken;
            req.Game = Ref;
            req.Actions = baseActions;
            // The request carries the sequence from before this batch, and the session then moves
            // forward by the batch size before the response arrives. Example: at 10, three actions
            // send 10 and leave 13, so the next call sends 13 without waiting.
            req.CurrentActionSequenceId = CurrentActionSequence;

            session.ActionSequenceId += actions.Count;
            GamesService service;
            // flush sends through the immediate service, and otherwise the call goes through
            // GetService.
            if (flush)
            {
                service = Beast.GetImmediateService<GamesService>();
            }
            else
            {
                service = Beast.GetService<GamesService>();
            }
            var _req = service.ApplyActions(req);

            yield return _req;
        }

        #endregion

        #region Logout

        public bool IsLoggedOut { get; set; }

        // cleanly log out of this game
        public IRoutine Logout()
        {
            // if we've already logged out or disposed then just return an always true routine
            if (IsLoggedOut || Beast == null || Beast.IsShutdown || session == null)
            {
                return new PredicateRoutine(() => true);
            }

            // Set first so a second Logout returns early through the guard above.
            IsLoggedOut = true;
            Beast.Environment.Logger.Debug("[Beast] - IGame logged out");

            DisposeNonEssentialServices();

            // Presences survives DisposeNonEssentialServices, which lets it push a final owner
            // presence here.
            if (Presences != null && !Presences.Disposed)
            {
                ((GamePresences)Presences).ForceUpdateOfOwnerPresence();
            }

            // Any exception from the LoggedOut event is logged and swallowed, so logout never
            // fails the caller.
            return ServiceViaBeast(new ExceptionRoutine(new MethodRoutine(doSessionEvent(GameSessionEvent.LoggedOut)))
                .Catch<Exception>(e => Beast.Environment.Logger.Debug("[Beast] Exception during session event update: {0}", e.ToString())));
        }

        IEnumerator doSessionEvent(GameSessionEvent evt)
        {
            var req = new GameSessionEventRequest();
            req.Version = 3;
            req.Auth = Auth;
            req.AuthToken = AuthToken;
            req.Ref = Ref;
            req.SessionEvent = evt;

            // ClientNotAuthorized is ignored, and any other UnrecoverableError is rethrown to the
            // caller's Catch.
            yield return new ExceptionRoutine(Beast.GetImmediateService<GamesService>().GameSessionEvent(req))
                .Catch<UnrecoverableError>(e =>
                {
                    if (e.Reason != ErrorCode.ClientNotAuthorized)
                        throw e;
                })
                ;
        }

        /// <summary>
        /// Going to the background pushes the owner presence and reports Backgrounded, with errors
        /// logged and swallowed.
        /// </summary>
        protected override void OnApplicationWillPause()
        {
            if (IsLoggedOut || Beast == null || Beast.IsShutdown || session == null) return;

            Beast.Environment.Logger.Debug("[Beast] - IGame backgrounded");

            if (Presences != null && !Presences.Disposed)
            {
                ((GamePresences)Presences).ForceUpdateOfOwnerPresence();
            }

            ServiceViaBeast(new ExceptionRoutine(new MethodRoutine(doSessionEvent(GameSessionEvent.Backgrounded)))
                .Catch<Exception>(e => Beast.Environment.Logger.Debug("[Beast] Exception during session event update: {0}", e.ToString())));
        }

        /// <summary>
        /// Coming back reports Foregrounded only, without pushing presence.
        /// </summary>
        protected override void OnApplicationUnpause()
        {
            if (IsLoggedOut || Beast == null || Beast.IsShutdown || session == null) return;

            Beast.Environment.Logger.Debug("[Beast] - IGame foregrounded");

            ServiceViaBeast(new ExceptionRoutine(new MethodRoutine(doSessionEvent(GameSessionEvent.Foregrounded)))
                .Catch<Exception>(e => Beast.Environment.Logger.Debug("[Beast] Exception during session event update: {0}", e.ToString())));
        }

        protected override void OnApplicationWillQuit()
        {
            // No session check here, because Logout applies its own guard, including for a null
            // session.
            if (IsLoggedOut || Beast == null || Beast.IsShutdown) { return; }

            Beast.Environment.Logger.Debug("[Beast] - IGame quitting, will logout");
            Logout();
        }

        #endregion

        #region Flush

        public IRoutine Flush()
        {
            return Beast.Flush();
        }
        #endregion

        #region Cached State Summary

        /// <summary>
        /// Subclasses override these to supply the tree returned by CachedState.
        /// </summary>
        public virtual bool CanGenerateCachedStateSummary { get { return true; } }

        public virtual PTree GenerateCachedStateSummary()
        {
            return new PTree();
        }

        #endregion

        #region Miscellaneous Requests

        public IRoutine AssociateWithAgeCheq(string pin)
        {
            var worker = new RetryWorker(this, "IGame/AssociateWithAgeCheq");
            // The pin is stored locally only after AssociateAgeCheqWithGame yields without
            // throwing.
            return worker.Start(() => doAssociateWithAgeCheq(pin), 1);
        }

        IEnumerator doAssociateWithAgeCheq(string pin)
        {
            var req = new AssociateAgeCheqWithGameRequest();
            req.Version = 3;
            req.Auth = Auth;
            req.AuthToken = AuthToken;
            req.Game = Ref;
            req.AgeCheq = new AgeCheq();
            req.AgeCheq.Pin = pin;

            yield return Beast.GetImmediateService<GamesService>().AssociateAgeCheqWithGame(req);

            AgeCheqPin = pin;
        }

        #endregion

        #region Refresh

        public IRoutine Refresh(params string[] objectNames)
        {
            var worker = new RetryWorker(this, "GameImpl/Refresh");
            // The params array is copied into a list. doRefresh then reloads through InitReadOnly,
            // so requested objects merge into Objects and others stay as they were.
            return worker.Start(() => doRefresh(new List<string>(objectNames)), 1);
        }

        IEnumerator doRefresh(List<string> objectNames)
        {
            var req = new GetGameRequest();
            req.Version = 3;
            req.ClientVersion = Beast.Environment.CurrentClientVersion.Version;
            req.GameRef = Ref;
            req.IncludeObjects = objectNames;

            var _req = Beast.GetImmediateService<GamesService>().GetGame(req);
            yield return _req;

            var game = _req.Return.Value;

            InitReadOnly(game);
        }

        #endregion

        #region Utility

        /// <summary>
        /// An existing entry is updated in place, so references callers hold stay current. A new T
        /// gets its Name before UpdateFrom runs.
        /// </summary>
        public void UpdateObject(GameObject obj)
        {
            if (Objects.ContainsKey(obj.Name))
            {
                var go = Objects[obj.Name];
                go.UpdateFrom(obj);
            }
            else
            {
                var go = new T();
                go.Name = obj.Name;
                go.UpdateFrom(obj);
                Objects[obj.Name] = go;
            }
        }

        /// <summary>
        /// Replaces the objects with the given state, each tree sent through T.UpdateFrom as its
        /// JSON encoding; null (the default state) keeps the objects as loaded.
        /// </summary>
        public void SetState(Dictionary<string, PTree> state)
        {
            if (state == null) return;
            // Replaces the dictionary rather than merging, so a non-null empty state leaves no
            // objects.
            Objects = new Dictionary<string, T>();

            foreach (var pair in state)
            {
                UpdateObject(new GameObject(pair.Key, JsonHelpers.Serialize(pair.Value, false)));
            }
        }

        /// <summary>
        /// Overwrites metadata on every load. SessionCount and Birthday change only when present,
        /// AgeCheqPin takes the first reference that yields one, and objects merge through
        /// UpdateObject, so names absent from the response remain.
        /// </summary>
        void InitReadOnly(Game gameData)
        {
            Ref = gameData.Ref;
            DisplayName = gameData.DisplayName;
            LinkedAccounts = gameData.LinkedAccounts;
            CreationDateUtc = ThriftConversions.ConvertTimestamp(gameData.Created);
            CacheVersion = gameData.CacheVersion;

            FullClientVersion = gameData.ClientVersion;
            ClientVersion = new ClientVersion(gameData.ClientVersion).WithoutExtra;
            if (gameData.SessionCount != null)
            {
                SessionCount = gameData.SessionCount.Value;
            }

            if (gameData.Birthday != null)
            {
                Birthday = ThriftConversions.ConvertTimestamp(gameData.Birthday);
            }

            // find the age cheq, if any
            if (gameData.ObjectReferences != null)
            {
                foreach (var @ref in gameData.ObjectReferences)
                {
                    var ageCheq = GamesService.AgeCheqOrNil(@ref);
                    if (ageCheq != null)
                    {
                        AgeCheqPin = ageCheq.Pin;
                        break;
                    }
                }
            }

            var lastPlayed = gameData.LastPlayed;
            LastPlayedUtc = ThriftConversions.ConvertTimestamp(lastPlayed);

            if (gameData.GameObjects != null)
            {
                foreach (var obj in gameData.GameObjects)
                {
                    UpdateObject(obj);
                }
            }
        }
        #endregion

        #region Private Utilities

        /// <summary>
        /// Lets an existing routine be returned where a retry lambda expects an IEnumerator.
        /// </summary>
        IEnumerator doRoutine(IRoutine routine)
        {
            yield return routine;
        }

        /// <summary>
        /// Wraps the login routines in one SplitRoutine so a retry lambda can yield them together.
        /// </summary>
        IEnumerator doSplitRoutine(List<object> requests)
        {
            yield return new SplitRoutine(requests);
        }

        #endregion
    }
}
