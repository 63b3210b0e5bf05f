using System.Collections;
using Dalrovik.Platform.Coroutines;

namespace Dalrovik.Beast.Internal
{
    /// <summary>
    /// Builds a G and creates a new game on the server with it; ret holds the game once the
    /// returned routine is done.
    /// </summary>
    internal class CreateGameWorker<G, IG> where G : IConstructableGame, IG, new()
    {
        readonly GameServiceImpl service;

        public CreateGameWorker(GameServiceImpl service)
        {
            this.service = service;
        }

        public IRoutine CreateNewGame(Return<IG> ret, GameSetup setup)
        {
            return new MethodRoutine(doCreateNewGame(ret, setup));
        }

        IEnumerator doCreateNewGame(Return<IG> ret, GameSetup setup)
        {
            var game = new G();
            yield return game.ConstructNew(service.Beast, setup);
            ret.Value = game;
        }
    }
}
