/*
 * Keeps a game's inbox as a local list of messages, newest first, and keeps it in step with the
 * inbox service. It also wraps a game's presence record and defines a Thrift struct with no
 * fields. GameInbox loads a persisted cache and refreshes from the server on one heartbeat. A
 * second heartbeat sends queued deletes and state changes back to the server. The private
 * `messages` list and the public `Messages` projection are rebuilt together whenever messages are
 * added, filtered, trimmed or deleted. Initialize has to finish first: every other public inbox
 * method throws until it has started.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;

using UnityEngine;

using Dalrovik;
using Dalrovik.Beast.Accounts;
using Dalrovik.Beast.Config;
using Dalrovik.Beast.Presence;
using Dalrovik.Beast.Core;
using Dalrovik.Beast.Messaging;
using Dalrovik.Beast.Inbox;
using Dalrovik.Platform.Coroutines;
using PTree = Dalrovik.Guts.PTree;

namespace Dalrovik.Beast.Internal {
public class GameInboxMessage : MessageAdapter, IGameInboxMessage {
	public GameInboxMessage() {}

	#region IEquatable implementation
	public bool Equals (IGameInboxMessage other) {
		// The other message is cast to MessageAdapter before the base object comparison runs, so
		// an IGameInboxMessage from any other class is passed as null.
		return base.Equals((object)(other as MessageAdapter));
	}
	#endregion
	
	Games.GameRef IGameInboxMessage.SenderAsGameRef () {
		return this.SenderAsGameRef();
	}
	
	MessageId IGameInboxMessage.Id { get { return this.Id; } }
	ServiceObjectRef IGameInboxMessage.Sender { get { return this.Sender; } }
	MessageState IGameInboxMessage.State { get { return this.State; } set { this.State = value; } }
	string IGameInboxMessage.Type { get { return this.Type; } }
	string IGameInboxMessage.Message { get { return this.Message; } }
	string IGameInboxMessage.CleanMessage { get { return this.CleanMessage; } }
	PTree.PTree IGameInboxMessage.Contents { get { return this.Contents; } }
	DateTime IGameInboxMessage.Sent { get { return this.Sent; } }
	DateTime? IGameInboxMessage.Expiration { get { return this.Expiration; } }
}
}

namespace Dalrovik.Beast.Internal {
public class GameInbox : BeastContainer, IGameInbox, IServiceCache {
	#region Public Events
	public event System.Action Update;
	#endregion
	
	#region Public Types
	/// <summary>
	/// Both intervals are in seconds. MaxHistory caps the in-memory list and the number of messages
	/// fetched per refresh, MaxSavedCacheEntries caps what Write saves, and QueryLimit is the page
	/// size of each query.
	/// </summary>
	public struct Config { public int MaxSavedCacheEntries;
		public int RefreshIntervalSeconds;
		public int RequestRetryCount;
		public int QueryLimit;
		public int MaxHistory;
		public int FocusedUpdateIntervalSeconds; }
	#endregion
	
	#region Public Static
	public static Config DefaultConfig () { return new Config {
		RefreshIntervalSeconds = 60,
		FocusedUpdateIntervalSeconds = 5,
		MaxSavedCacheEntries = 100,
		RequestRetryCount = 2,
		QueryLimit = 100,
		MaxHistory = 100
	};
	}
	#endregion
	
	#region Public
	/// <summary>
	/// The config may be null here; DoInitialize then fetches it. Auth and token are copied from
	/// the owner once, at construction. Both heartbeats are created but not started until
	/// initialization runs.
	/// </summary>
	public GameInbox (Beast beast, IGameInternal owner, Config? config=null, IPersistenceStrategy persistence=null) {
		this.persistence = persistence;
		this.owner = owner;
		this.auth = new Authentication();
		this.auth.Auth = owner.Auth;
		this.auth.AuthToken = owner.AuthToken;
		this.config = config;
		Beast = beast;

		sendUpdatesHeartbeat = new HeartbeatWorker(this, DoSendUpdatesWork, "GameInbox/SendUpdates");
		refreshHeartbeat = new HeartbeatWorker(this, DoRefreshWork, "GameInbox/Refresh");
		
		Messages = new List<IGameInboxMessage>();
		
		AddCache(this);
	}
	
	/// <summary>
	/// Focusing forces an immediate refresh through the Beast. Unfocusing returns a routine whose
	/// predicate is already true. In both cases the new flag changes what GetRefreshTime reports
	/// for later intervals: with the defaults, 5 seconds when focused and 60 otherwise.
	/// </summary>
	public IRoutine SetFocused (bool focused) {
		this.focused = focused;
		
		if (focused) {
			return this.ServiceViaBeast(refreshHeartbeat.ForceHeartbeat());
		} else {
			return new Dalrovik.Platform.Coroutines.PredicateRoutine(() => true);
		}
	}
	
	/// <summary>
	/// This is the interval callback of the refresh heartbeat. It reads config.Value, so config
	/// must already be set; DoInitialize ensures this before it starts the heartbeat.
	/// </summary>
	private double GetRefreshTime () {
		if (focused == true) {
			return config.Value.FocusedUpdateIntervalSeconds;
		}

		return config.Value.RefreshIntervalSeconds;
	}
	
	protected virtual void OnUpdate () {
		if (Update != null) { 
			Update();
		}
	}
	
	public List<IGameInboxMessage> Messages { get; private set; }
	
	/// <summary> Performs asynchronous initialization by reading the cache
	/// and refreshing the state with the server. The assumption is that to use
	/// the object properly, the user will have to wait for initialization
	/// to complete. </summary>
	public IReturnRoutine<IGameInbox> Initialize () {
		// The flag is only set when the DoInitialize enumerator starts running, not by this call
		// itself.
		if (initialized) {
			throw new System.InvalidOperationException("cannot call Initialize more than once");
		}

		return new MethodRoutine<IGameInbox>(DoInitialize());
	}

	/// <summary>
	/// Assigning the same instance does nothing. A new non-null delegate filters the current
	/// messages at once. Messages it drops are removed from the list, so setting the delegate back
	/// to null does not restore them.
	/// </summary>
	public IGameInboxDelegate Delegate {
		get {
			return inboxDelegate;
		}
		set {
			if (inboxDelegate == value) {
				return;
			}
			
			inboxDelegate = value;
			if (inboxDelegate != null) {
				FilterMessages();
			}
		}
	}
	#endregion
	
	#region IEnumerator
	/// <summary>
	/// Order matters here. First the config is obtained (under the "inbox" key, with DefaultConfig
	/// as fallback), then the cache is read, then the first refresh runs. Only after that do the
	/// heartbeats start. A BeastException from the first refresh is logged and swallowed, and only
	/// changes StartWaitsInitially on the refresh heartbeat. The send heartbeat is paced by
	/// Beast.WaitForPreSend instead of a time interval.
	/// </summary>
	private IEnumerator DoInitialize () {
		initialized = true;
		
		// get config for configuration if it doesnt exist
		if (config == null) { 
			var configRoutine = Beast.ConfigAdapter.GetConfig<GameInbox.Config>("inbox", string.Empty, GameInbox.DefaultConfig());
			yield return configRoutine;
			config = configRoutine.Return.Value;
		}
		
		this.ReadCache();
		
		bool firstRefreshFailed = false;
		yield return new Dalrovik.Platform.Coroutines.ExceptionRoutine(DoRefreshWork())
			.Catch<BeastException>((e) => {
				Beast.Environment.Logger.NonCriticalException(e, 
					"Beast/GameInboxImpl/Initialize", 
					"Failed to refresh contents during init, continuing");
				
				firstRefreshFailed = true;
			});
				
		refreshHeartbeat.StartWaitsInitially = !firstRefreshFailed;
		refreshHeartbeat.Start(GetRefreshTime);
		
		sendUpdatesHeartbeat.Start(
			() => Beast.WaitForPreSend()
		);
				
		yield return new Dalrovik.Platform.Coroutines.Return<IGameInbox>(this);
	}

	private void ThrowIfBadState (string methodName) {
		if (!initialized) {
			throw new System.InvalidOperationException(string.Format("cannot call {0} while uninitialized", methodName));
		}
		if (_disposed) {
			throw new System.InvalidOperationException(string.Format("cannot call {0} when disposed", methodName));
		}
	}

	public IRoutine ForceRefresh () {
		ThrowIfBadState("ForceRefresh");

		return refreshHeartbeat.ForceHeartbeat();
	}
	
	public IRoutine SendMessage (string type, PTree.PTree contents, Games.GameRef recipient, TimeSpan? timeToLive) {
		return SendMessage(null, type, contents, new Games.GameRef[]{recipient}, timeToLive);
	}
        
    public IRoutine SendMessage (string type, PTree.PTree contents, IList<Games.GameRef> recipients, TimeSpan? timeToLive) {
    	return SendMessage(null, type, contents, recipients, timeToLive);
    }

	public IRoutine SendMessage (string message, string type, PTree.PTree contents, Games.GameRef recipient, TimeSpan? timeToLive) {
		return SendMessage(message, type, contents, new Games.GameRef[]{recipient}, timeToLive);
	}

        
	/// <summary>
	/// All public overloads end here; only this one can set the optional text. Contents are sent as
	/// JSON only when given. The time to live is cast to whole seconds, so 90.7 seconds becomes 90.
	/// The request is run through a RetryWorker with RequestRetryCount, which defaults to 2.
	/// </summary>
	private IRoutine SendMessage (string message, string type, PTree.PTree contents, IList<Games.GameRef> recipients, TimeSpan? timeToLive) {
		ThrowIfBadState("SendMessage");

		var req = new Inbox.SendMessageRequest {
			Version = 3,
			Auth = auth,
			Sender = owner.Ref,
			Recipients = new System.Collections.Generic.List<Dalrovik.Beast.Games.GameRef>(),
			Type = type
		};
		foreach (var item in recipients) {
			req.Recipients.Add(item);
		}
		if (contents != null) {
			req.Contents = JsonHelpers.Serialize(contents, false);     
		}
		if (timeToLive.HasValue) {
			req.TimeToLive = (int?)timeToLive.Value.TotalSeconds;
		}
            
		if(!string.IsNullOrEmpty(message)) {
			req.Message = message;
		}
		
		var worker = new RetryWorker(this, "GameInbox/SendMessage");
		return worker.Start(() => DoSendMessage(req), config.Value.RequestRetryCount);
	}
	
	private IEnumerator DoSendMessage (Inbox.SendMessageRequest request) {
		yield return Beast.GetImmediateService<InboxService>().SendMessage(request);
	}
	
	/// <summary>
	/// Removal is local and immediate, and Update is raised. The server delete is queued in
	/// toDelete for DoSendUpdatesWork. A message already flagged deleted is skipped, so passing it
	/// twice queues it only once.
	/// </summary>
	public void DeleteMessages (params IGameInboxMessage[] messagesIn) {
		ThrowIfBadState("DeleteMessages");
		
		foreach (var message in messagesIn) {
			var m = (message as GameInboxMessage);
			if (m.deleted) { 
				continue;
			}
			m.deleted = true;
			toDelete.Add(m.message);
		}
		
		messages = messages.Where(m => !m.deleted).ToList();
		Messages = messages.Select(m => (IGameInboxMessage)m).ToList();
		
		OnUpdate();
	}
	
	/// <summary>
	/// Only the local state changes here. DoSendUpdatesWork later sends every message whose
	/// StateDirty flag is set.
	/// </summary>
	public void UpdateMessageStates (MessageState state, params IGameInboxMessage[] messagesIn) {
		ThrowIfBadState("UpdateMessageStates");

		foreach (var message in messagesIn) {
			message.State = state;
		}

		OnUpdate();
	}
	#endregion
	
	#region Persistence
	/// <summary>
	/// Setting this to true deletes the persisted copy, when a persistence strategy exists, so the
	/// disk never holds an out-of-date cache.
	/// </summary>
	public bool Dirty {
		get {
			return cacheDirty;
		}
		set { 
			cacheDirty = value;
			
			if (cacheDirty && persistence != null) { 
				persistence.Delete();
			}
		}
	}

	/// <summary>
	/// Nothing is written when the list is empty, when there is no persistence, or when no writer
	/// is returned. Because the list is newest first, trimming keeps the newest entries. For
	/// example, with 150 messages and a cap of 100, RemoveRange(100, 50) drops the 50 oldest.
	/// </summary>
	public void Write () {
		if (messages.Count == 0 || persistence == null) {
			return;
		}
		StreamWriter w = persistence.CreateWriter();
		if (w == null) { 
			return;
		}
		
		var msgs = new List<GameInboxMessage>(messages);
		if (msgs.Count >= this.config.Value.MaxSavedCacheEntries) {
			msgs.RemoveRange(this.config.Value.MaxSavedCacheEntries, msgs.Count - this.config.Value.MaxSavedCacheEntries);
		}
		
		using (w) {
			ObjectCache.Save(Beast.PreferredEncodingFormat, msgs, new Thrift.Transport.TStreamTransport(null, w.BaseStream), owner.CacheVersion);
		}
	}

	/// <summary>
	/// If loading throws, the error is logged, the persisted copy is deleted, and `messages` keeps
	/// its prior contents. After a successful load, the list is trimmed to MaxHistory and passed
	/// through the delegate filter before `Messages` is rebuilt.
	/// </summary>
	public void ReadCache () {
		if (persistence == null) {
			return;
		}
		StreamReader reader = persistence.CreateReader();
		if (reader == null) { 
			return;
		} 
			
		using (reader) {
			try {
				messages = ObjectCache.Load<GameInboxMessage>(new Thrift.Transport.TStreamTransport(reader.BaseStream, null), owner.CacheVersion);
			} catch (Exception e) {
				this.Beast.Environment.Logger.NonCriticalException(e, "IGameInbox/ReadCache", "exception trying to read the cache");
				persistence.Delete();
				return;
			}
		}
		
		this.Messages.Clear();
		if (messages.Count == 0) {
			return;
		}
		
		if (messages.Count >= this.config.Value.MaxHistory) {
			messages.RemoveRange(this.config.Value.MaxHistory, messages.Count - this.config.Value.MaxHistory);
		}

		FilterMessages();
		
		Messages = messages.Select(m => (IGameInboxMessage)m).ToList();
		
		((Dalrovik.Guts.Logging.ILogger)this.Beast.Environment.Logger).Debug("GameInbox loaded {0} cached messages", messages.Count);
	}
	#endregion
	
	#region Coroutines
	/// <summary>
	/// Pages run backwards from the newest page. Since is the newest known id, and before becomes
	/// the oldest id of the previous page, which is last because each page is sorted newest first
	/// by Sent. Paging stops on an empty page or a short page, or once MaxHistory messages are
	/// collected. For example, with QueryLimit 100 and MaxHistory 100, one full page of 100 ends
	/// the loop. Update is raised only if something new arrived.
	/// </summary>
	private IEnumerator DoRefreshWork () {
		var inboxService = this.Beast.GetImmediateService<InboxService>();
		
		var newMessages = new List<Message>();
		MessageId before = null;
		MessageId since = null;
		if (messages.Count > 0) {
			since = messages[0].message.Id;
		}
		while (newMessages.Count < this.config.Value.MaxHistory) {
			var queryRequest = new Inbox.QueryMessagesRequest() {
				Version = 3,
				Auth = auth,
				Recipient = owner.Ref,
				Limit = this.config.Value.QueryLimit,
				Before = before,
				Since = since
			};
			var queryResponse = inboxService.QueryMessages(queryRequest);
			yield return queryResponse;
			
			var queryMessages = queryResponse.Return.Value.Messages;
			if (queryMessages == null || queryMessages.Count == 0) {
				break;
			}
			queryMessages.Sort((m1, m2) => m1.Sent.CompareTo(m2.Sent)*-1);
			newMessages.AddRange(queryMessages);
			
			if (queryMessages.Count < this.config.Value.QueryLimit) {
				break;
			}
			before = queryMessages[queryMessages.Count - 1].Id;
		}
		
		PopulateMessages(newMessages);
		
		if (newMessages.Count > 0) {
			OnUpdate();
		}
	}
	
	/// <summary>
	/// A true result from FilterMessage drops the message. `Messages` is rebuilt only when at least
	/// one message was removed.
	/// </summary>
	private void FilterMessages () {
		if (inboxDelegate == null) {
			return;
		}
	
		var filteredMessages = new List<GameInboxMessage>();
		foreach (var m in messages) {
			if (!inboxDelegate.FilterMessage(m)) {
				filteredMessages.Add(m);
			}
		}
		
		if (filteredMessages.Count != messages.Count) {
			messages = filteredMessages;
			Messages = messages.Select(m => (IGameInboxMessage)m).ToList();
		}
	}
	
	/// <summary>
	/// Dirty is set even when the list is empty, which deletes the persisted copy. New messages are
	/// appended, filtered, sorted newest first by Sent, and cut to MaxHistory. For example, 80 held
	/// plus 40 new with MaxHistory 100 leaves the newest 100.
	/// </summary>
	private void PopulateMessages (List<Message> newMessages) {
		if (newMessages == null) {
			return;
		}
		
		Dirty = true;
		
		foreach (var message in newMessages) {
			var gameMessage = new GameInboxMessage();
			gameMessage.SetFrom(message);
			messages.Add(gameMessage);
			Messages.Add(gameMessage);
		}
		
		FilterMessages();

		messages.Sort((m1, m2) => m1.Sent.CompareTo(m2.Sent)*-1);
		
		if (messages.Count > this.config.Value.MaxHistory) {
			messages.RemoveRange(this.config.Value.MaxHistory, messages.Count - this.config.Value.MaxHistory);
		}

		Messages = messages.Select(m => (IGameInboxMessage)m).ToList();
	}
	
	/// <summary>
	/// The deletes are snapshotted before the requests go out, so deletes queued while the requests
	/// are in flight stay queued for the next beat. The delete and state requests run together in a
	/// SplitRoutine. Afterwards only the snapshot is removed from toDelete, and only the messages
	/// that were sent have their dirty state reset. With nothing pending, the routine ends at once.
	/// </summary>
	private IEnumerator DoSendUpdatesWork () {
		var requests = new List<object>();
		var sentDeletes = new List<Message>(toDelete);
		
		var room = this.Beast.GetService<InboxService>();
		
		if (toDelete.Count > 0) {
			var delRequest = new DeleteMessagesRequest() {
				Version = 3,
				Auth = auth,
				Recipient = owner.Ref,
				MessageIds = new List<MessageId>()
			};
			foreach (var message in toDelete) {
				delRequest.MessageIds.Add(message.Id);
			}
			
			requests.Add(room.DeleteMessages(delRequest));
		}
		
		Inbox.UpdateMessageStateRequest updateRequest = null;
		var dirtyMessages = new List<GameInboxMessage>();
		foreach (var message in messages) {
			if (message.StateDirty) {
				if (updateRequest == null) {
					updateRequest = new Inbox.UpdateMessageStateRequest() {
						Version = 3,
						Auth = auth,
						Recipient = owner.Ref,
						Changes = new List<MessageStateChange>()
					};
				}
				updateRequest.Changes.Add(new MessageStateChange(message.Id, message.State));
				dirtyMessages.Add(message);
			}
		}
		
		if (updateRequest != null) {
			requests.Add(room.UpdateMessageState(updateRequest));
		}
		
		if (requests.Count == 0) {
			yield break;
		}
		
		yield return new Dalrovik.Platform.Coroutines.SplitRoutine(requests);
		
		Dirty = true;
		
		// been saved so commit
		toDelete.RemoveAll(m => sentDeletes.Contains(m));
		foreach (var message in dirtyMessages) {
			message.ResetDirtyState();
		}
	}
	#endregion
	
	#region Container
	/// <summary>
	/// Both heartbeats are stopped and released before base disposal. Each is checked for null, so
	/// a second pass cannot stop them again.
	/// </summary>
	protected override void Dispose(bool disposing) {
		if (_disposed) {
			return;
		}

		if (refreshHeartbeat != null) {
			refreshHeartbeat.Stop();
			refreshHeartbeat = null;
		}

		if (sendUpdatesHeartbeat != null) {
			sendUpdatesHeartbeat.Stop();
			sendUpdatesHeartbeat = null;
		}
		
		base.Dispose(disposing);
	}
	#endregion
	
	#region Private
	private Config? config = null;
	private IGameInternal owner;
	System.Collections.Generic.List<GameInboxMessage> messages = new List<GameInboxMessage>();
	IPersistenceStrategy persistence;
	
	private Authentication auth;
	
	private bool initialized = false;
	
	private bool cacheDirty = false;
	private HeartbeatWorker sendUpdatesHeartbeat;
	private HeartbeatWorker refreshHeartbeat;
	
	private List<Message> toDelete = new System.Collections.Generic.List<Dalrovik.Beast.Messaging.Message>();
		
	private bool focused = false;
	
	private IGameInboxDelegate inboxDelegate;
	#endregion
}
}

namespace Dalrovik.Beast.Games {
	public class GameModel : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
		/// <summary>
		/// No fields are known: Read skips every field up to Stop, Write sends an empty struct.
		/// </summary>
		public void Read(Thrift.Protocol.TProtocol iprot) {
			Thrift.Protocol.TField field;
			iprot.ReadStructBegin();
			while (true) {
				field = iprot.ReadFieldBegin();
				// The loop ends only at the Stop marker. Each other field is skipped by its wire
				// type, whatever its id.
				if (field.Type == Thrift.Protocol.TType.Stop) {
					break;
				}
				Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
		}

		public void Write(Thrift.Protocol.TProtocol oprot) {
			oprot.WriteStructBegin(new Thrift.Protocol.TStruct("GameModel"));
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
	}
namespace Dalrovik.Beast.Internal {
/// <summary>
/// Equality and the hash code both use the presence Ref.Key, so two wrappers of the same game
/// compare equal in sets and dictionaries.
/// </summary>
public class GamePresence : IGamePresence, IEquatable<GamePresence> {
	#region Public
	public Games.GameRef GameRef { get { return presence.Ref; } }
	public string DisplayName { get { return presence.DisplayName; } }
	public DateTime LastOnline { get { return _lastOnline; } }
	/// <summary>
	/// A state other than Online is never online. A missing TTL means online with no time limit.
	/// Otherwise the last modification must lie within the TTL: with a TTL of 300, modified 200
	/// seconds ago is online, and 301 seconds ago is not.
	/// </summary>
	public bool Online {
		get {
			if (presence.State != PresenceState.Online) {
				return false;
			}
			
			if (presence.OnlineTtlSeconds == null) {
				return true;
			}
			
			return DateTime.UtcNow.Subtract(LastOnline).TotalSeconds < (int)presence.OnlineTtlSeconds;
		}
	}

	public DateTime LastUpdated {
		get { return ThriftConversions.ConvertTimestamp(_cachedPresence.LastUpdated);  }
		set { _cachedPresence.LastUpdated = ThriftConversions.ConvertDateTime(value); }
	}	
	
	/// <summary>
	/// The JSON is parsed on first access and the result is kept. A null or empty string gives an
	/// empty tree. Assigning CachedPresence clears the kept tree.
	/// </summary>
	public PTree.PTree CachedState {
		get {
			if (_cachedState != null) { return _cachedState; }
			
			if (string.IsNullOrEmpty(presence.CachedState)) {
				_cachedState = new PTree.PTree();
				return _cachedState;
			}
			
			_cachedState = JsonHelpers.Deserialize<PTree.PTree>(presence.CachedState);
			return _cachedState;
		}
	}

	public List<AccountRef> Links { get { return _cachedPresence.Links; } }	
	/// <summary>
	/// A new ClientVersion is built on every read; the result is null when the presence has none.
	/// </summary>
	public ClientVersion ClientVersion {
		get {
			if (presence.ClientVersion != null) {
				return new ClientVersion(presence.ClientVersion);
			}
			
			return null;
		}
	}
	
	/// <summary>
	/// This must be assigned before most other members are read, since they go through `presence`.
	/// The setter also recomputes the last-online time and clears the parsed state.
	/// </summary>
	internal Games.CachedGamePresence CachedPresence {
		get { return _cachedPresence; }
		set {
			_cachedPresence = value;
			presence = _cachedPresence.Presence;
			_lastOnline = ThriftConversions.ConvertTimestamp(this.presence.LastModified);
			_cachedState = null;
		}
	}

	internal Timestamp LastModified {
		get { return presence.LastModified; }
	}
	
	/// <summary>
	/// List.Contains keeps the links free of duplicates under AccountRef equality.
	/// </summary>
	internal void AddLink (AccountRef _ref) {
		if (!_cachedPresence.Links.Contains(_ref)) {
			_cachedPresence.Links.Add(_ref);
		}
	}
	
	internal bool HasFriendLink { get { return Links.Count > 0; } }

	private Games.CachedGamePresence _cachedPresence;

	public bool Equals (GamePresence that) {
		if (that == null) { return false; }
		
		return this.presence.Ref.Key == that.presence.Ref.Key;
	}
	
	public override bool Equals (object obj) {
		return Equals(obj as GamePresence);
	}
	
	public override int GetHashCode () {
		return this.presence.Ref.Key.GetHashCode();
	}
	#endregion
	
	#region Private
	private Games.GamePresence presence;
	private DateTime _lastOnline;
	private PTree.PTree _cachedState = null;
	#endregion
}
}
