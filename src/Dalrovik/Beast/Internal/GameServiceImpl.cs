/*
 * Implements the game service on top of the Beast instance: server time, its change request and
 * flushing pass straight through, while game loading, creation, listing and resetting run as
 * routines. Public methods build a GameSetup or request data, wrap an iterator in a MethodRoutine
 * and pass it to ServiceViaBeast. The iterators hand the work to worker classes or to
 * GamesService. GetGame and StartGame share doExistingGame and differ in read-only mode and in the
 * account providers they attach.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Dalrovik.Beast;
using Dalrovik.Beast.Accounts;
using Dalrovik.Beast.Core;
using Dalrovik.Beast.Games;
using Dalrovik.Beast.Internal;
using Dalrovik.Guts.Logging;
using Dalrovik.Platform.Coroutines;

using GameState = System.Collections.Generic.Dictionary<string, Dalrovik.Guts.PTree.PTree>;

namespace Dalrovik.Beast.Internal
{
 

    public class GameServiceImpl : BeastContainer, IGameService, IInternalGameService
    {
        public DateTime CurrentServerTime
        {
            get { return Beast.CurrentServerTime; }
        }

        public IServerTimeChangedRequest WaitForServerTimeChange()
        {
            return Beast.WaitForServerTimeChange();
        }

        public IRoutine Flush()
        {
            return Beast.Flush();
        }

        /// <summary>
        /// Without a given persistence, linked-game data goes through file persistence under one
        /// fixed name.
        /// </summary>
        public IReturnRoutine<List<ILinkedGame>> InternalGetLinkedGames(IPersistenceStrategy persistence = null)
        {
            if (persistence == null)
            {
                persistence = new FilePersistenceStrategy(Beast, "linkedgamespresence.oc");
            }

            var worker = new GetLinkedGamesWorker(this, persistence);
            // Only account providers with a non-null reference are passed to the worker.
            return worker.GetLinkedGames(Beast.AccountProviders.Select(p => p.Ref).Where(r => r != null).ToList());
        }

        public IReturnRoutine<List<ILinkedGame>> GetLinkedGames()
        {
            return InternalGetLinkedGames();
        }
        /// <summary>
        /// Loads read-only and, unlike StartGame, attaches no account providers to the setup.
        /// </summary>
        public IReturnRoutine<IG> GetGame<G, IG>(GameRef game, List<string> includeObjects) where G : IConstructableGame, IG, new()
        {

            var setup = new GameSetup();

            // Copies the list so later changes by the caller don't reach the setup.
            if (includeObjects != null) setup.IncludeObjects = new List<String>(includeObjects);

            return ServiceViaBeast(new MethodRoutine<IG>(doExistingGame<G, IG>(game, true, setup)));
        }

        /// <summary>
        /// Read-only loads have their state set to default after fetching; the game keeps the
        /// objects the load included.
        /// </summary>
        IEnumerator doExistingGame<G, IG>(GameRef @ref, bool readOnly, GameSetup setup) where G : IConstructableGame, IG, new()
        {

            var ret = new Return<IG>();

            var getGame = new GameGetWorker<G, IG>(this);
            var getGameReq = getGame.GetGame(ret, @ref, readOnly, setup);

            yield return getGameReq;

            // The cast holds because G is constrained to IConstructableGame; a null result is
            // passed on unchanged.
            if (readOnly && ret.Value != null) (ret.Value as IConstructableGame).SetState(default(GameState));

            // The worker filled ret during the previous step; yielding it hands the game back as
            // the result.
            yield return ret;

        }


        public IReturnRoutine<IG> NewGame<G, IG>(string displayName, List<string> includeObjects, DateTime? birthday = null) where G : IConstructableGame, IG, new()
        {

            // New games need at least one device account; unlike StartGame, the disabled flag is
            // not checked here.
            var accountProviders = Beast.AccountProviders.Where(p => p.Type == AccountType.Device).ToList();

            if (accountProviders.Count == 0)
            {
                // Thrown at once by the call itself, before any routine is created or run.
                throw new InvalidOperationException("GameService.NewGame - missing device account(s)");
            }

            var setup = new GameSetup();
            setup.AccountProviders = accountProviders;
            setup.DisplayName = displayName;
            setup.Birthday = birthday;

            if (includeObjects != null) setup.IncludeObjects = new List<String>(includeObjects);

            return ServiceViaBeast(new MethodRoutine<IG>(doNewGame<G, IG>(setup)));
        }



        IEnumerator doNewGame<G, IG>(GameSetup setup) where G : IConstructableGame, IG, new()
        {

            var ret = new Return<IG>();
            var createGameWorker = new CreateGameWorker<G, IG>(this);
            var req = createGameWorker.CreateNewGame(ret, setup);
            yield return req;

            yield return ret;
        }



        public IReturnRoutine<IG> StartGame<G, IG>(GameRef game, List<string> includeObjects) where G : IConstructableGame, IG, new()
        {
            var setup = new GameSetup();
            if (includeObjects != null) setup.IncludeObjects = new List<String>(includeObjects);
            // Every enabled provider goes with a started game, whatever its type.
            setup.AccountProviders = Beast.AccountProviders.Where(p => !p.Disabled).ToList();
            return ServiceViaBeast(new MethodRoutine<IG>(doExistingGame<G, IG>(game, false, setup)));
        }

        public IReturnRoutine<IProfanityFilter> CreateProfanityFilter()
        {
            // Passes a null config to the overload below and returns the routine from Initialize
            // rather than the filter itself.
            return CreateProfanityFilter(null).Initialize();
        }
        public ProfanityFilterImpl CreateProfanityFilter(ProfanityFilterImpl.Config? config = null)
        {
            // The filter gets the Beast this service holds at creation time.
            return new ProfanityFilterImpl(config) { Beast = this.Beast };
        }

        IEnumerator doResetToDefaultState(GameRef gameRef)
        {

            var service = Beast.GetImmediateService<GamesService>();

            yield return service.ResetGameToDefaultState(Beast.Environment.CurrentClientVersion.Version, gameRef);
        }

        IEnumerator doResetGameToState(GameRef gameRef, Dictionary<string, Guts.PTree.PTree> objectPTrees)
        {
            // Each tree becomes a JSON string under its original key before the request; an empty
            // dictionary sends an empty map.
            var encodedObjects = new Dictionary<string, string>();
            foreach (var pair in objectPTrees)
            {
                encodedObjects[pair.Key] = JsonHelpers.SerializeString(pair.Value, false);
            }

            var service = Beast.GetImmediateService<GamesService>();

            yield return service.ResetGameToState(Beast.Environment.CurrentClientVersion.Version, gameRef, encodedObjects);
        }

        /// <summary>
        /// Replaces the Beast that later calls on this service read.
        /// </summary>
        public void SetBeast(Beast beast)
        {
            Beast = beast;
        }

        public IRoutine ResetGameToDefaultState(GameRef gameRef)
        {
            return ServiceViaBeast(new MethodRoutine(doResetToDefaultState(gameRef)));
        }

        public IRoutine ResetGameToState(GameRef gameRef, Dictionary<string, Guts.PTree.PTree> objectPTrees)
        {
            return ServiceViaBeast(new MethodRoutine(doResetGameToState(gameRef, objectPTrees)));
        }
    }
}
