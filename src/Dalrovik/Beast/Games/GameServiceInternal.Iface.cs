/*
 * Declares the contract of an internal game service as an interface with no bodies. Each operation
 * appears three times: a blocking method, a Begin_ method, and an End_ method. The Begin_ method
 * takes an AsyncCallback and a state object ahead of the blocking method's arguments and returns
 * an IAsyncResult. The End_ method takes that IAsyncResult and returns what the blocking form
 * returns, so an implementer must supply all three. A caller of the asynchronous form must hand
 * the result of Begin_ to the matching End_ to get the value or completion. Most operations take a
 * GameRef target, and several also take a client Version first.
 */
using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using Dalrovik.Beast.Core;

namespace Dalrovik.Beast.Games
{
  public partial class GameServiceInternal {
    public interface Iface {
      /// <summary>
      /// DeepCopyGame yields a GameDeepCopy that NewGameFromDeepCopy accepts back. The two JSON
      /// methods below convert that same type to and from a string, so a copy can travel as text
      /// between these calls.
      /// </summary>
      GameDeepCopy DeepCopyGame(GameRef @ref);
      IAsyncResult Begin_DeepCopyGame(AsyncCallback callback, object state, GameRef @ref);
      GameDeepCopy End_DeepCopyGame(IAsyncResult asyncResult);
      GameRef NewGameFromDeepCopy(GameDeepCopy game, NewGameFromDeepCopyConfig config);
      IAsyncResult Begin_NewGameFromDeepCopy(AsyncCallback callback, object state, GameDeepCopy game, NewGameFromDeepCopyConfig config);
      GameRef End_NewGameFromDeepCopy(IAsyncResult asyncResult);
      string GameDeepCopyToJSON(GameDeepCopy game);
      IAsyncResult Begin_GameDeepCopyToJSON(AsyncCallback callback, object state, GameDeepCopy game);
      string End_GameDeepCopyToJSON(IAsyncResult asyncResult);
      GameDeepCopy GameDeepCopyFromJSON(string game);
      IAsyncResult Begin_GameDeepCopyFromJSON(AsyncCallback callback, object state, string game);
      GameDeepCopy End_GameDeepCopyFromJSON(IAsyncResult asyncResult);
      /// <summary>
      /// Returns GameSessionOrNil rather than GameSession. Its Session property is left null when
      /// the wrapper carries no session, so callers must check it before use.
      /// </summary>
      GameSessionOrNil GetGameSession(GameRef dst);
      IAsyncResult Begin_GetGameSession(AsyncCallback callback, object state, GameRef dst);
      GameSessionOrNil End_GetGameSession(IAsyncResult asyncResult);
      void ResetGameToDefaultState(Dalrovik.Beast.Core.Version clientVersion, GameRef dst);
      IAsyncResult Begin_ResetGameToDefaultState(AsyncCallback callback, object state, Dalrovik.Beast.Core.Version clientVersion, GameRef dst);
      void End_ResetGameToDefaultState(IAsyncResult asyncResult);
      List<string> GetGameObjectNames(GameRef @ref);
      IAsyncResult Begin_GetGameObjectNames(AsyncCallback callback, object state, GameRef @ref);
      List<string> End_GetGameObjectNames(IAsyncResult asyncResult);
      /// <summary>
      /// Unlike ResetGameToDefaultState, this variant also takes a string-to-string dictionary
      /// alongside the version and target. Its End_ returns void but must still be called to
      /// complete the asynchronous form.
      /// </summary>
      void ResetGameToState(Dalrovik.Beast.Core.Version clientVersion, GameRef dst, Dictionary<string, string> gameObjectPTrees);
      IAsyncResult Begin_ResetGameToState(AsyncCallback callback, object state, Dalrovik.Beast.Core.Version clientVersion, GameRef dst, Dictionary<string, string> gameObjectPTrees);
      void End_ResetGameToState(IAsyncResult asyncResult);
      GetActionHistoryResponse GetGameActionHistory(Dalrovik.Beast.Core.Version clientVersion, GameRef dst, bool encodeAsJSON, int prettyPrintIndent);
      IAsyncResult Begin_GetGameActionHistory(AsyncCallback callback, object state, Dalrovik.Beast.Core.Version clientVersion, GameRef dst, bool encodeAsJSON, int prettyPrintIndent);
      GetActionHistoryResponse End_GetGameActionHistory(IAsyncResult asyncResult);
      /// <summary>
      /// LinkGame and UnlinkGame each take a list of ServiceObjectRef and return a list of the same
      /// type.
      /// </summary>
      List<Dalrovik.Beast.Core.ServiceObjectRef> LinkGame(GameRef dst, List<Dalrovik.Beast.Core.ServiceObjectRef> toLink);
      IAsyncResult Begin_LinkGame(AsyncCallback callback, object state, GameRef dst, List<Dalrovik.Beast.Core.ServiceObjectRef> toLink);
      List<Dalrovik.Beast.Core.ServiceObjectRef> End_LinkGame(IAsyncResult asyncResult);
      List<Dalrovik.Beast.Core.ServiceObjectRef> UnlinkGame(GameRef dst, List<Dalrovik.Beast.Core.ServiceObjectRef> toUnlink);
      IAsyncResult Begin_UnlinkGame(AsyncCallback callback, object state, GameRef dst, List<Dalrovik.Beast.Core.ServiceObjectRef> toUnlink);
      List<Dalrovik.Beast.Core.ServiceObjectRef> End_UnlinkGame(IAsyncResult asyncResult);
      void DisassociateAccountLinkages(GameRef dst);
      IAsyncResult Begin_DisassociateAccountLinkages(AsyncCallback callback, object state, GameRef dst);
      void End_DisassociateAccountLinkages(IAsyncResult asyncResult);
      /// <summary>
      /// Takes the same pair of values that GameSessionEventRequest carries as Auth and AuthToken:
      /// a list of logged-in account references and a token string.
      /// </summary>
      void Authenticate(GameRef @ref, List<Dalrovik.Beast.Accounts.AccountRefLoggedIn> auth, string authToken);
      IAsyncResult Begin_Authenticate(AsyncCallback callback, object state, GameRef @ref, List<Dalrovik.Beast.Accounts.AccountRefLoggedIn> auth, string authToken);
      void End_Authenticate(IAsyncResult asyncResult);
      void CompactGameModel(GameRef @ref, ConditionalCompactionOptions options);
      IAsyncResult Begin_CompactGameModel(AsyncCallback callback, object state, GameRef @ref, ConditionalCompactionOptions options);
      void End_CompactGameModel(IAsyncResult asyncResult);
      void CompactGameState(GameRef @ref, ConditionalCompactionOptions options);
      IAsyncResult Begin_CompactGameState(AsyncCallback callback, object state, GameRef @ref, ConditionalCompactionOptions options);
      void End_CompactGameState(IAsyncResult asyncResult);
      void CompactGameStateAndTruncateHistory(GameRef @ref);
      IAsyncResult Begin_CompactGameStateAndTruncateHistory(AsyncCallback callback, object state, GameRef @ref);
      void End_CompactGameStateAndTruncateHistory(IAsyncResult asyncResult);
      void IncrementCacheVersion(GameRef @ref);
      IAsyncResult Begin_IncrementCacheVersion(AsyncCallback callback, object state, GameRef @ref);
      void End_IncrementCacheVersion(IAsyncResult asyncResult);
      /// <summary>
      /// Returns a long, the same type GameSession stores in ActionSequenceId.
      /// </summary>
      long GetCurrentActionSequenceId(GameRef gameRef);
      IAsyncResult Begin_GetCurrentActionSequenceId(AsyncCallback callback, object state, GameRef gameRef);
      long End_GetCurrentActionSequenceId(IAsyncResult asyncResult);
      FindGamesResponse FindGames(FindGamesRequest request);
      IAsyncResult Begin_FindGames(AsyncCallback callback, object state, FindGamesRequest request);
      FindGamesResponse End_FindGames(IAsyncResult asyncResult);
      void IndexGame(GameRef @ref);
      IAsyncResult Begin_IndexGame(AsyncCallback callback, object state, GameRef @ref);
      void End_IndexGame(IAsyncResult asyncResult);
      /// <summary>
      /// DeleteIndex and HealthCheck take no arguments, so their Begin_ forms take only the
      /// callback and the state object.
      /// </summary>
      void DeleteIndex();
      IAsyncResult Begin_DeleteIndex(AsyncCallback callback, object state);
      void End_DeleteIndex(IAsyncResult asyncResult);
      void RemoveAgeCheqPin(GameRef gameRef);
      IAsyncResult Begin_RemoveAgeCheqPin(AsyncCallback callback, object state, GameRef gameRef);
      void End_RemoveAgeCheqPin(IAsyncResult asyncResult);
      void HealthCheck();
      IAsyncResult Begin_HealthCheck(AsyncCallback callback, object state);
      void End_HealthCheck(IAsyncResult asyncResult);
    }
  }
}
