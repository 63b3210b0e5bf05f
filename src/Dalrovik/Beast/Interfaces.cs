namespace Dalrovik.Beast
{
    using System.Collections.Generic;
    using Accounts;
    using Core;
    using Games;
    using Guts.PTree;
    using Internal;
    using SocialGroups;
    using System;
    using Platform.Coroutines;

    /// <summary>
    /// C# Beast internal game interface.
    /// NOTE: This interface is subject to change without notice.  Use at your own risk.
    /// </summary>
    public interface IGameInternal
    {
        /// <summary>
        /// Gets the game reference.
        /// </summary>
        /// <value>The game reference.</value>
        GameRef Ref { get; }

        /// <summary>
        /// Gets the logged-in account references.
        /// </summary>
        /// <value>The logged-in account references.</value>
        List<AccountRefLoggedIn> Auth { get; }

        /// <summary>
        /// The auth token used to authenticate requests.  For internal use only, and subject to change without notice.
        /// </summary>
        /// <value>The auth token.</value>
        string AuthToken { get; }

        /// <summary>
        /// Gets a value indicating whether this game instance can generate a cached state summary.
        /// </summary>
        /// <returns><c>true</c> if this game instance supports generating a cached state summary; otherwise, <c>false</c>.</returns>
        bool CanGenerateCachedStateSummary { get; }

        /// <summary>
        /// Generates the cached state summary.
        /// </summary>
        /// <returns>The cached state summary.</returns>
        PTree GenerateCachedStateSummary();

        /// <summary>
        /// Specifies version of client-side code that creates cached state summaries, or null if caching is not supported.
        /// </summary>
        /// <returns>The current cache version.</returns>
        int? CacheVersion { get; }

        /// <summary>
        /// Determines whether the previous session belonged to a different device.
        /// </summary>
        /// <value><c>true</c> if the previous session belonged to a different device; otherwise, <c>false</c>.</value>
        bool PreviousSessionWasOtherDevice { get; }

        /// <summary>
        /// Get the accounts to which this game is linked.
        /// </summary>
        /// <value>The accounts.</value>
        IList<IAccount> Accounts { get; }
        
        /// <summary>
        /// Gets a game-scoped file persistence strategy for the given service.
        /// </summary>
        /// <returns></returns>
        IPersistenceStrategy GetGameScopedFilePersistenceFor(string service);

        /// <summary>
        /// Open a presence service for this game.
        /// </summary>
        /// <returns></returns>
        GamePresences CreatePresence(GamePresences.Config? config = null, IPersistenceStrategy persistence = null);

        /// <summary>
        /// Config and persistence are optional here and in the factories below; passing null leaves
        /// the choice to the implementation.
        /// </summary>
        GameGiftCenter CreateGiftCenter(GameGiftCenter.Config? config = null, IPersistenceStrategy persistence = null);

        GameInbox CreateInbox(GameInbox.Config? config = null, IPersistenceStrategy persistence = null);

        GroupManagement CreateGroupManagement(GroupManagement.Config? config = null, IPersistenceStrategy persistence = null);

        SocialFeedImpl CreateSocialFeed(SocialFeedImpl.Config? config = null, IPersistenceStrategy persistence = null);

        /// <summary>
        /// Unlike most factories here, this one takes no persistence strategy, only an optional
        /// config.
        /// </summary>
        TradeMarketImpl CreateTradeMarket(TradeMarketImpl.Config? config = null);

        GlobalMarket CreateGlobalMarket(GlobalMarket.Config? config = null, IPersistenceStrategy persistence = null);

        /// <summary>
        /// Like the trade market factory, this one has no persistence parameter.
        /// </summary>
        TradeMarketUpdateListener CreateTradeMarketListener(TradeMarketUpdateListener.Config? config = null);

        /// <summary>
        /// Takes a persistence strategy but no config, unlike every other factory in this
        /// interface.
        /// </summary>
        PushSubscriberImpl CreatePushSubscriber(IPersistenceStrategy persistence = null); 
    }
    
    /// <summary>
    /// A game object contained in a game.
    /// </summary>
    public interface IGameObject 
    {
        /// <summary>
        /// Gets or sets the name of the game object.
        /// </summary>
        /// <value>The name.</value>
        string Name { get; set; }

        /// <summary>
        /// Updates the object in place with the remote object.
        /// </summary>
        /// <param name="obj">Object.</param>
        void UpdateFrom(GameObject obj);
    }

    /// <summary>
    /// A game object with data.
    /// </summary>
    public interface IGameObject<T> : IGameObject where T : class
    {
        /// <summary>
        /// Gets the object data.
        /// </summary>
        /// <value>The data.</value>
        T Data { get; }
    }

    /// <summary>
    /// Model the presence of a game.
    /// </summary>
    public interface IGamePresence
    {
        /// <summary>
        /// Game reference for the game.
        /// </summary>
        /// <value>The game reference.</value>
        GameRef GameRef { get; }

        /// <summary>
        /// Display name of the game.
        /// </summary>
        /// <value>The name of the display.</value>
        string DisplayName { get; }

        /// <summary>
        /// List of account refs claimed by the presence.
        /// </summary>
        /// <value>The links.</value>
        List<AccountRef> Links { get; }

        /// <summary>
        /// State summary of the game.
        /// </summary>
        /// <value>The state of the cached.</value>
        PTree CachedState { get; }

        /// <summary>
        /// The last time the game was known to be online.
        /// </summary>
        /// <value>The last online.</value>
        DateTime LastOnline { get; }

        /// <summary>
        /// Determines whether this presence is online.
        /// </summary>
        /// <value><c>true</c> if online; otherwise, <c>false</c>.</value>
        bool Online { get; }

        /// <summary>
        /// The last time this presence was updated from the server.
        /// </summary>
        DateTime LastUpdated { get; }

        /// <summary>
        /// The version in use by the client owning the game.
        /// </summary>
        ClientVersion ClientVersion { get; }
    }

    /// <summary>
    /// Beast "IGamePresences" subsystem.
    /// </summary>
    public interface IGamePresences : System.IDisposable, IBeastContainer
    {
        /// <summary>
        /// A plain property, unlike the SetFocused routines on feeds and markets, so setting it
        /// returns without waiting on the server.
        /// </summary>
        bool Focused { get; set; }

        /// <summary>
        /// Holds IGamePresence entries, while FriendsNotPlayingYet holds IFriend entries, so the
        /// two lists cannot be merged without conversion.
        /// </summary>
        List<IGamePresence> FriendPresencesByLastOnline { get; }

        List<IFriend> FriendsNotPlayingYet { get; }

        /// <summary>
        /// Setup is asynchronous and handed back as a routine for the caller to wait on.
        /// </summary>
        IRoutine Initialize();

        /// <summary>
        /// Completes on one update; wait again to observe later ones.
        /// </summary>
        IRoutine WaitForUpdate();

        /// <summary>
        /// Works for any set of games, not only friends, and yields the result as a list.
        /// </summary>
        IReturnRoutine<List<IGamePresence>> GetPresences(IEnumerable<GameRef> gameRefs);

        /// <summary>
        /// Pairs with StopOwnerPresenceHeartbeat; neither returns a routine, so both return without
        /// waiting on the server.
        /// </summary>
        void StartOwnerPresenceHeartbeat();

        void StopOwnerPresenceHeartbeat();

        /// <summary>
        /// Returns a routine, unlike the heartbeat calls, so the caller can wait until the owner's
        /// presence has been sent.
        /// </summary>
        IRoutine ForceUpdateOfOwnerPresence();
    }

    /// <summary>
    /// Interface for a rule layer owned by a game in Beast.
    /// </summary>
    public interface IGameRuleLayer
    {
        /// <summary>
        /// The unique identified of the layer.
        /// </summary>
        /// <value>The identifier.</value>
        string Id { get; }
        
        /// <summary>
        /// Certain layers might be specialized for a certain scope.
        /// </summary>
        /// <value>The type.</value>
        string Type { get; }

        /// <summary>
        /// Determines whether this layer is compatible with the current client version.
        /// </summary>
        /// <value><c>true</c> if compatible with current client version; otherwise, <c>false</c>.</value>
        bool CompatibleWithCurrentClientVersion { get; }

        /// <summary>
        /// Layer version targeted for.
        /// </summary>
        /// <value>The targeted version.</value>
        ClientVersion TargetedVersion { get; }
    }

    /// <summary>
    /// Event for rules updating.
    /// </summary>
    public delegate void IGameRulesUpdated();

    /// <summary>
    /// Interface for a game rules management instance in Beast.
    /// </summary>
    public interface IGameRules<T> : IDisposable, IBeastContainer where T : IGameRuleLayer
    {
        /// <summary>
        /// Initializes the rules.
        /// </summary>
        /// <returns>The initialize.</returns>
        IRoutine Initialize();    

        /// <summary>
        /// The fetched rule layers that match your current subscriptions.
        /// </summary>
        /// <value>The rules.</value>
        List<T> Rules { get; }

        /// <summary>
        /// Get the server's current list of subscribed rules.
        /// </summary>
        /// <returns>The subscribed rules.</returns>
        IReturnRoutine<List<T>> GetSubscribedRules();
        
        /// <summary>
        /// Adds subscriptions and returns them as saved server-side.
        /// </summary>
        /// <returns>The resulting subscription list.</returns>
        /// <param name="rules">Rules.</param>
        IReturnRoutine<List<T>> Subscribe(IList<T> rules);
        
        /// <summary>
        /// Removes subscriptions.
        /// </summary>
        /// <returns>The unsubscribe routine.</returns>
        /// <param name="rules">Rules.</param>
        IRoutine Unsubscribe(IList<T> rules);

        /// <summary>
        /// Occurs when layers in the Rules list have changed.
        /// </summary>
        IGameRulesUpdated OnRulesUpdated { get; set; }
    }

    /// <summary>
    /// Interface for our game service instance.
    /// </summary>
    public interface IGameService : IDisposable, IBeastContainer
    {
        /// <summary>
        /// The current time from the server, as known by the client.
        /// </summary>
        /// <value>The current server time.</value>
        DateTime CurrentServerTime { get; }

        /// <summary>
        /// Routine that completes when the server time changes.
        /// </summary>
        /// <returns>The for server time change.</returns>
        IServerTimeChangedRequest WaitForServerTimeChange();

        /// <summary>
        /// Get a list of linked game accounts in the form of LinkedGame objects.
        /// </summary>
        /// <returns>The resulting list of linked games.</returns>
        IReturnRoutine<List<ILinkedGame>> GetLinkedGames();

        /// <summary>
        /// Gets the game.
        /// </summary>
        /// <returns>The game.</returns>
        /// <param name="game">Game reference.</param>
        /// <param name="includeObjects">List of game object names to include.</param>
        IReturnRoutine<IG> GetGame<G, IG>(GameRef game, List<string> includeObjects) where G : IConstructableGame, IG, new();

        /// <summary>
        /// Creates a new game with the given display name and optional birthday info.
        /// </summary>
        /// <returns>The game.</returns>
        /// <param name="displayName">Display name to use for the the new game.</param>
        /// <param name="includeObjects">List of game object names to include.</param>
        /// <param name="birthday">Optional UTC time to use for the game's birthday.</param>
        IReturnRoutine<IG> NewGame<G, IG>(string displayName, List<string> includeObjects, DateTime? birthday = null) where G : IConstructableGame, IG, new();

        /// <summary>
        /// Starts the game.
        /// </summary>
        /// <returns>The game.</returns>
        /// <param name="game">Game reference.</param>
        /// <param name="includeObjects">List of game object names to include.</param>
        IReturnRoutine<IG> StartGame<G, IG>(GameRef game, List<string> includeObjects) where G : IConstructableGame, IG, new();

        /// <summary>
        /// Hands the filter back through a routine; IInternalGameService.CreateProfanityFilter
        /// instead returns ProfanityFilterImpl directly and takes an optional config.
        /// </summary>
        IReturnRoutine<IProfanityFilter> CreateProfanityFilter();

        /// <summary>
        /// Wait for all game requests in queue to get flushed.
        /// </summary>
        /// <returns>The flush.</returns>
        IRoutine Flush();
    }

    /// <summary>
    /// Full game handle. Birthday, AgeCheqPin and DisplayName are redeclared with new because both
    /// ILinkedGame and IReadOnlyGame&lt;T&gt; declare them, and reading them through IGame&lt;T&gt;
    /// would otherwise be ambiguous.
    /// </summary>
    public interface IGame<T> : IDisposable, IConstructableGame, ILinkedGame, IReadOnlyGame<T> where T : class, IGameObject
    {
        /// <summary>
        /// Gets the session count.
        /// </summary>
        /// <value>The session count.</value>
        int SessionCount { get; }
        
        /// <summary>
        /// Changes the name of the display.
        /// </summary>
        /// <returns>The display name.</returns>
        /// <param name="newName">New name.</param>
        IRoutine ChangeDisplayName(string newName);

        /// <summary>
        /// Gets the accounts that are logged in and active on this device.
        /// </summary>
        /// <value>The auth list.</value>
        List<AccountRefLoggedIn> Auth { get; }
        
        /// <summary>
        /// The auth token used to authenticate requests.  For internal use only, and subject to change without notice.
        /// </summary>
        /// <value>The auth token.</value>
        string AuthToken { get; }
        
        /// <summary>
        /// Get the device account.
        /// </summary>
        /// <value>The device account.</value>
        IAccount DeviceAccount { get; }

        /// <summary>
        /// Determines whether the previous session belonged to a different device.
        /// </summary>
        /// <value><c>true</c> if the previous session belonged to a different device; otherwise, <c>false</c>.</value>
        bool PreviousSessionWasOtherDevice { get; }

        /// <summary>
        /// Get the accounts to which this game is linked.
        /// </summary>
        /// <value>The accounts.</value>
        IList<IAccount> Accounts { get; }

        /// <summary>
        /// Gets the birthday.
        /// </summary>
        /// <value>The birthday.</value>
        new DateTime? Birthday { get; }

        /// <summary>
        /// Gets the age cheq pin.
        /// </summary>
        /// <value>The age cheq pin.</value>
        new string AgeCheqPin { get; }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        /// <value>The display name.</value>
        new string DisplayName { get; }
        
        /// <summary>
        /// Synchronizes the linked accounts based on the login auth.
        /// </summary>
        /// <returns>The account linkages.</returns>
        IRoutine SyncAccountLinkages();
        
        /// <summary>
        /// Ends the session by logging out of all logged in accounts.
        /// </summary>
        /// <returns>The logout.</returns>
        IRoutine Logout();
        
        /// <summary>
        /// Determines whether this instance is logged out.
        /// </summary>
        /// <value><c>true</c> if is logged out; otherwise, <c>false</c>.</value>
        bool IsLoggedOut { get; }

        /// <summary>
        /// flush defaults to false, so callers get the non-flushing form unless they opt in;
        /// IGameService.Flush separately waits on all queued game requests.
        /// </summary>
        IRoutine ApplyActions(List<Action> actions, bool flush = false);
        
        /// <summary>
        /// Associates the game with an age check based on the pin.
        /// </summary>
        /// <param name="pin">Pin.</param>
        IRoutine AssociateWithAgeCheq(string pin);
        /// <summary>
        /// The only subsystem getter that returns directly; every getter below yields its subsystem
        /// through a routine.
        /// </summary>
        IGamePresences GetPresence();
        IReturnRoutine<IGameGiftCenter> GetGiftCenter();
        IReturnRoutine<IGameInbox> GetInbox();
        IReturnRoutine<IGroupManagement> GetGroupManagement();
        IReturnRoutine<ISocialFeed> GetSocialFeed();
        IReturnRoutine<IMyTradeMarket> GetTradeMarket();
        /// <summary>
        /// Opens another game's market as a buyer view; the current game's own market comes from
        /// GetTradeMarket.
        /// </summary>
        IReturnRoutine<ISellerTradeMarket> GetTradeMarketForSeller(GameRef seller);
        /// <summary>
        /// itemTypes and userData set the initial filter; both stay settable later through
        /// IGlobalMarket.ItemTypes and UserData. userData may be left null.
        /// </summary>
        IReturnRoutine<IGlobalMarket> GetGlobalMarket(List<string> itemTypes, PTree userData = null);
        IReturnRoutine<ITradeMarketUpdateListener> GetTradeMarketListener();
        IReturnRoutine<IPushSubscriber> GetPushSubscriber();
        IReturnRoutine<IInAppPurchase> GetInAppPurchase();
    }

    /// <summary>
    /// Shares Items and OnUpdate with ITradeMarket but does not extend it, so it cannot be passed
    /// where an ITradeMarket is expected.
    /// </summary>
    public interface IGlobalMarket : IDisposable, IBeastContainer
    {
        IList<ITradeMarketItem> Items { get; }

        /// <summary>
        /// Settable after creation, so the item filter can change without opening a new market.
        /// </summary>
        List<string> ItemTypes { get; set; }

        PTree UserData { get; set; }
        
        /// <summary>
        /// Called every time an item in "Items" has changed.
        /// </summary>
        /// <value>The on update.</value>
        ITradeMarketUpdatedDelegate OnUpdate { get; set; }

        /// <summary>
        /// Coroutine that sets the flag on the underlying market object to tell it whether
        /// the market is focused or not.
        /// </summary>
        /// <param name="focused">If set to <c>true</c> market is visible.</param>
        /// <returns>The focused.</returns>
        IRoutine SetFocused(bool focused);
    }

    /// <summary>
    /// A social group. Calls that target a member take that member's GameRef, while invite and
    /// request replies act for the current game.
    /// </summary>
    public interface IGroup
    {
        SocialGroupRef GroupRef { get; }
        string Name { get; }
        string Description { get; }
        /// <summary>
        /// Name has no setter here; only the description and accessibility can be changed through
        /// this interface, and both changes are routines.
        /// </summary>
        IRoutine SetGroupDescription(string description);

        List<IGroupMember> Members { get; }
        /// <summary>
        /// Upper bound for the Members list.
        /// </summary>
        int MaxMemberCount { get; }
        
        List<PendingMembershipInvite> PendingInvites { get; }
        
        /// <summary>
        /// Requests from games asking to join; answer each by passing its requestor to
        /// RespondToMembershipRequest.
        /// </summary>
        List<PendingMembershipRequest> PendingRequests { get; }

        GroupMembershipAccessibility Accessibility { get; }
        IRoutine SetGroupAccessibility(GroupMembershipAccessibility accessibility);

        /// <summary>
        /// Yields the IGroupMember created for the current game.
        /// </summary>
        IReturnRoutine<IGroupMember> JoinGroup();

        IRoutine LeaveGroup();

        IRoutine KickMember(GameRef gameRef);

        /// <summary>
        /// Takes the role explicitly rather than a step up; DemoteMember has the same shape.
        /// </summary>
        IRoutine PromoteMember(GameRef gameRef, GroupMemberRole role);

        IRoutine DemoteMember(GameRef gameRef, GroupMemberRole role);

        IRoutine RequestMembership();

        /// <summary>
        /// acceptRequest false declines the request made by requestor.
        /// </summary>
        IRoutine RespondToMembershipRequest(GameRef requestor, bool acceptRequest);

        IRoutine InviteToJoin(GameRef gameRef);

        /// <summary>
        /// Has no group or inviter argument: it answers the invite to this group on behalf of the
        /// current game.
        /// </summary>
        IRoutine RespondToMembershipInvite(bool acceptInvitation);

        IRoutine SendChatMessage(string message);

        /// <summary>
        /// Takes the message object rather than its Id.
        /// </summary>
        IRoutine ModerateChatMessage(IGroupChatMessage message);

        /// <summary>
        /// expiration is an absolute DateTime rather than a duration; metadata is a plain string
        /// map, the same type as IHelpRequest.Metadata.
        /// </summary>
        IRoutine RequestHelp(Dictionary<string, string> metadata, DateTime expiration);

        /// <summary>
        /// Acts on a help request event from the feed, not on a group member.
        /// </summary>
        IRoutine Acknowledge(IHelpRequest helpReq);

        IRoutine EndHelpRequest(IHelpRequest helpReq);
    }

    /// <summary>
    /// Chat event that keeps both Message and CleanedMessage, so display code must choose which
    /// text to show.
    /// </summary>
    public interface IGroupChatMessage : IGroupEvent
    {
        string Message { get; }

        string CleanedMessage { get; }

        bool Deleted { get; }

        IGamePresence Deleter { get; }
    }

    /// <summary>
    /// Base of every group feed event: chat, help requests, join and leave, role changes and
    /// rejections all extend it.
    /// </summary>
    public interface IGroupEvent
    {
        /// <summary>
        /// Feed sequence id of type long, the same type as IGroupFeed.CurrentId and the
        /// EventsSinceId argument.
        /// </summary>
        long Id { get; }

        DateTime Sent { get; }

        IGamePresence Member { get; }

        /// <summary>
        /// Kept apart from Sent, so an event can change after it was posted.
        /// </summary>
        DateTime LastUpdated { get; }
    }

    public interface IGroupFeed : IDisposable, IBeastContainer
    {
        /// <summary>
        /// Raised with no arguments; read Events or EventsSinceId to find what changed.
        /// </summary>
        event System.Action Update;

        /// <summary>
        /// A routine, unlike IGamePresences.Focused, so a focus change here can be waited on.
        /// </summary>
        IRoutine SetFocused(bool focused);
        
        /// <summary>
        /// Asks for history from before the events already held.
        /// </summary>
        IRoutine RequestOldEvents();
        
        IList<IGroupEvent> Events { get; }

        /// <summary>
        /// Pass a previously read CurrentId to get the events from that point on instead of
        /// rescanning Events.
        /// </summary>
        IList<IGroupEvent> EventsSinceId(long id);

        /// <summary>
        /// Record this after handling events and pass it to EventsSinceId on the next pass.
        /// </summary>
        long CurrentId { get; }
    }

    /// <summary>
    /// Group entry point; MyGroup, MyMembership and MyFeed describe the current game's own group.
    /// </summary>
    public interface IGroupManagement : IDisposable, IBeastContainer
    {
        event System.Action Update;

        IGroup MyGroup { get; }

        IGroupMember MyMembership { get; }

        IGroupFeed MyFeed { get; }

        IReturnRoutine<IGroup> CreateGroup(string name, string desciption);

        /// <summary>
        /// options controls how much of the group is read; the same type drives the batch lookup
        /// below.
        /// </summary>
        IReturnRoutine<IGroup> GetGroup(SocialGroupRef groupRef, GroupReadOptions options);

        /// <summary>
        /// Batch lookup keyed by each game's GameRef, so one call resolves the groups of many
        /// players.
        /// </summary>
        IReturnRoutine<Dictionary<GameRef, IGroup>> GetGroupsForRefs(List<GameRef> gameRefs, GroupReadOptions options);

        IRoutine SetFocused(bool focused);
    }

    /// <summary>
    /// One game's membership in one group, tying a GameRef to a SocialGroupRef.
    /// </summary>
    public interface IGroupMember
    {
        /// <summary>
        /// Fetches the presence through a routine, while the GamePresence property returns what is
        /// already held.
        /// </summary>
        IReturnRoutine<IGamePresence> RequestGamePresence();

        IGamePresence GamePresence { get; }

        GameRef GameRef { get; }

        SocialGroupRef GroupRef { get; }

        GroupMemberRole Role { get; }

        MemberPermissions Permissions { get; }
    }

    /// <summary>
    /// Help request event; Metadata and Expires have the same types as the arguments of
    /// IGroup.RequestHelp.
    /// </summary>
    public interface IHelpRequest : IGroupEvent
    {
        Dictionary<string, string> Metadata { get; }

        DateTime Expires { get; }

        /// <summary>
        /// Games that have helped with this request.
        /// </summary>
        IList<IGamePresence> Helpers { get; }

        bool Active { get; }
    }

    /// <summary>
    /// In-app purchase reporting for one game.
    /// </summary>
    public interface IInAppPurchase : IDisposable, IBeastContainer
    {
        /// <summary>
        /// The client passes its own validation outcome along with the receipt; type names the
        /// store, and metadata is a free string map.
        /// </summary>
        IRoutine Purchase(
            IAP.PurchaseType type,
            string productId,
            string receipt,
            Dictionary<string,string> metadata,
            IAP.ValidationStatus validationStatus);
    }

    /// <summary>
    /// Internal game service hooks that IGameService does not expose.
    /// </summary>
    public interface IInternalGameService
    {
        /// <summary>
        /// Gives the service its Beast instance.
        /// </summary>
        void SetBeast(Beast beast);

        /// <summary>
        /// Internal form of GetLinkedGames that also accepts a persistence strategy.
        /// </summary>
        IReturnRoutine<List<ILinkedGame>> InternalGetLinkedGames(IPersistenceStrategy persistence = null);
        
        ProfanityFilterImpl CreateProfanityFilter(ProfanityFilterImpl.Config? config = null);

        IRoutine ResetGameToDefaultState(GameRef gameRef);
        /// <summary>
        /// objectData maps string keys to PTree data, one entry per object to set.
        /// </summary>
        IRoutine ResetGameToState(GameRef gameRef, Dictionary<string, PTree> objectData);
    }
    
    /// <summary>
    /// A linked account from an IGame object.
    /// </summary>
    public interface ILinkedAccount
    {
        /// <summary>
        /// Gets the name of the display.
        /// </summary>
        /// <value>The name of the display.</value>
        string DisplayName { get; }

        /// <summary>
        /// A reference to the account.
        /// </summary>
        /// <value>The ref.</value>
        AccountRef Ref { get; }
    }
    
    /// <summary>
    /// Beast game info object.
    /// </summary>
    public interface ILinkedGame
    {
        /// <summary>
        /// The version info of the client that owns this game.
        /// </summary>
        /// <value>The version.</value>
        ClientVersion ClientVersion { get; }

        /// <summary>
        /// Gets the get ref.
        /// </summary>
        /// <value>The get ref.</value>
        GameRef GameRef { get; }

        /// <summary>
        /// Gets the name of the game.
        /// </summary>
        /// <value>The name of the game.</value>
        string DisplayName { get; }

        /// <summary>
        /// Gets the accounts linked to the game.
        /// </summary>
        /// <value>The links.</value>
        List<AccountRef> Links { get; }
        
        /// <summary>
        /// Gets the accounts linked to the game.
        /// </summary>
        /// <value>The accounts.</value>
        List<ILinkedAccount> Accounts { get; }

        /// <summary>
        /// Gets the state of the cached.
        /// </summary>
        /// <value>The state of the cached.</value>
        PTree CachedState { get; }

        /// <summary>
        /// Gets the last time the game was online.
        /// </summary>
        /// <value>The last online.</value>
        DateTime LastOnline { get; }
        
        /// <summary>
        /// Gets the birthday.
        /// </summary>
        /// <value>The birthday.</value>
        DateTime? Birthday { get; }
        
        /// <summary>
        /// Gets the age cheq pin.
        /// </summary>
        /// <value>The age cheq pin.</value>
        string AgeCheqPin { get; }
    }

    /// <summary>
    /// Beast logger interface.
    /// </summary>
    public interface ILogger : Dalrovik.Guts.Logging.ILogger
    {
        /// <summary>
        /// Logs startup information.
        /// </summary>
        /// <param name="message">Message.</param>
        /// <param name="args">Arguments.</param>
        void StartupInfo(string message, params object[] args);

        /// <summary>
        /// Logs an exception which does not impact the game, but should be brought to our attention.
        /// </summary>
        /// <param name="e">Exc.</param>
        /// <param name="context">Context.</param>
        void NonCriticalException(Exception e, string context);

        /// <summary>
        /// Logs an exception which does not impact the game, but should be brought to our attention.
        /// </summary>
        /// <param name="e">Exc.</param>
        /// <param name="context">Context.</param>
        /// <param name="message">Message.</param>
        /// <param name="args">Arguments.</param>
        void NonCriticalException(Exception e, string context, string message, params object[] args);
    }

    /// <summary>
    /// Group event, sent when a member joins or leaves.
    /// </summary>
    public interface IMemberJoinLeave : IGroupEvent
    {
        /// <summary>
        /// true for a join, false for a leave.
        /// </summary>
        bool Joined { get; }

        /// <summary>
        /// The game that made the change, held apart from the Member property on IGroupEvent.
        /// </summary>
        IGamePresence Changer { get; }
    }
 
    /// <summary>
    /// Role change event carrying both the role before and the role after.
    /// </summary>
    public interface IMemberRoleChange : IGroupEvent
    {
        GroupMemberRole OldRole { get; }

        GroupMemberRole NewRole { get; }

        IGamePresence Promoter { get; }
    }

    /// <summary>
    /// Event for a rejected membership request; Requestor is the game that asked.
    /// </summary>
    public interface IMemebershipRejection : IGroupEvent
    {
        IGamePresence Requestor { get; }
    }

    /// <summary>
    /// Social feed event owned by the current game; ISocialFeed.ClaimReward takes this type.
    /// </summary>
    public interface IMyEvent : IEvent
    {
        /// <summary>
        /// Games that applauded; applause is sent with ISocialFeed.Applaud, which takes friend
        /// events.
        /// </summary>
        List<IGamePresence> Applauders { get; }

        List<IGamePresence> ClaimedClaims { get; }
    }
    
    /// <summary>
    /// The current game's own market: selling, metadata updates, claiming, cancelling, promotion
    /// and capacity.
    /// </summary>
    public interface IMyTradeMarket: IDisposable, IBeastContainer, ITradeMarket {
        /// <summary>
        /// Starts a sale for the specified item type and metadata.
        /// </summary>
        /// <param name="type">Type.</param>
        /// <param name="metadata">Metadata.</param>
        IReturnRoutine<ITradeMarketItem> Sell(string type, PTree metadata);

        /// <summary>
        /// Updates the item metadata.
        /// </summary>
        /// <param name="item">Item.</param>
        /// <param name="metadata">Metadata.</param>
        IRoutine UpdateMetadata(ITradeMarketItem item, PTree metadata);

        /// <summary>
        /// After an item is sold, returns it as an obtained item and removes
        /// the sale from the user's market.
        /// </summary>
        /// <returns>The sale.</returns>
        /// <param name="item">Item.</param>
        IReturnRoutine<IObtainedTradeMarketItem> ClaimSale(ITradeMarketItem item);

        /// <summary>
        /// Cancels an ongoing sale using the specified item.
        /// </summary>
        /// <returns>The sale routine.</returns>
        /// <param name="item">Item.</param>
        IReturnRoutine<IObtainedTradeMarketItem> CancelSale(ITradeMarketItem item);

        /// <summary>
        /// Moves an item for sale to the top of your market.
        /// </summary>
        /// <returns>The sale.</returns>
        /// <param name="item">Item.</param>
        IReturnRoutine<IObtainedTradeMarketItem> PromoteItem(ITradeMarketItem item);

        /// <summary>
        /// Immediately ends the promotion of an item.  The item will remain for sale.
        /// </summary>
        /// <returns>The sale.</returns>
        /// <param name="item">Item.</param>
        IReturnRoutine<IObtainedTradeMarketItem> CancelPromotion(ITradeMarketItem item);

        /// <summary>
        /// Sets the market's capacity.
        /// </summary>
        /// <param name="capacity">Capacity.</param>
        IRoutine SetCapacity(int capacity);
    }

    /// <summary>
    /// Item type handed back by Buy, ClaimSale, CancelSale, PromoteItem and CancelPromotion.
    /// </summary>
    public interface IObtainedTradeMarketItem : ITradeMarketItem {
        /// <summary>
        /// Earmarks the obtained item to be tied to a particular action.
        /// </summary>
        /// <param name="action">Action.</param>
        void AssociateWithAction(Action action);
    }
    

    /// <summary>
    /// Wrapper for the client side profanity filter.
    /// </summary>
    public interface IProfanityFilter
    {
        /// <summary>
        /// Filter the message for profanity.
        /// </summary>
        /// <returns>The profanity.</returns>
        /// <param name="input">Input.</param>
        IReturnRoutine<IProfanityFilterResult> FilterProfanity(string input);

        /// <summary>
        /// Filters for profanity and then returns true if the string was found to be profane.
        /// </summary>
        /// <param name="input">Input.</param>
        IReturnRoutine<bool> IsProfane(string input);
    }

    /// <summary>
    /// Result of FilterProfanity; IsProfane yields only the boolean.
    /// </summary>
    public interface IProfanityFilterResult
    {
        /// <summary>
        /// The text from the original string with all profanity replaced by *
        /// </summary>
        /// <returns>The message.</returns>
        string CleanedMessage { get; }
    }

    /// <summary>
    /// Tracks opt-outs: Unsubscriptions lists the categories the player does not want, so an empty
    /// list means none are blocked.
    /// </summary>
    public interface IPushSubscriber : System.IDisposable, IBeastContainer {
        /// <summary>
        /// Adds a subscription to the given push notification category.
        /// </summary>
        /// <returns>The subscribe.</returns>
        /// <param name="category">Category.</param>
        IRoutine Subscribe(string category);

        /// <summary>
        /// Adds an unsubscription to the given push notification category.
        /// </summary>
        /// <returns>The subscribe.</returns>
        /// <param name="category">Category.</param>
        IRoutine Unsubscribe(string category);

        /// <summary>
        /// Returns a list of push categories the person does not want to receive.
        /// </summary>
        /// <value>The unsubscriptions.</value>
        IList<string> Unsubscriptions { get; }
    }

    /// <summary>
    /// Read-only game view; T must be a class implementing IGameObject, and Objects keys each
    /// object by a string. Refresh takes params, so it can be called with no names at all.
    /// </summary>
    public interface IReadOnlyGame<T> : IDisposable, IBeastContainer, IConstructableGame where T : class, IGameObject
    {
        /// <summary>
        /// The version info of the client that owns this game.
        /// </summary>
        /// <value>The version.</value>
        ClientVersion ClientVersion { get; }
        
        /// <summary>
        /// Gets the unique identifier.
        /// </summary>
        /// <value>The identifier.</value>
        string Id { get; }

        /// <summary>
        /// The canoncial game ref for this game.
        /// </summary>
        /// <value>The ref.</value>
        GameRef Ref { get; }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        /// <value>The name.</value>
        string DisplayName { get; }
        
        /// <summary>
        /// Gets the last played timestamp.
        /// </summary>
        /// <value>The last played timestamp UTC.</value>
        DateTime LastPlayedUtc { get; }

        /// <summary>
        /// Gets the creation timestamp.
        /// </summary>
        /// <value>The creation timestamp UTC.</value>
        DateTime CreationDateUtc { get; }

        /// <summary>
        /// The current time from the server, as known by the client.
        /// </summary>
        /// <value>The current server time.</value>
        DateTime CurrentServerTime { get; }

        /// <summary>
        /// Gets the linked accounts.
        /// </summary>
        /// <value>The linked accounts.</value>
        List<AccountRef> LinkedAccounts { get; }

        /// <summary>
        /// User birthday.
        /// </summary>
        /// <value>The birthday.</value>
        DateTime? Birthday { get; }

        /// <summary>
        /// AgeCheq PIN code.
        /// </summary>
        /// <value>The age cheq pin.</value>
        string AgeCheqPin { get; }

        /// <summary>
        /// Gets the game objects.
        /// </summary>
        /// <value>The objects.</value>
        Dictionary<string, T> Objects { get; } 

        /// <summary>
        /// Refreshes the game, optionally including objects.
        /// </summary>
        /// <param name="objectNames">Object names.</param>
        IRoutine Refresh(params string[] objectNames);
    }
    
    /// <summary>
    /// A request to a service.
    /// </summary>
    public interface IRequest {
        /// <summary>
        /// The request ID.
        /// </summary>
        /// <value>The identifier.</value>
        int Id { get; }

        /// <summary>
        /// The service to which the associated method belongs.
        /// </summary>
        /// <value>The name of the service.</value>
        string ServiceName { get; }
        
        /// <summary>
        /// A tag that may be applied to the request prior to submitting it (e.g. "dataload").
        /// </summary>
        /// <value>The tag.</value>
        string Tag { get; set; }

        /// <summary>
        /// A context object that will be passed to the request decorator and optionally
        /// be interrogated by the request worker.
        /// </summary>
        /// <value>The context.</value>
        IRequestContext Context { get; set; }

        /// <summary>
        /// Indicates to the request worker that the request must succeed and the game should be logged out if it fails in a non-retryable manner.
        /// </summary>
        /// <value><c>true</c> if must succeed; otherwise, <c>false</c>.</value>
        bool MustSucceed { get; set; }

        /// <summary>
        /// A function called after the request is finalize but before it is submitted.
        /// It may be used to setup authentication or modify the request parameters.
        /// </summary>
        /// <value>The pre submit decorator.</value>
        RequestPreSubmitDecorator PreSubmit { get; set; }

        /// <summary>
        /// A function called after the request completes in the context of the worker,
        /// but before any of the routines waiting for the request are continued.
        /// </summary>
        /// <value>The finalizer.</value>
        RequestSubmitFinalizer Finalizer { get; set; }

        /// <summary>
        /// A protocol already wrapping the serialization output stream.
        /// You should use this protocol only to populate the request parameters.
        /// </summary>
        /// <value>The write protocol.</value>
        Thrift.Protocol.TProtocol WriteProtocol { get; }

        /// <summary>
        /// A protocol already wrapping the deserialization input stream.
        /// </summary>
        /// <value>The read protocol.</value>
        Thrift.Protocol.TProtocol ReadProtocol { get; }

        /// <summary>
        /// Internal
        /// </summary>
        /// <value><c>true</c> if finalized; otherwise, <c>false</c>.</value>
        bool Finalized { get; }

        /// <summary>
        /// A generic request object is an envelope that packages up common HTTP header fields.
        /// It will be nil prior to the request being finalized.
        /// </summary>
        /// <value>The service request.</value>
        Core.ServiceRequest ServiceRequest { get; }

        /// <summary>
        /// A generic response object in a envelop that will be populated once the request has completed.
        /// </summary>
        /// <value>The service response.</value>
        Core.ServiceResponse ServiceResponse { get; }
    }

    /// <summary>
    /// Optional interface for an IRequest.Context, letting a request name the game it belongs to.
    /// </summary>
    public interface IRequestContextHasGameAssociation {
        /// <summary>
        /// Specifies the game with which the request is associated.
        /// </summary>
        /// <value>The game ref.</value>
        GameRef GameRef { get; }
    }

    /// <summary>
    /// Queues and submits IRequests, tracks the last seen server time and notifies listeners.
    /// </summary>
    public interface IRequestWorker {
        Beast.RootLevelExceptionDelegate RootLevelExceptionHandler { get; set; }
        /// <summary>
        /// serviceName is a string such as gamesConstants.GameServiceName.
        /// </summary>
        IReturnRoutine<IRequest> NewRequest(string serviceName);

        /// <summary>
        /// Submits a request.
        /// </summary>
        /// <param name="request">Request.</param>
        IRoutine Submit(IRequest request);

        /// <summary>
        /// Whether the worker is flushing.
        /// </summary>
        bool IsFlushing { get; }
        IRoutine Flush();

        /// <summary>
        /// False once the worker has stopped or is stopping.
        /// </summary>
        bool AcceptingNewRequests { get; }

        /// <summary>
        /// Peek the next request in flight managed by this worker that has the given service name and tag.
        /// Returns null if no such request is present.  Out wait will be set to a routine that, if waited on,
        /// will wait for the given request to complete.
        /// </summary>
        /// <returns>The peek.</returns>
        /// <param name="serviceName">Service name.</param>
        /// <param name="tag">Tag.</param>
        /// <param name="wait">Wait.</param>
        IRequest Peek(string serviceName, string tag, out IRoutine wait);

        /// <summary>
        /// Seek the next request in flight managed by this worker that has the given service name and tag.
        /// Returns null if no such request is present.  Out wait will be set to a routine that, if waited on,
        /// will wait for the given request to complete.
        /// </summary>
        /// <returns>The find.</returns>
        /// <param name="serviceName">Service name.</param>
        /// <param name="tag">Tag.</param>
        /// <param name="wait">Wait.</param>
        IRequest Find(string serviceName, string tag, out IRoutine wait);

        /// <summary>
        /// Gets the last seen server time.
        /// </summary>
        /// <value>The last seen server time.</value>
        DateTime CurrentServerTime { get; }

        /// <summary>
        /// Routine that completes when the server time in the local request worker changes.
        /// </summary>
        /// <returns>The for server time change.</returns>
        IServerTimeChangedRequest WaitForServerTimeChange();

        /// <summary>
        /// Coroutine for waiting until no other requests will be sent on the wire.
        /// </summary>
        /// <returns>The for pre send.</returns>
        IRoutine WaitForPreSend();

        /// <summary>
        /// Internal API for accessing request count.
        /// </summary>
        /// <value>The request count.</value>
        int RequestCount { get; }

        /// <summary>
        /// Tells whether or not the object has any listeners.
        /// </summary>
        bool HasListeners { get; }

        /// <summary>
        /// Adds a listener to receive events.
        /// </summary>
        void AddListener(IRequestWorkerListener listener);

        /// <summary>
        /// Removes a listener from receiving events.
        /// </summary>
        void RemoveListener(IRequestWorkerListener listener);

        /// <summary>
        /// Checks if a listener already exists.
        /// </summary>
        bool HasListener(IRequestWorkerListener listener);
    }

    /// <summary>
    /// Listener for request worker events.
    /// </summary>
    public interface IRequestWorkerListener {
        /// <summary>
        /// Pairs with DidFinishServerRequest; the per-request callbacks WillSendRequest and
        /// DidFinishRequest are the ones that receive the IRequest.
        /// </summary>
        void WillBeginServerRequest();

        /// <summary>
        /// Executes the request sent event.
        /// </summary>
        /// <param name="request">Request.</param>
        void WillSendRequest(IRequest request);
        
        /// <summary>
        /// Occurs after we know the response status for the request.
        /// </summary>
        /// <param name="request">Request.</param>
        /// <param name="error">Error.</param>
        void DidFinishRequest(IRequest request, ServiceError error);

        /// <summary>
        /// Occurs after a server request response is done.
        /// </summary>
        void DidFinishServerRequest();

        /// <summary>
        /// Fires if the request worker receives a critical network error.
        /// </summary>
        /// <param name="e">Exc.</param>
        void EncounteredCriticalError(Exception e);
    }

    /// <summary>
    /// Another seller's market; Buy exists only here, not on IMyTradeMarket.
    /// </summary>
    public interface ISellerTradeMarket: IDisposable, IBeastContainer, ITradeMarket {
        IGamePresence Seller { get; }

        /// <summary>
        /// A settable property, while IMyTradeMarket changes its capacity through the SetCapacity
        /// routine.
        /// </summary>
        int DefaultCapacity { get; set; }

        /// <summary>
        /// Yields the bought item as an IObtainedTradeMarketItem.
        /// </summary>
        IReturnRoutine<IObtainedTradeMarketItem> Buy(ITradeMarketItem item);
    }
    
    /// <summary>
    /// Low-level transport that sends raw IServerRequests.
    /// </summary>
    public interface IServerConnection
    {
        /// <summary>
        /// The response is itself a routine, so wait on it before reading Data, Status or Error.
        /// </summary>
        IServerResponse Send(IServerRequest request);

        /// <summary>
        /// Update hooks: one for synchronous use, plus a begin, update and end set for the editor.
        /// </summary>
        void UpdateForSynchronousUse();
        /// <summary>
        /// BeginUpdateInEditor and EndUpdateInEditor bracket calls to UpdateInEditor.
        /// </summary>
        void BeginUpdateInEditor();
        void UpdateInEditor();
        void EndUpdateInEditor();
    }
    
    /// <summary>
    /// Raw request unit sent through IServerConnection.Send.
    /// </summary>
    public interface IServerRequest
    {
        /// <summary>
        /// The unique ID of the request.
        /// </summary>
        /// <value>The identifier.</value>
        string Id { get; }

        /// <summary>
        /// Data to be sent in the request body.
        /// </summary>
        /// <value>The data.</value>
        byte[] Data { get; set; }

        /// <summary>
        /// Specifies the preferred return payload format.
        /// </summary>
        /// <value>The payload format.</value>
        PayloadFormat PayloadFormat { get; }
    }
    
    /// <summary>
    /// Status describes the connection, so Success does not rule out a service error carried in
    /// Data.
    /// </summary>
    public interface IServerResponse : IRoutine
    {
        /// <summary>
        /// The body of the response.
        /// </summary>
        /// <value>The data.</value>
        byte[] Data { get; }

        /// <summary>
        /// Not really a "server" status at this point, more a connection status.
        /// </summary>
        /// <value>The status.</value>
        ServerResponseStatus Status { get; }
        
        /// <summary>
        /// The error of the response, if Status!=Success.
        /// </summary>
        /// <value>The error.</value>
        Exception Error { get; }

        /// <summary>
        /// Extra response data.
        /// </summary>
        /// <value>The extra.</value>
        object Extra { get; }
    }
    
    /// <summary>
    /// IServerResponse.Extra is typed object, so test for this interface before reading HTTP
    /// details.
    /// </summary>
    public interface IServerResponseExtraHttp
    {
        int StatusCode { get; }
        /// <summary>
        /// Each header maps to a list because HTTP allows a header to repeat.
        /// </summary>
        Dictionary<string, List<string>> Headers { get; }
        string ServerMessage { get; }
    }
    
    /// <summary>
    /// NewTime minus LastTime gives the jump; for example, 10:00:05 minus 10:00:00 is 5 seconds.
    /// </summary>
    public interface IServerTimeChangedRequest : IRoutine
    {
        DateTime LastTime { get; }
        DateTime NewTime { get; }
    }
    
    /// <summary>
    /// Player social feed covering the game's own events and friend events.
    /// </summary>
    public interface ISocialFeed : IDisposable, IBeastContainer
    {
        event System.Action Update;

        IRoutine RequestOldEvents();

        IList<IEvent> Events { get; }

        /// <summary>
        /// Named for changed events, unlike IGroupFeed.EventsSinceId; pass a value read from
        /// CurrentId.
        /// </summary>
        IList<IEvent> GetChangedEventsSince(long id);

        /// <summary>
        /// Applause targets friend events; rewards are claimed on the game's own events through
        /// ClaimReward.
        /// </summary>
        IRoutine Applaud(IFriendEvent friendEvent);

        IRoutine ClaimReward(IMyEvent myEvent);

        long CurrentId { get; }

        /// <summary>
        /// Sends an event of a string type, with string metadata, to the listed games.
        /// </summary>
        IRoutine BroadcastEvent(string type, Dictionary<string, string> metadata, List<GameRef> recipients);

        IRoutine SetFocused(bool focused);
    }

    /// <summary>
    /// Shared base of IMyTradeMarket and ISellerTradeMarket.
    /// </summary>
    public interface ITradeMarket : IDisposable, IBeastContainer {
        int MarketCapacity { get; }
        IList<ITradeMarketItem> Items { get; }

        ITradeMarketUpdatedDelegate OnUpdate { get; set; }
        
        IRoutine ForceRefresh();
    }

    /// <summary>
    /// The marketable card.
    /// </summary>
    public interface ITradeMarketItem {
        /// <summary>
        /// The game of the user selling the card.
        /// </summary>
        /// <value>The seller.</value>
        IGamePresence Seller { get; }

        /// <summary>
        /// The sale's UUID.
        /// </summary>
        /// <value>The identifier.</value>
        string Id { get; }

        /// <summary>
        /// True if the object is not sold and not delisted.
        /// </summary>
        /// <value><c>true</c> if this instance is for sale; otherwise, <c>false</c>.</value>
        bool IsForSale { get; }

        /// <summary>
        /// True if the item was sold.
        /// </summary>
        /// <value><c>true</c> if this instance is sold; otherwise, <c>false</c>.</value>
        bool IsSold { get; }

        /// <summary>
        /// True if the item was delisted.
        /// </summary>
        /// <value><c>true</c> if this instance is delisted; otherwise, <c>false</c>.</value>
        bool IsUnavailable { get; }

        /// <summary>
        /// True if the sale was created locally and not confirmed yet.
        /// </summary>
        /// <value><c>true</c> if this instance is dirty; otherwise, <c>false</c>.</value>
        bool IsDirty { get; }

        /// <summary>
        /// Gets the sale creation timestamp in UTC.
        /// </summary>
        /// <value>The registered.</value>
        DateTime Created { get; }

        /// <summary>
        /// Gets the event type that is for sale.
        /// </summary>
        /// <value>The type.</value>
        string Type { get; }

        /// <summary>
        /// Gets the metadata of the event to be sold, at the time it was marketed.
        /// </summary>
        /// <value>The metadata.</value>
        PTree Metadata { get; }

        /// <summary>
        /// Whether the item is currently among our most promoted items.
        /// </summary>
        /// <value><c>true</c> if this instance is promoted; otherwise, <c>false</c>.</value>
        bool IsPromoted { get; }

        /// <summary>
        /// When, if applicable, promotion ends.
        /// </summary>
        /// <value>The promotion expires.</value>
        DateTime PromotionEnds { get; }
    }

    public interface ITradeMarketUpdateListener : IDisposable, IBeastContainer
    {
        /// <summary>
        /// This event is triggered whenever one or more sales from the global trade market
        /// has completed for the current game account specified.
        /// </summary>
        /// <value>The item sold.</value>
        event System.Action ItemSold;

        /// <summary>
        /// Whether there are pending sales.
        /// </summary>
        /// <value>The pending sales.</value>
        bool PendingSales { get; }
    }

    /// <summary>
    /// Parameterless; read Items again to see what changed.
    /// </summary>
    public delegate void ITradeMarketUpdatedDelegate();

    /// <summary>
    /// Receives the request being submitted, so it can set authentication or adjust parameters.
    /// </summary>
    public delegate void RequestPreSubmitDecorator(IRequest request);

    /// <summary>
    /// Takes no arguments, so any state it needs must be captured when it is created.
    /// </summary>
    public delegate void RequestSubmitFinalizer();

    /// <summary>
    /// StringEnumConverter writes member names to JSON, so renaming a member changes serialized
    /// output; the numeric values still matter for casts.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum ServerResponseStatus
    {
        /// <summary>
        /// Unknown is 0, the default value of an unset status.
        /// </summary>
        Unknown = 0,
        Success = 1,
        NoConnection = 2,
        Unavailable = 3,
        InternalError = 4,
        BadRequest = 5
    }

    /// <summary>
    /// Analytics record for server calls. It is a value type, so assigning it copies the fields.
    /// </summary>
    public struct ServiceRequestsAnalytic
    {
        public int retryCount;
        public float elapsed;
        public int byteSize;
        public int batchCount;
        public int requestSequence;
        /// <summary>
        /// Holds all method names in a single string, not a list.
        /// </summary>
        public string serviceMethods;
        public int responseSize;
        /// <summary>
        /// Written as a name when serialized with Newtonsoft.Json, through the enum's
        /// StringEnumConverter.
        /// </summary>
        public ServerResponseStatus responseStatus;
        public object responseExtra;
        public string responseException;
    }

    /// <summary>
    /// Timing record for one subsystem object, identified by type, systemName and objectId.
    /// </summary>
    public struct SubsystemTimingAnalytic
    {
        public string type;
        public string systemName;
        public string objectId;
        public float elapsed;
        public int retryCount;
        public string exception;
    }
}
