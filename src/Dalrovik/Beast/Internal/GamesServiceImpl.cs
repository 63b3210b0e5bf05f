/*
 * Turns each games, game-internal and presence operation into a request on one shared
 * IRequestWorker, with Thrift-generated clients writing the call and reading its reply. Most
 * methods give ServiceRequestHelper.DoRequest a service id, a method name, a client factory, a
 * Begin delegate that writes the call and an End delegate that reads the result. The routine it
 * returns is wrapped in a MethodRoutine so callers can drive it as a coroutine. ApplyActions works
 * differently: it looks for a pending "ApplyActions" request on the worker and, if one is still
 * open for the same game, adds its actions to it and waits. Several callers thus share one round
 * trip and one response. The only state kept between calls is the worker; per-call state lives in
 * request contexts and closures.
 */
using Dalrovik.Beast.Accounts;
using Dalrovik.Beast.Games;
using Dalrovik.Platform.Coroutines;
using Thrift.Protocol;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Dalrovik.Beast.Internal
{
    /// <summary>
    /// The constructor is private, so instances come only from Create. Every call made here goes
    /// through the single worker given there.
    /// </summary>
    internal class GamesServiceImpl : GamesService
    {
        /// <summary>
        /// Used by every method to create, peek at and submit requests, including the batched
        /// ApplyActions requests.
        /// </summary>
        private IRequestWorker worker;

        /// <summary>
        /// Keeps only the worker; the environment argument is not stored.
        /// </summary>
        private GamesServiceImpl(IRequestWorker worker, IEnvironment environ)
        {
            this.worker = worker;
        }

        /// <summary>
        /// Returns the implementation typed as the base Service, so callers see only that type.
        /// </summary>
        internal static Service Create(IRequestWorker worker, IEnvironment environ)
        {
            return new GamesServiceImpl(worker, environ);
        }

        /// <summary>
        /// Per-request state for a batched ApplyActions call. Actions grows as more callers join,
        /// Response is set by the finalizer, and GameRef comes from the first caller only. Only
        /// calls for the same Game join this batch.
        /// </summary>
        private class ActionContext : IRequestContext, IRequestContextHasGameAssociation
        {
            /// <summary>
            /// Starts as a copy of the first caller's actions, and each joining caller appends to
            /// it with AddRange. PreSubmit assigns this same list to the outgoing request, so
            /// actions appended before submission are sent with it.
            /// </summary>
            public List<Dalrovik.Beast.Games.Action> Actions;
            /// <summary>
            /// Stays null until the reply is read. doApplyActions checks it after submitting or
            /// waiting and throws if it is still null.
            /// </summary>
            public ApplyActionsResponse Response;

            /// <summary>
            /// Compared with Equals against the incoming request's Game; a pending batch is joined
            /// only when the two match.
            /// </summary>
            public GameRef GameRef { get; set; }
        }

#region Client factories
        /// <summary>
        /// Builds a game client over the given input and output protocols. It is passed by method
        /// group to DoRequest for the public game calls.
        /// </summary>
        public static Dalrovik.Beast.Games.GameService.Client CreateClient(TProtocol iprot, TProtocol oprot)
        {
            return new Dalrovik.Beast.Games.GameService.Client(iprot, oprot);
        }

        /// <summary>
        /// Used for the game-internal calls: Authenticate, GetGameActionHistory, both reset
        /// methods, DisassociateAccountLinkages and IncrementCacheVersion.
        /// </summary>
        public static Dalrovik.Beast.Games.GameServiceInternal.Client CreateInternalClient(TProtocol iprot, TProtocol oprot)
        {
            return new Dalrovik.Beast.Games.GameServiceInternal.Client(iprot, oprot);
        }

        /// <summary>
        /// Used by UpdateGamePresence, GetGamePresence, GetGamePresenceByLinks and
        /// GetLastModifiedForLinks.
        /// </summary>
        public static Dalrovik.Beast.Games.GamePresenceService.Client CreatePresenceClient(TProtocol iprot, TProtocol oprot)
        {
            return new Dalrovik.Beast.Games.GamePresenceService.Client(iprot, oprot);
        }

        /// <summary>
        /// Used only by RemoveGamePresence.
        /// </summary>
        public static Dalrovik.Beast.Games.GamePresenceServiceInternal.Client CreatePresenceInternalClient(TProtocol iprot, TProtocol oprot)
        {
            return new Dalrovik.Beast.Games.GamePresenceServiceInternal.Client(iprot, oprot);
        }
#endregion // Client factories

#region Methods
        /// <summary>
        /// Same shape as the methods below. The Begin delegate writes the call with the request
        /// unchanged, and the End delegate's return value becomes the routine's result, here a
        /// GamesResponse.
        /// </summary>
        public override IReturnRoutine<GamesResponse> GetLinkedGames(GetLinkedGamesRequest request)
        {
            return new MethodRoutine<GamesResponse>(
                // DoRequest
                ServiceRequestHelper.DoRequest<GameService.Client, GamesResponse>(worker,
                 GamesService.Id(),
                 "GetLinkedGames",
                 CreateClient,
                 // Begin
                 delegate(GameService.Client client, IRequest wRequest)
                 {
                     // The two leading nulls fill the async callback and state slots of the
                     // generated Begin method; the worker's request argument is not used here.
                     client.Begin_GetLinkedGames(null, null, request);
                 },
                 // End
                 delegate(GameService.Client client)
                 {
                     return client.End_GetLinkedGames(null);
                 }));
        }

        /// <summary>
        /// Same shape as GetLinkedGames but reads a response that also carries accounts, and takes
        /// the same GetLinkedGamesRequest type.
        /// </summary>
        public override IReturnRoutine<GetLinkedGamesWithAccountsResponse> GetLinkedGamesWithAccounts(GetLinkedGamesRequest request)
        {
            return new MethodRoutine<GetLinkedGamesWithAccountsResponse>(
                ServiceRequestHelper.DoRequest<GameService.Client, GetLinkedGamesWithAccountsResponse>(worker,
                 GamesService.Id(),
                 "GetLinkedGamesWithAccounts",
                 CreateClient,
                 // Begin
                 delegate(GameService.Client client, IRequest wRequest)
                 {
                     client.Begin_GetLinkedGamesWithAccounts(null, null, request);
                 },
                // End
                delegate(GameService.Client client)
                {
                    return client.End_GetLinkedGamesWithAccounts(null);
                }));
        }

        /// <summary>
        /// Returns the single Game read back by End_GetGame.
        /// </summary>
        public override IReturnRoutine<Game> GetGame(GetGameRequest request)
        {
            return new MethodRoutine<Game>(
                ServiceRequestHelper.DoRequest<GameService.Client, Game>(worker,
                 GamesService.Id(),
                 "GetGame",
                 CreateClient,
                // Begin
                delegate(GameService.Client client, IRequest wRequest)
                {
                    client.Begin_GetGame(null, null, request);
                },
                // End
                delegate(GameService.Client client)
                {
                    return client.End_GetGame(null);
                }));
        }

        /// <summary>
        /// Same request and reply pattern as GetGame, but for a GetGamesRequest and a
        /// GamesResponse.
        /// </summary>
        public override IReturnRoutine<GamesResponse> GetGames(GetGamesRequest request)
        {
            return new MethodRoutine<GamesResponse>(
                ServiceRequestHelper.DoRequest<GameService.Client, GamesResponse>(worker,
                 GamesService.Id(),
                 "GetGames",
                 CreateClient,
                // Begin
                delegate(GameService.Client client, IRequest wRequest)
                {
                    client.Begin_GetGames(null, null, request);
                },
                // End
                delegate(GameService.Client client)
                {
                    return client.End_GetGames(null);
                }));
        }

        /// <summary>
        /// Sends no game reference to DoRequest, unlike StartGame below, which passes request.Ref.
        /// </summary>
        public override IReturnRoutine<GameSessionResponse> NewGame(NewGameRequest request)
        {
            return new MethodRoutine<GameSessionResponse>(
                ServiceRequestHelper.DoRequest<GameService.Client, GameSessionResponse>(worker,
                 GamesService.Id(),
                 "NewGame",
                 CreateClient,
                // Begin
                delegate(GameService.Client client, IRequest wRequest)
                {
                    client.Begin_NewGame(null, null, request);
                },
                // End
                delegate(GameService.Client client)
                {
                    return client.End_NewGame(null);
                }));
        }

        /// <summary>
        /// Passes request.Ref as an extra final argument to DoRequest, which the read calls above
        /// omit.
        /// </summary>
        public override IReturnRoutine<GameSessionResponse> StartGame(StartGameRequest request)
        {
            return new MethodRoutine<GameSessionResponse>(
                ServiceRequestHelper.DoRequest<GameService.Client, GameSessionResponse>(worker,
                 GamesService.Id(),
                 "StartGame",
                 CreateClient,
                // Begin
                delegate(GameService.Client client, IRequest wRequest)
                {
                    client.Begin_StartGame(null, null, request);
                },
                // End
                delegate(GameService.Client client)
                {
                    return client.End_StartGame(null);
                },
                request.Ref));
        }

        /// <summary>
        /// Uses the non-generic DoRequest: End only consumes the reply, so the routine yields no
        /// value. The game reference is passed last, as in StartGame.
        /// </summary>
        public override IRoutine GameSessionEvent(GameSessionEventRequest request)
        {
            return new MethodRoutine(
                ServiceRequestHelper.DoRequest<GameService.Client>(worker,
                 GamesService.Id(),
                 "GameSessionEvent",
                 CreateClient,
                delegate(GameService.Client client, IRequest wRequest)
                {
                    client.Begin_GameSessionEvent(null, null, request);
                },
                delegate(GameService.Client client)
                {
                    client.End_GameSessionEvent(null);
                },
                request.Ref));
        }

        /// <summary>
        /// Non-generic call with no result; request.Ref is passed to DoRequest after the End
        /// delegate.
        /// </summary>
        public override IRoutine ChangeAccountAssociations(ChangeAccountAssociationsRequest request)
        {
            return new MethodRoutine(
                ServiceRequestHelper.DoRequest<GameService.Client>(worker,
                 GamesService.Id(),
                 "ChangeAccountAssociations",
                 CreateClient,
                // Begin
                delegate(GameService.Client client, IRequest wRequest)
                {
                    client.Begin_ChangeAccountAssociations(null, null, request);
                },
                // End
                delegate(GameService.Client client)
                {
                   client.End_ChangeAccountAssociations(null);
                },
                request.Ref));
        }

        /// <summary>
        /// Same pattern as ChangeAccountAssociations, sending a display-name change.
        /// </summary>
        public override IRoutine ChangeGameDisplayName(ChangeGameDisplayNameRequest request)
        {
            return new MethodRoutine(
                ServiceRequestHelper.DoRequest<GameService.Client>(worker,
                 GamesService.Id(),
                 "ChangeGameDisplayName",
                 CreateClient,
                // Begin
                delegate(GameService.Client client, IRequest wRequest)
                {
                    client.Begin_ChangeGameDisplayName(null, null, request);
                },
                // End
                delegate(GameService.Client client)
                {
                   client.End_ChangeGameDisplayName(null);
                },
                request.Ref));
        }

        /// <summary>
        /// The getter returns the request's own CurrentActionSequenceId. When PreSubmit later
        /// assigns the getter's value back to that field, the id already set by the caller is sent
        /// unchanged.
        /// </summary>
        public override IReturnRoutine<ApplyActionsResponse> ApplyActions(ApplyActionsRequest request)
        {
            return
                new MethodRoutine<ApplyActionsResponse>(
                    doApplyActions(
                        request,
                        delegate()
                        {
                          return request.CurrentActionSequenceId;
                        }));
        }

        /// <summary>
        /// The caller's getter runs only when the batch is about to be sent, so the sequence id is
        /// read at submit time, not call time. If this call joins an existing batch, its getter is
        /// never called; the first caller's getter decides the id.
        /// </summary>
        public override IReturnRoutine<ApplyActionsResponse> ApplyActionsLazyId(ApplyActionsRequest request, System.Func<long> lastActionIdGetter)
        {
            return
                new MethodRoutine<ApplyActionsResponse>(
                    doApplyActions(
                        request,
                        lastActionIdGetter));
        }

        /// <summary>
        /// Coroutine behind both ApplyActions entry points. It always obtains a fresh request
        /// first. It then either joins a pending request for the same game and waits, or sets up
        /// and submits the fresh one. Both paths end by returning the shared response.
        /// </summary>
        private IEnumerator doApplyActions(ApplyActionsRequest aRequest,
            System.Func<long> lastActionIdGetter)
        {
            // Requested before the peek, so it is made even when the call later joins an existing
            // batch; in that case it goes unused.
            IReturnRoutine<IRequest> requestReq = worker.NewRequest(GamesService.Id());
            yield return requestReq;

            IRoutine wait;
            // Looks up the pending "ApplyActions" request for this service and, through wait, a
            // routine that finishes when that request does.
            IRequest request = worker.Peek(GamesService.Id(), "ApplyActions", out wait);
            ActionContext context;
            // Joining needs a request that exists, is not finalized, and belongs to the same game.
            // Otherwise a new request is built, so calls for different games are never merged.
            if (request != null && !request.Finalized
                && Equals((request.Context as ActionContext).GameRef, aRequest.Game)) // join with existing one if task isn't complete
            {
                context = request.Context as ActionContext;
                // Example: the first caller queued 2 actions and this caller adds 3. If PreSubmit
                // has not run yet, all 5 go out in one ApplyActions call.
                context.Actions.AddRange(aRequest.Actions);
                // Waits for the other caller's request instead of submitting. Afterwards the
                // shared context.Response holds the reply, and every joined caller returns that
                // same object.
                yield return wait;
            } else {
                // Uses the request obtained at the start and tags it "ApplyActions", so later
                // calls can find it with Peek.
                request = requestReq.Return.Value;
                request.Tag = "ApplyActions";
                context = new ActionContext();
                // Copies the actions into a new list, so later AddRange calls do not change the
                // caller's original list.
                context.Actions = new List<Dalrovik.Beast.Games.Action>(aRequest.Actions);
                context.GameRef = aRequest.Game;
                request.Context = context;
                request.MustSucceed = true;

                // Bound to this request's own read and write protocols, and captured by both the
                // PreSubmit and Finalizer delegates.
                GameService.Client client = new Dalrovik.Beast.Games.GameService.Client(request.ReadProtocol,
                    request.WriteProtocol);

                // strictly speaking, request PreSubmit should just be client Begin 
                request.PreSubmit = new RequestPreSubmitDecorator(delegate(IRequest req)
                {
                    // Evaluated here, at submission, which is what makes the lazy id variant work.
                    aRequest.CurrentActionSequenceId = lastActionIdGetter();
                    // Replaces the first caller's Actions with the shared list, so every action
                    // added by joiners up to this point is written.
                    aRequest.Actions = context.Actions;
                    client.Begin_ApplyActions(null, null, aRequest);
                });

                // Reads the reply into the shared context; callers waiting on this request see it
                // once they resume.
                request.Finalizer = new RequestSubmitFinalizer(delegate()
                {
                    context.Response = client.End_ApplyActions(null);
                });

                // Only the caller that created the batch submits; joiners just wait on it.
                yield return worker.Submit(request);
            }

            // Reached by both paths. A null here means no reply was stored for this batch.
            if (context.Response == null)
            {
                throw new System.InvalidOperationException("shouldn't have empty actions response!");
            }

            // Yields the response as the routine's return value; joined callers receive the same
            // instance.
            yield return new Return<ApplyActionsResponse>(context.Response);
        }

        /// <summary>
        /// Returns a plain IRoutine with no result, and passes request.Game as the final DoRequest
        /// argument.
        /// </summary>
        public override IRoutine AssociateAgeCheqWithGame(AssociateAgeCheqWithGameRequest request)
        {
            return new MethodRoutine<GetActionHistoryResponse>(
                ServiceRequestHelper.DoRequest<GameService.Client>(worker,
                 GamesService.Id(),
                 "AssociateAgeCheqWithGame",
                 CreateClient,
                // Begin
                delegate(GameService.Client client, IRequest wRequest)
                {
                    client.Begin_AssociateAgeCheqWithGame(null, null, request);
                },
                // End
                delegate(GameService.Client client)
                {
                    client.End_AssociateAgeCheqWithGame(null);
                },
                request.Game));
        }

        public override IRoutine Authenticate(GameRef @ref, List<AccountRefLoggedIn> auth, string authToken)
        {
            return new MethodRoutine<GetActionHistoryResponse>(
                ServiceRequestHelper.DoRequest<GameServiceInternal.Client>(worker,
                 GamesService.Id(),
                 "Authenticate",
                 CreateInternalClient,
                // Begin
                delegate(GameServiceInternal.Client client, IRequest wRequest)
                {
                    client.Begin_Authenticate(null, null, @ref, auth, authToken);
                },
                // End
                delegate(GameServiceInternal.Client client)
                {
                    client.End_Authenticate(null);
                },
                @ref));
        }

        /// <summary>
        /// Forwards the client version, target game, reset filter flag and indent value unchanged,
        /// and returns the decoded history response.
        /// </summary>
        public override IReturnRoutine<GetActionHistoryResponse> GetGameActionHistory(Core.Version clientVersion,
            GameRef dst, bool onlySinceLastReset, int prettyPrintIndent)
        {
            return new MethodRoutine<GetActionHistoryResponse>(
                ServiceRequestHelper.DoRequest<GameServiceInternal.Client, GetActionHistoryResponse>(worker,
                 GamesService.Id(),
                 "GetGameActionHistory",
                 CreateInternalClient,
                // Begin
                delegate(GameServiceInternal.Client client, IRequest wRequest)
                {
                    client.Begin_GetGameActionHistory(null, null, clientVersion, dst, onlySinceLastReset, prettyPrintIndent);
                },
                // End
                delegate(GameServiceInternal.Client client)
                {
                    return client.End_GetGameActionHistory(null);
                }));
        }

        /// <summary>
        /// Internal call with no result. No game reference is passed to DoRequest, though dst is
        /// sent in the call.
        /// </summary>
        public override IRoutine ResetGameToDefaultState(Core.Version clientVersion, GameRef dst)
        {
            return new MethodRoutine(
                ServiceRequestHelper.DoRequest<GameServiceInternal.Client>(worker,
                 GamesService.Id(),
                 "ResetGameToDefaultState",
                 CreateInternalClient,
                // Begin
                delegate(GameServiceInternal.Client client, IRequest wRequest)
                {
                    client.Begin_ResetGameToDefaultState(null, null, clientVersion, dst);
                },
                // End
                delegate(GameServiceInternal.Client client)
                {
                    client.End_ResetGameToDefaultState(null);
                }));
        }

        /// <summary>
        /// Like ResetGameToDefaultState but also sends the given string-to-string map unchanged.
        /// </summary>
        public override IRoutine ResetGameToState(Core.Version clientVersion, GameRef dst, Dictionary<string, string> objectPTrees)
        {
            return new MethodRoutine(
                ServiceRequestHelper.DoRequest<GameServiceInternal.Client>(worker,
                 GamesService.Id(),
                 "ResetGameToState",
                 CreateInternalClient,
                // Begin
                delegate(GameServiceInternal.Client client, IRequest wRequest)
                {
                    client.Begin_ResetGameToState(null, null, clientVersion, dst, objectPTrees);
                },
                // End
                delegate(GameServiceInternal.Client client)
                {
                    client.End_ResetGameToState(null);
                }));
        }

        /// <summary>
        /// Presence update with no result; request.Game is passed to DoRequest as the final
        /// argument.
        /// </summary>
        public override IRoutine UpdateGamePresence(UpdateGamePresenceRequest request)
        {
            return new MethodRoutine(
                ServiceRequestHelper.DoRequest<GamePresenceService.Client>(worker,
                 GamesService.Id(),
                 "UpdateGamePresence",
                 CreatePresenceClient,
                 // Begin
                 delegate(GamePresenceService.Client client, IRequest wRequest)
                 {
                   client.Begin_UpdateGamePresence(null, null, request);
                 },
                 // End
                 delegate(GamePresenceService.Client client)
                 {
                   client.End_UpdateGamePresence(null);
                 },
                 request.Game));
        }

        /// <summary>
        /// Reads presence for a GetGamePresenceRequest and returns the decoded response.
        /// </summary>
        public override IReturnRoutine<GetGamePresenceResponse> GetGamePresence(GetGamePresenceRequest request)
        {
            return new MethodRoutine<GetGamePresenceResponse>(
               ServiceRequestHelper.DoRequest<GamePresenceService.Client, GetGamePresenceResponse>(worker,
                GamesService.Id(),
                "GetGamePresence",
                CreatePresenceClient,
              // Begin
              delegate(GamePresenceService.Client client, IRequest wRequest)
              {
                client.Begin_GetGamePresence(null, null, request);
              },
              // End
              delegate(GamePresenceService.Client client)
              {
                return client.End_GetGamePresence(null);
              }));
        }

        /// <summary>
        /// Same reply type as GetGamePresence, but the request selects games by links.
        /// </summary>
        public override IReturnRoutine<GetGamePresenceResponse> GetGamePresenceByLinks(GetGamePresenceByLinksRequest request)
        {
            return new MethodRoutine<GetGamePresenceResponse>(
               ServiceRequestHelper.DoRequest<GamePresenceService.Client, GetGamePresenceResponse>(worker,
                GamesService.Id(),
                "GetGamePresenceByLinks",
                CreatePresenceClient,
              // Begin
              delegate(GamePresenceService.Client client, IRequest wRequest)
              {
                client.Begin_GetGamePresenceByLinks(null, null, request);
              },
              // End
              delegate(GamePresenceService.Client client)
              {
                return client.End_GetGamePresenceByLinks(null);
              }));
        }

        /// <summary>
        /// Returns last-modified data for the links named in the request.
        /// </summary>
        public override IReturnRoutine<GetLastModifiedForLinksResponse> GetLastModifiedForLinks(GetLastModifiedForLinksRequest request)
        {
            return new MethodRoutine<GetLastModifiedForLinksResponse>(
               ServiceRequestHelper.DoRequest<GamePresenceService.Client, GetLastModifiedForLinksResponse>(worker,
                GamesService.Id(),
                "GetLastModifiedForLinks",
                CreatePresenceClient,
              // Begin
              delegate(GamePresenceService.Client client, IRequest wRequest)
              {
                client.Begin_GetLastModifiedForLinks(null, null, request);
              },
              // End
              delegate(GamePresenceService.Client client)
              {
                return client.End_GetLastModifiedForLinks(null);
              }));
        }

        /// <summary>
        /// Uses the internal presence client, sending only the game reference.
        /// </summary>
        public override IRoutine RemoveGamePresence(GameRef @ref)
        {
            return new MethodRoutine(
                ServiceRequestHelper.DoRequest<GamePresenceServiceInternal.Client>(worker,
                 GamesService.Id(),
                 "RemoveGamePresence",
                 CreatePresenceInternalClient,
                 // Begin
                 delegate(GamePresenceServiceInternal.Client client, IRequest wRequest)
                 {
                   client.Begin_RemoveGamePresence(null, null, @ref);
                 },
                 // End
                 delegate(GamePresenceServiceInternal.Client client)
                 {
                   client.End_RemoveGamePresence(null);
                 }));
        }

        /// <summary>
        /// Internal call with no result that sends only the target game.
        /// </summary>
        public override IRoutine DisassociateAccountLinkages(GameRef dst)
        {
            return new MethodRoutine(
               ServiceRequestHelper.DoRequest<GameServiceInternal.Client>(worker,
                GamesService.Id(),
                "DisassociateAccountLinkages",
                CreateInternalClient,
             // Begin
             delegate(GameServiceInternal.Client client, IRequest wRequest)
             {
                 client.Begin_DisassociateAccountLinkages(null, null, dst);
             },
             // End
             delegate(GameServiceInternal.Client client)
             {
                 client.End_DisassociateAccountLinkages(null);
             }));
        }

        /// <summary>
        /// Internal call with no result. The game reference goes only into the call, not to
        /// DoRequest.
        /// </summary>
        public override IRoutine IncrementCacheVersion(GameRef @ref)
        {
            return new MethodRoutine(
               ServiceRequestHelper.DoRequest<GameServiceInternal.Client>(worker,
                GamesService.Id(),
                "IncrementCacheVersion",
                CreateInternalClient,
             // Begin
             delegate(GameServiceInternal.Client client, IRequest wRequest)
             {
                 client.Begin_IncrementCacheVersion(null, null, @ref);
             },
             // End
             delegate(GameServiceInternal.Client client)
             {
                 client.End_IncrementCacheVersion(null);
             }));
        }
#endregion Methods

    }
}
