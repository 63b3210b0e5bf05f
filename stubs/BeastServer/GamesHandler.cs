// Stand-in server: the "games" service (see Server.cs). It keeps each game (its Game record: ref,
// display name, linked accounts, ...; its objects as last written; the actions it was sent with
// their sequence ids; its sessions and session events) and hands them back. An action's changes are
// stored into the object they name as the change says (set, remove, append, pop, ...); no game
// rules. It keeps the protocol's own: a call made in a session carries the session's token, refused
// once the session logged out, and ApplyActions names the sequence id the game is at. Other
// handlers read the store through server.Get<GamesHandler>().Find(ref). The presence calls are in
// GamesPresence.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Dalrovik.Beast.Accounts;
using Dalrovik.Beast.Core;
using Dalrovik.Beast.Games;
using Dalrovik.Guts.PTree;
using Newtonsoft.Json;

namespace BeastServer
{
    [Serves("games", typeof(GameService), typeof(GameServiceInternal), typeof(GamePresenceService), typeof(GamePresenceServiceInternal))]
    public partial class GamesHandler : IJoinsServer
    {
        /// <summary>
        /// One game as the server keeps it.
        /// </summary>
        public class StoredGame
        {
            /// <summary>What a reply carries, less the objects.</summary>
            public Game Game;
            public readonly Dictionary<string, PTree> Objects = new Dictionary<string, PTree>();
            /// <summary>The actions applied, each with the sequence id it was applied at.</summary>
            public readonly List<ActionHistoryEntry> Actions = new List<ActionHistoryEntry>();
            /// <summary>The sequence id the next action is applied at.</summary>
            public long ActionSequenceId;
            /// <summary>The auth tokens of the sessions not logged out.</summary>
            public readonly List<string> AuthTokens = new List<string>();
            public readonly List<GameSessionEvent> SessionEvents = new List<GameSessionEvent>();
            /// <summary>The device account of the last session started.</summary>
            public AccountRef LastDevice;
            /// <summary>The last presence the game sent, or null.</summary>
            public GamePresence Presence;
        }

        /// <summary>The games, in the order they were made.</summary>
        public readonly List<StoredGame> Games = new List<StoredGame>();

        private AccountsHandler accounts;

        public void Join(Server server)
        {
            accounts = server.Get<AccountsHandler>();
        }

        /// <summary>
        /// The game of the ref, or null.
        /// </summary>
        public StoredGame Find(GameRef gameRef)
        {
            return Games.FirstOrDefault(g => g.Game.Ref.Equals(gameRef));
        }

        /// <summary>
        /// Cache versions come from one rising count, so no two games, and no two states of one
        /// game, share one: a cache one game wrote never passes for another's.
        /// </summary>
        private int cacheVersions;

        #region GameService

        public GameSessionResponse NewGame(NewGameRequest request)
        {
            Timestamp now = Now();
            var game = new StoredGame();
            game.Game = new Game(new GameRef("game-" + (Games.Count + 1)), request.DisplayName ?? string.Empty,
                request.ClientVersion, now, now, Locale(request.Auth),
                request.Auth.Select(a => a.AccountRef).ToList(), new List<ServiceObjectRef>());
            game.Game.Birthday = request.Birthday;
            game.Game.CacheVersion = ++cacheVersions;
            Games.Add(game);
            return new GameSessionResponse(NewSession(game, request.Auth), Reply(game, request.IncludeObjects));
        }

        /// <summary>
        /// The device account the game is started on becomes linked to it; other accounts are
        /// linked through ChangeAccountAssociations.
        /// </summary>
        public GameSessionResponse StartGame(StartGameRequest request)
        {
            StoredGame game = Existing(request.Ref);
            foreach (AccountRefLoggedIn auth in request.Auth.Where(a => a.AccountRef.ServiceName == "d"))
            {
                if (!game.Game.LinkedAccounts.Contains(auth.AccountRef)) game.Game.LinkedAccounts.Add(auth.AccountRef);
            }
            game.Game.ClientVersion = request.ClientVersion;
            game.Game.LastPlayed = Now();
            return new GameSessionResponse(NewSession(game, request.Auth), Reply(game, request.IncludeObjects));
        }

        public Game GetGame(GetGameRequest request)
        {
            return Reply(Existing(request.GameRef), request.IncludeObjects);
        }

        public GamesResponse GetGames(GetGamesRequest request)
        {
            return new GamesResponse(request.GameRefs.Select(r =>
            {
                StoredGame game = Find(r);
                return new GameOrNil { Game = game == null ? null : Reply(game, request.IncludeObjects) };
            }).ToList());
        }

        public GamesResponse GetLinkedGames(GetLinkedGamesRequest request)
        {
            return new GamesResponse(Linked(request.AccountRefs).Select(g => new GameOrNil { Game = Reply(g, null) }).ToList());
        }

