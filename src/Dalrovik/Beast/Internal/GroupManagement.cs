/*
 * Keeps the local player's own social group, membership record and group feed in step with the
 * social groups service, and offers one-shot group operations on top of that service. Initialize
 * reads a persisted cache, initializes presences and the feed, runs one refresh, then starts a
 * heartbeat that reruns DoRefreshWork every FocusedUpdateIntervalSeconds while focused. Each
 * public operation builds a request from the owner's auth data, runs it through a RetryWorker and
 * maps service errors to typed exceptions via TranslateAndThrow. Where an operation can change the
 * player's own group, it forces a heartbeat before finishing. Write and Read move the same state
 * through a JSON blob inside the object cache.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Dalrovik.Platform.Coroutines;
using Dalrovik.Beast.Core;
using Dalrovik.Beast.Games;
using Dalrovik.Beast.SocialGroups;
using Newtonsoft.Json;
using Thrift.Transport;
using System.IO;

using GameRef = Dalrovik.Beast.Games.GameRef;
using SocialGroupRef = Dalrovik.Beast.SocialGroups.SocialGroupRef;
using Group = Dalrovik.Beast.SocialGroups.Group;
using Member = Dalrovik.Beast.SocialGroups.Member;
using Event = Dalrovik.Beast.SocialGroups.Event;

namespace Dalrovik.Beast.Internal
{

	/// <summary>
	/// Registers itself as an IServiceCache with the container. myGroup, myMembership and myFeed
	/// are written by DoRefreshWork, Read and Dispose, and are read by the public properties and
	/// Write.
	/// </summary>
	public class GroupManagement
		:
			BeastContainer, IDisposable,
			IGroupManagement,
			IServiceCache
	{

		/// <summary>
		/// Tuning values. A null config passed to the constructor falls back to DefaultConfig,
		/// which sets a 5 second focused interval and 1 retry.
		/// </summary>
		public struct Config {
			/// <summary>
			/// Period of the refresh heartbeat while focused. GetRefreshTime returns it widened to
			/// double.
			/// </summary>
			public float FocusedUpdateIntervalSeconds;
			/// <summary>
			/// Passed as the count argument to every RetryWorker.Start in this class.
			/// </summary>
			public int RequestRetryCount;
		}

		/// <summary>
		/// Runs DoRefreshWork on the period given by GetRefreshTime, and ForceHeartbeat runs a
		/// round on demand. Dispose stops it and sets it to null.
		/// </summary>
		HeartbeatWorker refreshHeartbeat;

		/// <summary>
		/// Supplies Auth, AuthToken, Ref and CacheVersion to every request and to the cache.
		/// </summary>
		IGameInternal owner;

		IGamePresences gamePresences;

		Config config;

		IPersistenceStrategy persistence;

		/// <summary>
		/// Set at the very start of DoInitialize, so a second Initialize throws even while the
		/// first one is still running.
		/// </summary>
		bool initialized;

		/// <summary>
		/// This object's own change flag. The Dirty property also folds in the feed's flag.
		/// </summary>
		bool dirty;

		/// <summary>
		/// Null when the last refresh or cache read found no membership. When it already exists, a
		/// refresh updates it in place via InternalUpdate rather than replacing it.
		/// </summary>
		GroupImpl myGroup;

		GroupMemberImpl myMembership;

		/// <summary>
		/// Built for myGroup's GroupRef. It is disposed and rebuilt when the group changes, and
		/// disposed when membership is lost or on Dispose.
		/// </summary>
		GroupFeedImpl myFeed;

		// used between cache read and feed initialize
		List<Event> myFeedEvents;

		/// <summary>
		/// Chooses the heartbeat period in GetRefreshTime.
		/// </summary>
		bool focused;

		/// <summary>
		/// Only wires up dependencies; no network work happens until Initialize.
		/// </summary>
		public GroupManagement(
			Beast beast,
			IGameInternal owner,
			IPersistenceStrategy persistence,
			IGamePresences gamePresences,
			Config? config = null)
		{
			this.config = config == null ? DefaultConfig() : config.Value;

			this.Beast = beast;
			this.owner = owner;
			this.gamePresences = gamePresences;

			this.persistence = persistence;

			// The heartbeat is created here but only started at the end of DoInitialize.
			refreshHeartbeat = new HeartbeatWorker(this, DoRefreshWork, "GroupManagement/Refresh");

			// Registers this object as one of the container's caches. The Dispose summary relies
			// on base.Dispose writing it through this registration.
			this.AddCache(this);
		}

		/// <summary>
		/// Raised at the end of each DoRefreshWork round that completes, whether membership was
		/// found or cleared.
		/// </summary>
		public event System.Action Update;

		public static Config DefaultConfig() {
			return new Config {
				RequestRetryCount = 1,
				FocusedUpdateIntervalSeconds = 5
			};
		}

		public IGameInternal Owner {
			get { return owner; }
		}

		public IGroup MyGroup {
			get { return this.myGroup; }
		}

		public IGroupMember MyMembership {
			get { return this.myMembership; }
		}

		public IGroupFeed MyFeed {
			get { return this.myFeed; }
		}

		public Config CurrentConfig {
			get { return this.config; }
		}

		public IGamePresences GamePresences {
			get { return this.gamePresences; }
		}

		/// <summary>
		/// Only the disposed state is checked. Calls made before Initialize are not rejected here.
		/// </summary>
		void ThrowIfBadState(string context) {
			if (this._disposed)
				throw new InvalidOperationException(string.Format(
							"Cannot call 'GroupManagement/{0}' while disposed", context));
		}

		/// <summary>
		/// Invokes Update with no arguments. Nothing happens when there are no subscribers.
		/// </summary>
		protected virtual void OnUpdate() {
			if (Update != null)
				Update();
		}

		/// <summary>
		/// Turning focus on forces an immediate refresh through the Beast service loop, and
		/// GetRefreshTime switches to the short period. Turning it off returns a routine that
		/// finishes at once, and GetRefreshTime then yields Double.MaxValue.
		/// </summary>
		public IRoutine SetFocused(bool focused) {
			this.focused = focused;

			if (focused)
				// force a refresh
				return this.ServiceViaBeast(this.refreshHeartbeat.ForceHeartbeat());
			else
				return new PredicateRoutine(() => true);
		}

		/// <summary>
		/// Handed to the heartbeat as a delegate in DoInitialize rather than as a fixed number.
		/// Example: focused with the default config gives 5; unfocused gives Double.MaxValue, so no
		/// periodic round is due.
		/// </summary>
		double GetRefreshTime() {
			return this.focused
				? this.config.FocusedUpdateIntervalSeconds
				: Double.MaxValue;
		}

		/// <summary>
		/// Rejects a second call. The work runs in DoInitialize, whose final Return value becomes
		/// this routine's result.
		/// </summary>
		public IReturnRoutine<IGroupManagement> Initialize() {
			if (this.initialized)
				throw new InvalidOperationException(string.Format(
							"cannot call Initialize more than once"));

			return new MethodRoutine<IGroupManagement>(this.DoInitialize());
		}

		/// <summary>
		/// The order of steps matters. The cache is read first, so myGroup and the cached feed
		/// events exist before the feed is built. Presence and feed initialization come next, and
		/// only then is a live refresh attempted.
		/// </summary>
		IEnumerator DoInitialize() {
			this.initialized = true;

			this.Read();

			// Collects the presence and feed initialization routines so that a single yield runs
			// them.
			SplitRoutine initRoutines = new SplitRoutine();
			initRoutines.Add(this.gamePresences.Initialize());

			// A feed is created here only when the cache held a group. Otherwise DoRefreshWork
			// creates the feed once membership is found.
			if (this.myGroup != null) {
				this.myFeed = new GroupFeedImpl(this.Beast, this.Owner, this.myGroup.GroupRef, this.gamePresences);
				// if we loaded cached group info, set it so that we can
				// initialize correctly and get widget support going
				if (this.myFeedEvents != null) {
					this.myFeed.BaseEvents = this.myFeedEvents;
					// Cleared so the cached list is handed to the feed only once.
					this.myFeedEvents = null;
				}

				initRoutines.Add(this.myFeed.Initialize());
			}

			yield return initRoutines;

			// Set by the catch handler below. A BeastException from the first refresh is logged
			// and swallowed, so initialization still completes with whatever the cache supplied.
			bool focusInitialRefreshFailed = false;

			yield return new ExceptionRoutine(this.DoRefreshWork())
				.Catch<BeastException>(e => {
						this.Beast.Environment.Logger.NonCriticalException(e,
								"Beast/GroupManagementImpl/Initialize",
								"Failed to refresh contents during init, continuing");

						focusInitialRefreshFailed = true;
				});

			// start like a round has just been run so that we don't hammer the
			// server when it comes into view
			this.refreshHeartbeat.StartWaitsInitially = !focusInitialRefreshFailed;
			// When the first refresh failed, StartWaitsInitially is false, so the heartbeat runs a
			// round right away instead of waiting a full period.
			this.refreshHeartbeat.Start(GetRefreshTime);

			// The routine's result is this object, exposed as IGroupManagement.
			yield return new Return<IGroupManagement>(this);
		}

		/// <summary>
		/// One refresh round. It fetches the player's membership, then the full group, then member
		/// presences. It then makes sure the feed matches the group and refreshes it. Exceptions
		/// from the service calls are not caught here.
		/// </summary>
		IEnumerator DoRefreshWork() {
			// A round that starts after Dispose ends without touching any state.
			if (this._disposed)
				yield break;

			SocialGroupsService svc = this.Beast.GetImmediateService<SocialGroupsService>();

			GetMembershipRequest request = new GetMembershipRequest();
			request.Version = 3;
			request.Auth = this.Owner.Auth;
			request.AuthToken = this.Owner.AuthToken;
			request.GameRef = this.Owner.Ref;

			IReturnRoutine<GetMembershipResponse> _req = svc.GetMembership(request);
			yield return _req;

			GetMembershipResponse response = _req.Return.Value;

			// No membership means the player belongs to no group. Own group, membership and feed
			// are all dropped, and OnUpdate still fires.
			if (response.Membership == null) {
				// clear everything
				this.myGroup = null;
				this.myMembership = null;

				if (this.myFeed != null) {
					this.myFeed.Dispose();
					this.myFeed = null;
				}
			}
			else {
				// Existing objects are updated instead of rebuilt, so the instances returned by
				// MyMembership and MyGroup stay the same across rounds.
				if (this.myMembership != null)
					this.myMembership.InternalUpdate(response.Membership);
				else
					this.myMembership = new GroupMemberImpl(this, response.Membership);

				GetGroupRequest request2 = new GetGroupRequest();
				request2.Version = 3;
				request2.GroupRef = response.Membership.GroupRef;

				// Unlike GetGroup, the own group is always read with info, members, pending
				// invites and pending requests.
				Dalrovik.Beast.SocialGroups.GroupReadOptions ro = new Dalrovik.Beast.SocialGroups.GroupReadOptions();
				ro.IncludeInfo = true;
				ro.IncludeMembers = true;
				ro.IncludePendingInvites = true;
				ro.IncludePendingRequests = true;
				request2.ReadOptions = ro;

				IReturnRoutine<GetGroupResponse> _req2 = svc.GetGroup(request2);
				yield return _req2;

				GetGroupResponse response2 = _req2.Return.Value;

				if (this.myGroup != null)
					this.myGroup.InternalUpdate(response2.Group);
				else
					this.myGroup = new GroupImpl(this, response2.Group);

				// Presences are attached before OnUpdate, so subscribers see them.
				yield return GetPresences(this.myGroup);

				// Marks the state for the next cache write. The feed tracks its own dirtiness
				// separately.
				this.Dirty = true;

				// A feed built for a different group is disposed and rebuilt for the new GroupRef.
				// For example, this happens after leaving one group and joining another between
				// two rounds.
				if (
					this.myFeed != null
					&& !this.myFeed.GroupRef.Equals(this.myGroup.GroupRef))
				{
					this.myFeed.Dispose();
					this.myFeed = null;
				}

				// A new feed is initialized before its first ForceRefresh. An existing feed only
				// gets the refresh.
				if (this.myFeed == null) {
					this.myFeed = new GroupFeedImpl(this.Beast, this.Owner,
							this.myGroup.GroupRef, this.gamePresences);
					yield return this.myFeed.Initialize();
				}
				yield return this.myFeed.ForceRefresh();
			}

			OnUpdate();
		}

		/// <summary>
		/// Uses the heartbeat's own round, so a forced refresh behaves exactly like a periodic one.
		/// </summary>
		public IRoutine ForceRefresh() {
			ThrowIfBadState("ForceRefresh");

			return this.refreshHeartbeat.ForceHeartbeat();
		}

		/// <summary>
		/// Reads any group by ref without touching own-group state. Each retry attempt builds a
		/// fresh GroupImpl from its response.
		/// </summary>
		public IReturnRoutine<IGroup> GetGroup(SocialGroupRef groupRef, GroupReadOptions options)
		{
			ThrowIfBadState("GetGroup");

			GetGroupRequest request = new GetGroupRequest();
			request.Version = 3;
			request.GroupRef = groupRef;
			// Null fields in options keep the request object's defaults; see ConvertReadOptions.
			request.ReadOptions = ConvertReadOptions(options);

			RetryWorker retry = new RetryWorker(this, "GroupManagement/GetGroup");

			return retry.Start<IGroup>(() =>
					this.DoGetGroup(request, options),
					this.config.RequestRetryCount);
		}

		IEnumerator DoGetGroup(GetGroupRequest request, GroupReadOptions options)
		{
			SocialGroupsService svc = this.Beast.GetImmediateService<SocialGroupsService>();

			IReturnRoutine<GetGroupResponse> _req = svc.GetGroup(request);
			yield return new ExceptionRoutine(_req)
				.Catch<ServiceError>(e => this.TranslateAndThrow(e));

			GetGroupResponse response = _req.Return.Value;

			GroupImpl group = new GroupImpl(this, response.Group);

			// IncludePresences is not sent to the service. When it is true, a second call fetches
			// presences for the returned members.
			if (options.IncludePresences.HasValue &&
					options.IncludePresences.Value) {
				yield return GetPresences(group);
			}

			yield return new Return<IGroup>(group);
		}

		/// <summary>
		/// Maps each requested game ref to the group it belongs to. Refs that have no group are
		/// left out of the result.
		/// </summary>
		public IReturnRoutine<Dictionary<GameRef,IGroup>> GetGroupsForRefs(List<GameRef> gameRefs, GroupReadOptions options)
		{
			ThrowIfBadState("GetGroupsForRefs");

			GetGroupsForRefsRequest request = new GetGroupsForRefsRequest();
			request.Version = 3;
			request.GameRefs = gameRefs;
			request.ReadOptions = ConvertReadOptions(options);

			RetryWorker retry = new RetryWorker(this, "GroupManagement/GetGroupsForRefs");

			return retry.Start<Dictionary<GameRef,IGroup>>(() =>
					this.DoGetGroupsForRefs(request, options),
					this.config.RequestRetryCount);
		}

		IEnumerator DoGetGroupsForRefs(GetGroupsForRefsRequest request, GroupReadOptions options)
		{
			// An empty list returns an empty dictionary without calling the service.
			if (request.GameRefs.Count == 0) {
				yield return new Return<Dictionary<GameRef, IGroup>>(
						new Dictionary<GameRef, IGroup>());
				yield break;
			}

			SocialGroupsService svc = this.Beast.GetImmediateService<SocialGroupsService>();

			IReturnRoutine<GetGroupsForRefsResponse> _req = svc.GetGroupsForRefs(request);
			yield return new ExceptionRoutine(_req)
				.Catch<ServiceError>(e => this.TranslateAndThrow(e));

			GetGroupsForRefsResponse response = _req.Return.Value;

			Dictionary<GameRef, IGroup> dict = new Dictionary<GameRef, IGroup>();
			List<IGroup> groupList = new List<IGroup>();
			Dictionary<string, IGroup> groupLookup = new Dictionary<string, IGroup>();

			// GameRefToGroup runs parallel to request.GameRefs and holds an index into
			// response.Groups, or -1 for no group. Example: refs [A, B, C] with indexes [0, -1, 0]
			// give {A: g, C: g}, where g is one shared GroupImpl, and B is absent.
			for (int i = 0; i < request.GameRefs.Count; i++) {
				if (response.GameRefToGroup[i] == -1)
					continue;

				var grp = response.Groups[response.GameRefToGroup[i]];

				// Keyed by the group ref's Key, so refs in the same group share one GroupImpl and
				// its members' presences are fetched once.
				if (!groupLookup.ContainsKey(grp.Ref.Key)) {
					var newGroup = new GroupImpl(this, grp);
					groupList.Add(newGroup);
					groupLookup[grp.Ref.Key] = newGroup;
				}

				// Dictionary.Add throws ArgumentException if the same game ref appears twice in
				// the request.
				dict.Add(request.GameRefs[i],
						groupLookup[grp.Ref.Key]);
			}

			if (options.IncludePresences.HasValue &&
					options.IncludePresences.Value) {
				yield return GetPresences(groupList);
			}

			yield return new Return<Dictionary<GameRef, IGroup>>(dict);
		}

		/// <summary>
		/// Creates a group for the owner. The result is MyGroup after a forced refresh, not a value
		/// taken from the create response.
		/// </summary>
		public IReturnRoutine<IGroup> CreateGroup(string name, string description)
		{
			ThrowIfBadState("CreateGroup");

			CreateGroupRequest request = new CreateGroupRequest();
			request.Version = 3;
			request.Auth = this.Owner.Auth;
			request.AuthToken = this.Owner.AuthToken;
			request.GameRef = this.Owner.Ref;
			request.GroupName = name;
			request.GroupDescription = description;

			RetryWorker retry = new RetryWorker(this, "GroupManagement/CreateGroup");

			return retry.Start<IGroup>(() =>
					this.DoCreateGroup(request),
					this.config.RequestRetryCount);
		}

		IEnumerator DoCreateGroup(CreateGroupRequest request)
		{
			SocialGroupsService svc = this.Beast.GetImmediateService<SocialGroupsService>();

			IReturnRoutine<CreateGroupResponse> _req = svc.CreateGroup(request);
			yield return new ExceptionRoutine(_req)
				.Catch<ServiceError>(e => this.TranslateAndThrow(e));

			// The refresh picks up the new membership, so MyGroup points at the created group
			// before it is returned.
			yield return this.refreshHeartbeat.ForceHeartbeat();
			yield return new Return<IGroup>(this.MyGroup);
		}

		public IRoutine SetGroupAccessibility(SocialGroupRef groupRef, GroupMembershipAccessibility accessibility)
		{
			ThrowIfBadState("SetGroupAccessibility");

			ModifyGroupRequest request = new ModifyGroupRequest();
			request.Version = 3;
			request.Auth = this.Owner.Auth;
			request.AuthToken = this.Owner.AuthToken;
			request.GameRef = this.Owner.Ref;
			request.GroupRef = groupRef;
			request.Accessibility = new ChangeGroupAccessibility(accessibility);

			// The feed is flagged with NeedsUpdate as soon as the routine is built, before the
			// request is sent or known to succeed. The same pattern appears in the chat, help,
			// kick, promote and demote methods.
			if (this.myFeed != null)
				this.myFeed.NeedsUpdate = true;

			RetryWorker retry = new RetryWorker(this, "GroupManagement/SetGroupAccessibility");

			return retry.Start(() =>
					this.DoSetGroupAccessibility(request),
					this.config.RequestRetryCount);
		}

		IEnumerator DoSetGroupAccessibility(ModifyGroupRequest request)
		{
			SocialGroupsService svc = this.Beast.GetImmediateService<SocialGroupsService>();

			IReturnRoutine<ModifyGroupResponse> _req = svc.ModifyGroup(request);
			yield return new ExceptionRoutine(_req)
				.Catch<ServiceError>(e => this.TranslateAndThrow(e));

			yield return this.refreshHeartbeat.ForceHeartbeat();
		}

		/// <summary>
		/// Unlike SetGroupAccessibility, this does not flag the feed. The forced heartbeat
		/// afterwards still refreshes the feed through DoRefreshWork when a membership exists.
		/// </summary>
		public IRoutine SetGroupDescription(SocialGroupRef groupRef, string description)
		{
			ThrowIfBadState("SetGroupDescription");

			ModifyGroupRequest request = new ModifyGroupRequest();
			request.Version = 3;
			request.Auth = this.Owner.Auth;
			request.AuthToken = this.Owner.AuthToken;
			request.GameRef = this.Owner.Ref;
			request.GroupRef = groupRef;
			request.Description = new ChangeGroupDescription(description);

			RetryWorker retry = new RetryWorker(this, "GroupManagement/SetGroupDescription");

			return retry.Start(() =>
					this.DoSetGroupDescription(request),
					this.config.RequestRetryCount);
		}

		IEnumerator DoSetGroupDescription(ModifyGroupRequest request)
		{
			SocialGroupsService svc = this.Beast.GetImmediateService<SocialGroupsService>();

			IReturnRoutine<ModifyGroupResponse> _req = svc.ModifyGroup(request);
			yield return new ExceptionRoutine(_req)
				.Catch<ServiceError>(e => this.TranslateAndThrow(e));

			yield return this.refreshHeartbeat.ForceHeartbeat();
		}

		/// <summary>
		/// Sends as the owner. No heartbeat is forced afterwards; only the feed's NeedsUpdate flag
		/// is set.
		/// </summary>
		public IRoutine SendChatMessage(SocialGroupRef groupRef, string message)
		{
			ThrowIfBadState("SendChatMessage");

			SendChatRequest request = new SendChatRequest();
			request.Version = 3;
			request.Auth = this.Owner.Auth;
			request.AuthToken = this.Owner.AuthToken;
			request.Sender = this.Owner.Ref;
			request.GroupRef = groupRef;
			request.Message = message;

			if (this.myFeed != null)
				this.myFeed.NeedsUpdate = true;

			RetryWorker retry = new RetryWorker(this, "GroupManagement/SendChatMessage");

			return retry.Start(() =>
					this.DoSendChatMessage(request),
					this.config.RequestRetryCount);
		}

		IEnumerator DoSendChatMessage(SendChatRequest request)
		{
			SocialGroupsService svc = this.Beast.GetImmediateService<SocialGroupsService>();

			IRoutine _req = svc.SendChat(request);
			yield return new ExceptionRoutine(_req)
				.Catch<ServiceError>(e => this.TranslateAndThrow(e));
		}

		/// <summary>
		/// The message is addressed by its Id, sent as TargetEventSequence.
		/// </summary>
		public IRoutine ModerateChatMessage(SocialGroupRef groupRef, IGroupChatMessage message)
		{
			ThrowIfBadState("ModerateChatMessage");

			ModerateChatRequest request = new ModerateChatRequest();
			request.Version = 3;
			request.Auth = this.Owner.Auth;
			request.AuthToken = this.Owner.AuthToken;
			request.Sender = this.Owner.Ref;
			request.GroupRef = groupRef;
			request.TargetEventSequence = message.Id;

			if (this.myFeed != null)
				this.myFeed.NeedsUpdate = true;

			RetryWorker retry = new RetryWorker(this, "GroupManagement/ModerateChatMessage");

			return retry.Start(() =>
					this.DoModerateChatMessage(request),
					this.config.RequestRetryCount);
		}

		IEnumerator DoModerateChatMessage(ModerateChatRequest request)
		{
			SocialGroupsService svc = this.Beast.GetImmediateService<SocialGroupsService>();

			IRoutine _req = svc.ModerateChat(request);
			yield return new ExceptionRoutine(_req)
				.Catch<ServiceError>(e => this.TranslateAndThrow(e));
		}

		/// <summary>
		/// ThriftConversions converts the expiration to the wire time format. The metadata
		/// dictionary is assigned as given.
		/// </summary>
		public IRoutine RequestHelp(SocialGroupRef groupRef, Dictionary<string, string> metadata, DateTime expiration)
		{
			ThrowIfBadState("RequestHelp");

			SocialGroups.HelpRequest request = new SocialGroups.HelpRequest();
			request.Version = 3;
			request.Auth = this.Owner.Auth;
			request.AuthToken = this.Owner.AuthToken;
			request.Sender = this.Owner.Ref;
			request.GroupRef = groupRef;
			request.Metadata = metadata;
			request.Expires = ThriftConversions.ConvertDateTime(expiration);

			if (this.myFeed != null)
				this.myFeed.NeedsUpdate = true;

			RetryWorker retry = new RetryWorker(this, "GroupManagement/RequestHelp");

			return retry.Start(() =>
					this.DoRequestHelp(request),
					this.config.RequestRetryCount);
		}

		IEnumerator DoRequestHelp(SocialGroups.HelpRequest request)
		{
			SocialGroupsService svc = this.Beast.GetImmediateService<SocialGroupsService>();

			IRoutine _req = svc.RequestHelp(request);
			yield return new ExceptionRoutine(_req)
				.Catch<ServiceError>(e => this.TranslateAndThrow(e));
		}

		/// <summary>
		/// Acknowledge and EndHelpRequest both address the help request by its Id as the event
		/// sequence and differ only in the service call they make.
		/// </summary>
		public IRoutine Acknowledge(SocialGroupRef groupRef, IHelpRequest helpReq)
		{
			ThrowIfBadState("Acknowledge");

			AcknowledgeRequest request = new AcknowledgeRequest();
			request.Version = 3;
			request.Auth = this.Owner.Auth;
			request.AuthToken = this.Owner.AuthToken;
			request.Sender = this.Owner.Ref;
			request.GroupRef = groupRef;
			request.TargetEventSequence = helpReq.Id;

			if (this.myFeed != null)
				this.myFeed.NeedsUpdate = true;

			RetryWorker retry = new RetryWorker(this, "GroupManagement/Acknowledge");

			return retry.Start(() =>
					this.DoAcknowledge(request),
					this.config.RequestRetryCount);
		}

		IEnumerator DoAcknowledge(AcknowledgeRequest request)
		{
			SocialGroupsService svc = this.Beast.GetImmediateService<SocialGroupsService>();

			IRoutine _req = svc.Acknowledge(request);
			yield return new ExceptionRoutine(_req)
				.Catch<ServiceError>(e => this.TranslateAndThrow(e));
		}

		public IRoutine EndHelpRequest(SocialGroupRef groupRef, IHelpRequest helpReq)
		{
			ThrowIfBadState("EndHelpRequest");

			EndHelpRequest request = new EndHelpRequest();
			request.Version = 3;
			request.Auth = this.Owner.Auth;
			request.AuthToken = this.Owner.AuthToken;
			request.Sender = this.Owner.Ref;
			request.GroupRef = groupRef;
			request.TargetEventSequence = helpReq.Id;

			if (this.myFeed != null)
				this.myFeed.NeedsUpdate = true;

			RetryWorker retry = new RetryWorker(this, "GroupManagement/EndHelpRequest");

			return retry.Start(() =>
					this.DoEndHelpRequest(request),
					this.config.RequestRetryCount);
		}

		IEnumerator DoEndHelpRequest(EndHelpRequest request)
		{
			SocialGroupsService svc = this.Beast.GetImmediateService<SocialGroupsService>();

			IRoutine _req = svc.EndHelp(request);
			yield return new ExceptionRoutine(_req)
				.Catch<ServiceError>(e => this.TranslateAndThrow(e));
		}

		/// <summary>
		/// The result is MyMembership after the forced refresh. It is null if that refresh found no
		/// membership.
		/// </summary>
		public IReturnRoutine<IGroupMember> JoinGroup(SocialGroupRef groupRef)
		{
			ThrowIfBadState("JoinGroup");

			ModifyMembershipRequest request = new ModifyMembershipRequest();
			request.Version = 3;
			request.Auth = this.Owner.Auth;
			request.AuthToken = this.Owner.AuthToken;
			request.GameRef = this.Owner.Ref;
			request.GroupRef = groupRef;
			request.Join = new Join();

			RetryWorker retry = new RetryWorker(this, "GroupManagement/JoinGroup");

			return retry.Start<IGroupMember>(() =>
					this.DoJoinGroup(request),
					this.config.RequestRetryCount);
		}

		IEnumerator DoJoinGroup(ModifyMembershipRequest request)
		{
			SocialGroupsService svc = this.Beast.GetImmediateService<SocialGroupsService>();

			IReturnRoutine<ModifyMembershipResponse> _req = svc.ModifyMembership(request);
			yield return new ExceptionRoutine(_req)
				.Catch<ServiceError>(e => this.TranslateAndThrow(e));

			yield return this.refreshHeartbeat.ForceHeartbeat();
			yield return new Return<IGroupMember>(this.MyMembership);
		}

		/// <summary>
		/// When groupRef is the player's own group, the forced refresh afterwards finds no
		/// membership and clears own group, membership and feed.
		/// </summary>
		public IRoutine LeaveGroup(SocialGroupRef groupRef)
		{
			ThrowIfBadState("LeaveGroup");

			ModifyMembershipRequest request = new ModifyMembershipRequest();
			request.Version = 3;
			request.Auth = this.Owner.Auth;
			request.AuthToken = this.Owner.AuthToken;
			request.GameRef = this.Owner.Ref;
			request.GroupRef = groupRef;
			request.Leave = new Leave();

			RetryWorker retry = new RetryWorker(this, "GroupManagement/LeaveGroup");

			return retry.Start(() =>
					this.DoLeaveGroup(request),
					this.config.RequestRetryCount);
		}

		IEnumerator DoLeaveGroup(ModifyMembershipRequest request)
		{
			SocialGroupsService svc = this.Beast.GetImmediateService<SocialGroupsService>();

			IReturnRoutine<ModifyMembershipResponse> _req = svc.ModifyMembership(request);
			yield return new ExceptionRoutine(_req)
				.Catch<ServiceError>(e => this.TranslateAndThrow(e));

			yield return this.refreshHeartbeat.ForceHeartbeat();
		}

		/// <summary>
		/// gameRef is the member being removed. The request's GameRef is the acting owner.
		/// </summary>
		public IRoutine KickMember(SocialGroupRef groupRef, GameRef gameRef)
		{
			ThrowIfBadState("KickMember");

			ModifyMembershipRequest request = new ModifyMembershipRequest();
			request.Version = 3;
			request.Auth = this.Owner.Auth;
			request.AuthToken = this.Owner.AuthToken;
			request.GameRef = this.Owner.Ref;
			request.GroupRef = groupRef;
			request.Kick = new KickMember(gameRef);

			if (this.myFeed != null)
				this.myFeed.NeedsUpdate = true;

			RetryWorker retry = new RetryWorker(this, "GroupManagement/KickMember");

			return retry.Start(() =>
					this.DoKickMember(request),
					this.config.RequestRetryCount);
		}

		IEnumerator DoKickMember(ModifyMembershipRequest request)
		{
			SocialGroupsService svc = this.Beast.GetImmediateService<SocialGroupsService>();

			IReturnRoutine<ModifyMembershipResponse> _req = svc.ModifyMembership(request);
			yield return new ExceptionRoutine(_req)
				.Catch<ServiceError>(e => this.TranslateAndThrow(e));

			yield return this.refreshHeartbeat.ForceHeartbeat();
		}

		/// <summary>
		/// Promote and Demote send the same request shape and differ only in which field carries
		/// the RoleChange.
		/// </summary>
		public IRoutine PromoteMember(SocialGroupRef groupRef, GameRef gameRef, GroupMemberRole role)
		{
			ThrowIfBadState("PromoteMember");

			ModifyMembershipRequest request = new ModifyMembershipRequest();
			request.Version = 3;
			request.Auth = this.Owner.Auth;
			request.AuthToken = this.Owner.AuthToken;
			request.GameRef = this.Owner.Ref;
			request.GroupRef = groupRef;
			request.Promote = new RoleChange(gameRef, role);

			if (this.myFeed != null)
				this.myFeed.NeedsUpdate = true;

			RetryWorker retry = new RetryWorker(this, "GroupManagement/PromoteMember");

			return retry.Start(() =>
					this.DoPromoteMember(request),
					this.config.RequestRetryCount);
		}

		IEnumerator DoPromoteMember(ModifyMembershipRequest request)
		{
			SocialGroupsService svc = this.Beast.GetImmediateService<SocialGroupsService>();

			IReturnRoutine<ModifyMembershipResponse> _req = svc.ModifyMembership(request);
			yield return new ExceptionRoutine(_req)
				.Catch<ServiceError>(e => this.TranslateAndThrow(e));

			yield return this.refreshHeartbeat.ForceHeartbeat();
		}

		public IRoutine DemoteMember(SocialGroupRef groupRef, GameRef gameRef, GroupMemberRole role)
		{
			ThrowIfBadState("DemoteMember");

			ModifyMembershipRequest request = new ModifyMembershipRequest();
			request.Version = 3;
			request.Auth = this.Owner.Auth;
			request.AuthToken = this.Owner.AuthToken;
			request.GameRef = this.Owner.Ref;
			request.GroupRef = groupRef;
			request.Demote = new RoleChange(gameRef, role);

			if (this.myFeed != null)
				this.myFeed.NeedsUpdate = true;

			RetryWorker retry = new RetryWorker(this, "GroupManagement/DemoteMember");

			return retry.Start(() =>
					this.DoDemoteMember(request),
					this.config.RequestRetryCount);
		}

		IEnumerator DoDemoteMember(ModifyMembershipRequest request)
		{
			SocialGroupsService svc = this.Beast.GetImmediateService<SocialGroupsService>();

			IReturnRoutine<ModifyMembershipResponse> _req = svc.ModifyMembership(request);
			yield return new ExceptionRoutine(_req)
				.Catch<ServiceError>(e => this.TranslateAndThrow(e));

			yield return this.refreshHeartbeat.ForceHeartbeat();
		}

		/// <summary>
		/// Asks to join a group. No heartbeat is forced afterwards.
		/// </summary>
		public IRoutine RequestMembership(SocialGroupRef groupRef)
		{
			ThrowIfBadState("RequestMembership");

			MembershipRequestActionRequest request = new MembershipRequestActionRequest();
			request.Version = 3;
			request.Auth = this.Owner.Auth;
			request.AuthToken = this.Owner.AuthToken;
			request.GameRef = this.Owner.Ref;
			request.GroupRef = groupRef;
			request.Request = new MembershipRequest();

			RetryWorker retry = new RetryWorker(this, "GroupManagement/RequestMembership");

			return retry.Start(() =>
					this.DoRequestMembership(request),
					this.config.RequestRetryCount);
		}

		IEnumerator DoRequestMembership(MembershipRequestActionRequest request)
		{
			SocialGroupsService svc = this.Beast.GetImmediateService<SocialGroupsService>();

			IReturnRoutine<MembershipRequestActionResponse> _req = svc.MembershipRequestAction(request);
			yield return new ExceptionRoutine(_req)
				.Catch<ServiceError>(e => this.TranslateAndThrow(e));
		}

		/// <summary>
		/// requestor is the player who asked to join, and acceptRequest chooses between accepting
		/// and rejecting the request.
		/// </summary>
		public IRoutine RespondToMembershipRequest(SocialGroupRef groupRef, GameRef requestor, bool acceptRequest)
		{
			ThrowIfBadState("RespondToMembershipRequest");

			MembershipRequestActionRequest request = new MembershipRequestActionRequest();
			request.Version = 3;
			request.Auth = this.Owner.Auth;
			request.AuthToken = this.Owner.AuthToken;
			request.GameRef = this.Owner.Ref;
			request.GroupRef = groupRef;
			request.Response = new MembershipResponse(requestor, acceptRequest);

			RetryWorker retry = new RetryWorker(this, "GroupManagement/RespondToMembershipRequest");

			return retry.Start<IGroup>(() =>
					this.DoRespondToMembershipRequest(request),
					this.config.RequestRetryCount);
		}

		IEnumerator DoRespondToMembershipRequest(MembershipRequestActionRequest request)
		{
			SocialGroupsService svc = this.Beast.GetImmediateService<SocialGroupsService>();

			IReturnRoutine<MembershipRequestActionResponse> _req = svc.MembershipRequestAction(request);
			yield return new ExceptionRoutine(_req)
				.Catch<ServiceError>(e => this.TranslateAndThrow(e));

			yield return this.refreshHeartbeat.ForceHeartbeat();
		}

		/// <summary>
		/// Invites gameRef to the group. The acting owner goes in the request's GameRef.
		/// </summary>
		public IRoutine InviteToJoin(SocialGroupRef groupRef, GameRef gameRef)
		{
			ThrowIfBadState("InviteToJoin");

			MembershipInviteActionRequest request = new MembershipInviteActionRequest();
			request.Version = 3;
			request.Auth = this.Owner.Auth;
			request.AuthToken = this.Owner.AuthToken;
			request.GameRef = this.Owner.Ref;
			request.GroupRef = groupRef;
			request.Invite = new MembershipInvite(gameRef);

			RetryWorker retry = new RetryWorker(this, "GroupManagement/InviteToJoin");

			return retry.Start(() =>
					this.DoInviteToJoin(request),
					this.config.RequestRetryCount);
		}

		IEnumerator DoInviteToJoin(MembershipInviteActionRequest request)
		{
			SocialGroupsService svc = this.Beast.GetImmediateService<SocialGroupsService>();

			IReturnRoutine<MembershipInviteActionResponse> _req = svc.MembershipInviteAction(request);
			yield return new ExceptionRoutine(_req)
				.Catch<ServiceError>(e => this.TranslateAndThrow(e));

			yield return this.refreshHeartbeat.ForceHeartbeat();
		}

		/// <summary>
		/// Answers an invitation sent to the owner. The forced refresh picks up any membership that
		/// results.
		/// </summary>
		public IRoutine RespondToMembershipInvite(SocialGroupRef groupRef, bool acceptInvitation)
		{
			ThrowIfBadState("RespondToMembershipInvite");

			MembershipInviteActionRequest request = new MembershipInviteActionRequest();
			request.Version = 3;
			request.Auth = this.Owner.Auth;
			request.AuthToken = this.Owner.AuthToken;
			request.GameRef = this.Owner.Ref;
			request.GroupRef = groupRef;
			request.Response = new MembershipInviteResponse(acceptInvitation);

			RetryWorker retry = new RetryWorker(this, "GroupManagement/RespondToMembershipInvite");

			return retry.Start(() =>
					this.DoRespondToMembershipInvite(request),
					this.config.RequestRetryCount);
		}

		IEnumerator DoRespondToMembershipInvite(MembershipInviteActionRequest request)
		{
			SocialGroupsService svc = this.Beast.GetImmediateService<SocialGroupsService>();

			IReturnRoutine<MembershipInviteActionResponse> _req = svc.MembershipInviteAction(request);
			yield return new ExceptionRoutine(_req)
				.Catch<ServiceError>(e => this.TranslateAndThrow(e));

			yield return this.refreshHeartbeat.ForceHeartbeat();
		}

		/// <summary>
		/// With discardEmpty set, groups whose Members list is present but empty are skipped; a
		/// null Members list is kept. Each kept Group becomes a new GroupImpl.
		/// </summary>
		public List<IGroup> ConvertGroups(List<Group> groups, bool discardEmpty)
		{
			List<IGroup> convertedGroups = new List<IGroup>();
			foreach (Group g in groups) {
				if (discardEmpty && g.Members != null && g.Members.Count == 0)
					continue;

				convertedGroups.Add(new GroupImpl(this, g));
			}
			return convertedGroups;
		}

		/// <summary>
		/// group must be a GroupImpl, because the as-cast yields null for any other IGroup.
		/// </summary>
		public IRoutine GetPresences(IGroup group)
		{
			var impl = group as GroupImpl;
			return new MethodRoutine(this.DoGetPresences(impl.Members));
		}

		/// <summary>
		/// Flattens the members of all groups into one list, so a single presence request covers
		/// them. Members are not deduplicated.
		/// </summary>
		public IRoutine GetPresences(List<IGroup> groups)
		{
			List<IGroupMember> members = new List<IGroupMember>();
			foreach (IGroup g in groups) {
				foreach (IGroupMember m in g.Members) {
					members.Add(m);
				}
			}
			return new MethodRoutine(this.DoGetPresences(members));
		}

		/// <summary>
		/// Fetches presences for all member refs in one call and indexes them by GameRef.Key; a
		/// later duplicate key overwrites an earlier one. It then attaches one presence to each
		/// member. Each member must be a GroupMemberImpl whose key is in the results, because the
		/// dictionary indexer throws KeyNotFoundException for a missing key.
		/// </summary>
		IEnumerator DoGetPresences(List<IGroupMember> members)
		{
			List<GameRef> refs = new List<GameRef>();
			foreach (IGroupMember member in members)
				refs.Add(member.GameRef);

			IReturnRoutine<List<IGamePresence>> _p = this.gamePresences.GetPresences(refs);
			yield return _p;

			List<IGamePresence> results = _p.Return.Value;
			var presenceMap = new Dictionary<string, IGamePresence>();
			foreach (IGamePresence p in results)
				presenceMap[p.GameRef.Key] = p;

			foreach (IGroupMember member in members) {
				var m = member as GroupMemberImpl;
				m.SetGamePresence(presenceMap[member.GameRef.Key]);
			}
		}

		/// <summary>
		/// Always throws. A service-specific code listed here becomes its matching typed exception.
		/// Any other error code, or a service-specific code not listed, rethrows the original
		/// ServiceError.
		/// </summary>
		void TranslateAndThrow(ServiceError e)
		{
			if (e.Code == ServiceErrorCode.ServiceSpecificError) {
				SocialGroupErrorCode? errCode = (SocialGroupErrorCode?)e.ServiceSpecificErrorCode;
				switch (errCode.Value) {
					case SocialGroupErrorCode.AlreadyInGroup: throw new AlreadyInGroupException();
					case SocialGroupErrorCode.NotInGroup: throw new NotInGroupException();
					case SocialGroupErrorCode.GroupMembershipClosed: throw new GroupMembershipClosedException();
					case SocialGroupErrorCode.GroupFull: throw new GroupFullException();
					case SocialGroupErrorCode.NotAuthorized: throw new NotAuthorizedException();
					case SocialGroupErrorCode.RequestMembershipFailedInvalidGroupAccess: throw new RequestMembershipFailedInvalidGroupAccessException();
					case SocialGroupErrorCode.InvalidPendingMembershipRequest: throw new InvalidPendingMembershipRequestException();
					case SocialGroupErrorCode.InvalidPendingMembershipInvite: throw new InvalidPendingMembershipInviteException();
					case SocialGroupErrorCode.LeaderCannotLeaveGroup: throw new LeaderCannotLeaveGroupException();
				}
			}
			throw e;
		}

		/// <summary>
		/// Copies only the fields that have a value. Unset ones keep the defaults of the new
		/// request options object.
		/// </summary>
		Dalrovik.Beast.SocialGroups.GroupReadOptions ConvertReadOptions(GroupReadOptions options)
		{
			Dalrovik.Beast.SocialGroups.GroupReadOptions result = new Dalrovik.Beast.SocialGroups.GroupReadOptions();
			if (options.IncludeInfo.HasValue)
				result.IncludeInfo = options.IncludeInfo.Value;
			if (options.IncludeMembers.HasValue)
				result.IncludeMembers = options.IncludeMembers.Value;
			if (options.IncludePendingInvites.HasValue)
				result.IncludePendingInvites = options.IncludePendingInvites.Value;
			if (options.IncludePendingRequests.HasValue)
				result.IncludePendingRequests = options.IncludePendingRequests.Value;
			return result;
		}

		/// <summary>
		/// The heartbeat is stopped before the feed is disposed, so no refresh round can reach a
		/// feed that has already been disposed. The cache is written (base.Dispose) while the feed
		/// is still there, so its events are kept.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this._disposed)
				return;

			if (this.refreshHeartbeat != null) {
				this.refreshHeartbeat.Stop();
				this.refreshHeartbeat = null;
			}

			base.Dispose (disposing);

			if (this.myFeed != null) {
				this.myFeed.Dispose();
				this.myFeed = null;
			}
		}

		/// <summary>
		/// True if this object changed or the feed reports changes. Setting it changes only this
		/// object's own flag, not the feed's.
		/// </summary>
		public bool Dirty {
			get { return
				this.dirty
				|| (this.myFeed != null && this.myFeed.Dirty);
			}
			set { this.dirty = value; }
		}

		/// <summary>
		/// JSON shape of the persisted state. Newtonsoft uses these public field names as keys, so
		/// renaming one stops older caches from filling it.
		/// </summary>
		public class GroupManagementCache {
			public Group myGroup;
			public Member myMembership;
			public List<Event> myFeedEvents;
		}

		/// <summary>
		/// Serializes own group, membership and feed events as JSON and wraps the bytes in one
		/// CacheWrapper. It saves that wrapper through ObjectCache in the Beast's preferred
		/// encoding, stamped with the owner's CacheVersion. Absent parts are written as null and
		/// skipped by Read.
		/// </summary>
		public void Write()
		{
			// Without a persistence strategy nothing is cached, and Read returns early as well.
			if (this.persistence == null)
				return;

			GroupManagementCache cache = new GroupManagementCache();
			if (this.myGroup != null)
				cache.myGroup = this.myGroup.Group;
			if (this.myMembership != null)
				cache.myMembership = this.myMembership.Member;
			if (this.myFeed != null)
				cache.myFeedEvents = this.myFeed.BaseEvents;

			MemoryStream ms = new MemoryStream();
			// Disposing the writer flushes the JSON into ms before its buffer is taken below.
			using (StreamWriter sw = new StreamWriter(ms)) {
				var jser = new JsonSerializer();
				jser.Serialize(sw, cache);
			}
			CacheWrapper wrap = new CacheWrapper();
			wrap.Blob = ms.GetBuffer();

			// A null writer skips saving without raising an error.
			var stream = this.persistence.CreateWriter();
			if (stream == null)
				return;

			using (stream) {
				ObjectCache.Save(this.Beast.PreferredEncodingFormat,
						new List<CacheWrapper> { wrap },
						new TStreamTransport(null, stream.BaseStream),
						this.Owner.CacheVersion);
			}
		}

		/// <summary>
		/// Loads what Write saved and rebuilds myGroup and myMembership from it. Feed events are
		/// parked in myFeedEvents because the feed itself is only created in DoInitialize, which
		/// calls Read before any network work.
		/// </summary>
		public void Read()
		{
			if (this.persistence == null)
				return;

			var stream = this.persistence.CreateReader();
			if (stream == null)
				return;

			// A read-only transport: the input stream is set and the output is null.
			TStreamTransport transport = new TStreamTransport(stream.BaseStream, null);
			List<CacheWrapper> all = null;
			// A load failure is logged and the stored cache is deleted, so later starts do not hit
			// it again. Reading then stops, leaving in-memory state untouched.
			try {
				all = ObjectCache.Load<CacheWrapper>(transport,
						this.Owner.CacheVersion);
			}
			catch (Exception e) {
				this.Beast.Environment.Logger.NonCriticalException(e,
						"GroupManagement/Read",
						"exception trying to read the cache");

				stream.Dispose();
				this.persistence.Delete();
				return;
			}
			stream.Dispose();

			// Nothing was saved yet, so the starting state is kept.
			if (all == null || all.Count == 0)
				return;

			// Write saves exactly one wrapper, so only the first one is read.
			var blob = all[0].Blob;

			GroupManagementCache cache = new GroupManagementCache();
			using (JsonReader jread = new JsonTextReader(new StreamReader(new MemoryStream(blob)))) {
				var jser = new JsonSerializer();
				// Populate fills the existing cache object. Keys absent from the JSON leave their
				// fields null, and the checks below skip them.
				jser.Populate(jread, cache);
			}

			if (cache.myGroup != null)
				this.myGroup = new GroupImpl(this, cache.myGroup);

			if (cache.myMembership != null)
				this.myMembership = new GroupMemberImpl(this, cache.myMembership);

			if (cache.myFeedEvents != null)
				this.myFeedEvents = cache.myFeedEvents;
		}
	}

}
