/*
 * Declares the games service contract as abstract coroutine operations on games, sessions,
 * actions, presence and account links, which the factory registered by Install must implement. Two
 * static helpers turn a generic ServiceObjectRef into a GameRef or an AgeCheq. Each converts only
 * when the ref's ServiceName equals this service's id and its Tag matches, and otherwise returns
 * null. This makes the helpers usable as converters for FindFirst over a list of refs.
 */
using Dalrovik.Platform.Coroutines;
using Dalrovik.Beast.Internal;
using Dalrovik.Beast.Games;

using Dalrovik.Beast.Core;

using System.Collections.Generic;
using Dalrovik.Beast.Accounts;
using System;

namespace Dalrovik.Beast
{
    public abstract class GamesService : Service
    {
        public static string Id()
        {
            return "games";
        }

        public static void Install(ServiceRegistry registry)
        {
            registry.InstallService(Id(), GamesServiceImpl.Create);
        }

        /// <summary>
        /// Returns a GameRef whose Key is the ref's Id only when ServiceName is "games", Tag is "g"
        /// and Id is non-empty. For example, {games, g, "abc"} gives Key "abc", while a null ref or
        /// a different tag gives null.
        /// </summary>
        public static GameRef GameRefOrNil(ServiceObjectRef _ref)
        {
            if (_ref == null)
            {
                return null;
            }
            if (_ref.ServiceName == GamesService.Id() &&
                _ref.Tag == "g" &&
                _ref.Id.Length != 0)
            {
                var grd = new GameRef();
                grd.Key = _ref.Id;
                return grd;
            }
            return null;
        }

        /// <summary>
        /// Unlike GameRefOrNil, this checks only ServiceName and the Tag "agecheq", so any Id,
        /// including an empty one, is passed to the AgeCheq constructor.
        /// </summary>
        public static AgeCheq AgeCheqOrNil(ServiceObjectRef _ref)
        {
            if (_ref != null &&
                _ref.ServiceName == GamesService.Id() &&
                _ref.Tag == "agecheq")
            {
                return new AgeCheq(_ref.Id);
            }
            return null;
        }

        /// <summary>
        /// GetLinkedGames and GetLinkedGamesWithAccounts take the same request type and differ only
        /// in the response they return.
        /// </summary>
        public abstract IReturnRoutine<GamesResponse> GetLinkedGames(GetLinkedGamesRequest request);
        public abstract IReturnRoutine<GetLinkedGamesWithAccountsResponse> GetLinkedGamesWithAccounts(GetLinkedGamesRequest request);

        public abstract IReturnRoutine<Game> GetGame(GetGameRequest request);

        /// <summary>
        /// Fetch a list of games given their GameRefs
        /// </summary>
        public abstract IReturnRoutine<GamesResponse> GetGames(GetGamesRequest request);

        public abstract IReturnRoutine<GameSessionResponse> NewGame(NewGameRequest request);

        public abstract IReturnRoutine<GameSessionResponse> StartGame(StartGameRequest request);

        public abstract IRoutine GameSessionEvent(GameSessionEventRequest request);

        public abstract IRoutine ChangeAccountAssociations(ChangeAccountAssociationsRequest request);

        public abstract IReturnRoutine<ApplyActionsResponse> ApplyActions(ApplyActionsRequest request);

        /// <summary>
        /// Takes the same request and response as ApplyActions, but adds a Func&lt;long&gt;, so
        /// that number is read only when the implementation invokes the getter rather than when the
        /// call is made.
        /// </summary>
        public abstract IReturnRoutine<ApplyActionsResponse> ApplyActionsLazyId(ApplyActionsRequest request, Func<long> lastActionIdGetter);

        public abstract IRoutine AssociateAgeCheqWithGame(AssociateAgeCheqWithGameRequest request);

        public abstract IRoutine ChangeGameDisplayName(ChangeGameDisplayNameRequest request);

        public abstract IRoutine UpdateGamePresence(UpdateGamePresenceRequest request);

        public abstract IReturnRoutine<GetGamePresenceResponse> GetGamePresence(GetGamePresenceRequest request);

        public abstract IReturnRoutine<GetGamePresenceResponse> GetGamePresenceByLinks(GetGamePresenceByLinksRequest request);

        public abstract IReturnRoutine<GetLastModifiedForLinksResponse> GetLastModifiedForLinks(GetLastModifiedForLinksRequest request);

        public abstract IRoutine RemoveGamePresence(GameRef @ref);

        public abstract IRoutine ResetGameToDefaultState(Dalrovik.Beast.Core.Version clientVersion, GameRef dst);

        /// <summary>
        /// Takes the same version and destination as ResetGameToDefaultState, plus a
        /// string-to-string map handed to the implementation.
        /// </summary>
        public abstract IRoutine ResetGameToState(Dalrovik.Beast.Core.Version clientVersion, GameRef dst, Dictionary<string, string> objectPTrees);

        public abstract IReturnRoutine<GetActionHistoryResponse> GetGameActionHistory(Dalrovik.Beast.Core.Version clientVersion, GameRef dst, bool onlySinceLastReset, int prettyPrintIndent);

        public abstract IRoutine DisassociateAccountLinkages(GameRef dst);

        public abstract IRoutine Authenticate(GameRef @ref, List<AccountRefLoggedIn> auth, string authToken);
        public abstract IRoutine IncrementCacheVersion(GameRef @ref);

        /// <summary>
        /// Instance accessor for the static Id(), for callers that hold a GamesService value.
        /// </summary>
        public string GetId()
        {
            return Id();
        }
    }
}