        /// <summary>
        /// The games linked to any of the refs, and the accounts linked to those games.
        /// </summary>
        public GetLinkedGamesWithAccountsResponse GetLinkedGamesWithAccounts(GetLinkedGamesRequest request)
        {
            List<StoredGame> games = Linked(request.AccountRefs);
            List<Account> linked = games.SelectMany(g => g.Game.LinkedAccounts).Distinct()
                .Where(accounts.Accounts.ContainsKey).Select(r => accounts.Accounts[r]).ToList();
            return new GetLinkedGamesWithAccountsResponse(games.Select(g => Reply(g, null)).ToList(), linked);
        }

        /// <summary>
        /// A LoggedOut event ends the session: its token is refused from then on.
        /// </summary>
        public void GameSessionEvent(GameSessionEventRequest request)
        {
            StoredGame game = Session(request.Ref, request.AuthToken);
            game.SessionEvents.Add(request.SessionEvent);
            if (request.SessionEvent == Dalrovik.Beast.Games.GameSessionEvent.LoggedOut) game.AuthTokens.Remove(request.AuthToken);
        }

        public void ChangeAccountAssociations(ChangeAccountAssociationsRequest request)
        {
            List<AccountRef> linked = Session(request.Ref, request.AuthToken).Game.LinkedAccounts;
            linked.RemoveAll(request.ToRemove.Contains);
            linked.AddRange(request.ToAdd.Where(r => !linked.Contains(r)));
        }

        public void ChangeGameDisplayName(ChangeGameDisplayNameRequest request)
        {
            StoredGame game = Session(request.Ref, request.AuthToken);
            game.Game.DisplayName = request.DisplayName;
            // A presence carries the game's name.
            if (game.Presence != null) game.Presence.DisplayName = request.DisplayName;
        }

        /// <summary>
        /// Raised for each action ApplyActions applies, with the game it is applied to.
        /// </summary>
        public event System.Action<GameRef, Dalrovik.Beast.Games.Action> ActionApplied;

        /// <summary>
        /// The actions are applied at the game's sequence id and on, which the request must name;
        /// the reply is the id after the last.
        /// </summary>
        public ApplyActionsResponse ApplyActions(ApplyActionsRequest request)
        {
            StoredGame game = Session(request.Game, request.AuthToken);
            long id = request.CurrentActionSequenceId;
            if (id != game.ActionSequenceId)
            {
                throw Server.Error(ServiceErrorCode.ClientOutOfSyncError, "the game is at action " + game.ActionSequenceId + ", not " + id);
            }
            foreach (Dalrovik.Beast.Games.Action action in request.Actions)
            {
                PTree tree;
                if (!game.Objects.TryGetValue(action.ObjectName, out tree))
                {
                    tree = game.Objects[action.ObjectName] = new PTree();
                }
                foreach (StateChange change in action.Changes ?? new List<StateChange>())
                {
                    Apply(tree, change);
                }
                game.Actions.Add(new ActionHistoryEntry(id++, action));
                if (ActionApplied != null) ActionApplied(request.Game, action);
            }
            game.ActionSequenceId = id;
            return new ApplyActionsResponse(id);
        }

        public void AssociateAgeCheqWithGame(AssociateAgeCheqWithGameRequest request)
        {
            List<ServiceObjectRef> refs = Session(request.Game, request.AuthToken).Game.ObjectReferences;
            refs.RemoveAll(r => r.ServiceName == "games" && r.Tag == "agecheq");
            refs.Add(new ServiceObjectRef { ServiceName = "games", Tag = "agecheq", Id = request.AgeCheq.Pin });
        }

        #endregion

        #region GameServiceInternal

        public void ResetGameToDefaultState(Dalrovik.Beast.Core.Version clientVersion, GameRef dst)
        {
            Existing(dst).Objects.Clear();
        }

        /// <summary>
        /// The objects become the given JSON trees, by name.
        /// </summary>
        public void ResetGameToState(Dalrovik.Beast.Core.Version clientVersion, GameRef dst, Dictionary<string, string> gameObjectPTrees)
        {
            StoredGame game = Existing(dst);
            game.Objects.Clear();
            foreach (KeyValuePair<string, string> pair in gameObjectPTrees)
            {
                game.Objects[pair.Key] = PTree.Parse(pair.Value);
            }
        }

        /// <summary>
        /// The actions, or their JSON (indented as asked) when asked encoded as JSON.
        /// </summary>
        public GetActionHistoryResponse GetGameActionHistory(Dalrovik.Beast.Core.Version clientVersion, GameRef dst, bool? encodeAsJSON, int? prettyPrintIndent)
        {
            StoredGame game = Existing(dst);
            var response = new GetActionHistoryResponse();
            if (encodeAsJSON == true)
            {
                response.Json = JsonConvert.SerializeObject(game.Actions, prettyPrintIndent > 0 ? Formatting.Indented : Formatting.None);
            }
            else
            {
                response.Actions = new List<ActionHistoryEntry>(game.Actions);
            }
            return response;
        }

        public void DisassociateAccountLinkages(GameRef dst)
        {
            Existing(dst).Game.LinkedAccounts.Clear();
        }

