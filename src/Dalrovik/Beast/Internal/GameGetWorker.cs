using System.Collections;
using Dalrovik.Beast.Games;
using Dalrovik.Platform.Coroutines;

namespace Dalrovik.Beast.Internal
{
    /// <summary>
    /// Builds a G and loads an existing game into it (started, or read-only); ret holds the game
    /// once the returned routine is done.
    /// </summary>
    internal class GameGetWorker<G, IG> where G : IConstructableGame, IG, new()
    {
        readonly GameServiceImpl service;

        public GameGetWorker(GameServiceImpl service)
        {
            this.service = service;
        }

        public IRoutine GetGame(Return<IG> ret, GameRef @ref, bool readOnly, GameSetup setup)
        {
            return new MethodRoutine(doGetGame(ret, @ref, readOnly, setup));
        }

        IEnumerator doGetGame(Return<IG> ret, GameRef @ref, bool readOnly, GameSetup setup)
        {
            var game = new G();
            yield return game.ConstructExisting(service.Beast, @ref, readOnly, setup);
            ret.Value = game;
        }
    }
}