        /// <summary>
        /// Refuses an auth token that no session of the game was given.
        /// </summary>
        public void Authenticate(GameRef @ref, List<AccountRefLoggedIn> auth, string authToken)
        {
            if (!Existing(@ref).AuthTokens.Contains(authToken))
            {
                throw Server.Error(ServiceErrorCode.NotAuthorizedError, "no session of " + @ref.Key + " has this token");
            }
        }

        public void IncrementCacheVersion(GameRef @ref)
        {
            Game game = Existing(@ref).Game;
            game.CacheVersion = ++cacheVersions;
        }

        #endregion

        private StoredGame Existing(GameRef gameRef)
        {
            StoredGame game = Find(gameRef);
            if (game == null)
            {
                throw Server.Error(ServiceErrorCode.ResourceDoesNotExistError, "no game " + (gameRef == null ? "null" : gameRef.Key));
            }
            return game;
        }

        /// <summary>
        /// The game of a call made in one of its sessions, the session's token checked.
        /// </summary>
        private StoredGame Session(GameRef gameRef, string authToken)
        {
            Authenticate(gameRef, null, authToken);
            return Existing(gameRef);
        }

        private List<StoredGame> Linked(List<AccountRef> refs)
        {
            return Games.Where(g => g.Game.LinkedAccounts.Any(refs.Contains)).ToList();
        }

        /// <summary>
        /// A new session of the game: a new auth token, the sequence id the game is at, and the
        /// device of the session before; the game counts its sessions.
        /// </summary>
        private static GameSession NewSession(StoredGame game, List<AccountRefLoggedIn> auth)
        {
            var session = new GameSession(Guid.NewGuid().ToString("N"), Now(), game.ActionSequenceId);
            session.LastDevice = game.LastDevice;
            game.AuthTokens.Add(session.AuthToken);
            game.Game.SessionCount = (game.Game.SessionCount ?? 0) + 1;
            AccountRefLoggedIn device = auth.FirstOrDefault(a => a.AccountRef.ServiceName == "d");
            if (device != null) game.LastDevice = device.AccountRef;
            return session;
        }

        private LocaleInfo Locale(List<AccountRefLoggedIn> auth)
        {
            Account account = auth.Where(a => accounts.Accounts.ContainsKey(a.AccountRef)).Select(a => accounts.Accounts[a.AccountRef]).FirstOrDefault();
            return account == null ? new LocaleInfo() : account.LocaleInfo;
        }

        /// <summary>
        /// The game's record with the named objects that exist (none when no names are given).
        /// </summary>
        private static Game Reply(StoredGame stored, List<string> includeObjects)
        {
            Game g = stored.Game;
            var game = new Game(g.Ref, g.DisplayName, g.ClientVersion, g.Created, g.LastPlayed, g.LocaleInfo,
                new List<AccountRef>(g.LinkedAccounts), new List<ServiceObjectRef>(g.ObjectReferences));
            game.Birthday = g.Birthday;
            game.CacheVersion = g.CacheVersion;
            game.SessionCount = g.SessionCount;
            game.GameObjects = (includeObjects ?? new List<string>()).Where(stored.Objects.ContainsKey)
                .Select(name => new GameObject(name, Encoding.UTF8.GetBytes(stored.Objects[name].ToJson()))).ToList();
            return game;
        }

        /// <summary>
        /// Stores what one change sets, as the change's name says.
        /// </summary>
        private static void Apply(PTree tree, StateChange change)
        {
            if (change.Set_ != null) tree.Set<object>(change.Set_.KeyPath, Value(change.Set_.Data));
            if (change.SetMulti != null)
            {
                foreach (SetMultiArg arg in change.SetMulti.Changes)
                {
                    tree.Set<object>(change.SetMulti.BaseKeyPath + "." + arg.KeyPath, Value(arg.Data));
                }
            }
            if (change.RemoveSafe != null) change.RemoveSafe.KeyPaths.ForEach(tree.RemoveSafe);
            if (change.Remove != null) change.Remove.KeyPaths.ForEach(tree.Remove);
            if (change.Append != null) tree.Append<object>(change.Append.KeyPath, Value(change.Append.Data));
            if (change.PopFront != null) tree.PopFront(change.PopFront.KeyPath);
            if (change.PopBack != null) tree.PopBack(change.PopBack.KeyPath);
            if (change.RemoveFromSet != null) tree.RemoveFromSet(change.RemoveFromSet.KeyPath, (IList)Value(change.RemoveFromSet.Values));
        }

        /// <summary>
        /// The value of a change's JSON data, as a PTree holds it.
        /// </summary>
        private static object Value(byte[] json)
        {
            return PTree.Parse("{\"v\":" + Encoding.UTF8.GetString(json) + "}")["v"];
        }

        private static Timestamp Now()
        {
            return Dalrovik.Beast.Internal.ThriftConversions.ConvertDateTime(DateTime.UtcNow);
        }
    }
}
