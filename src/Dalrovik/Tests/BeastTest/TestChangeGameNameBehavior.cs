/*
 * Checks that renaming a game reaches both the game itself and the presence data that other games
 * read. A first game is created under one name and a second game reads its presence; after
 * ChangeDisplayName, the local object, a copy returned by StartGame, a newly made presence on the
 * second game and a presence on a new third game must all report the new name.
 */
using System.Collections;
using System.Collections.Generic;
using Dalrovik.Beast;
using Dalrovik.Beast.Games;
using Dalrovik.Platform.Coroutines;

namespace Dalrovik.Tests.BeastTest
{
    internal class TestChangeGameNameBehavior : TestBaseBeastBehavior
    {
        protected override IEnumerator HandleTest ()
        {
            yield return TestChangeName();
            
            Pass ();
        }
        
        protected IEnumerator TestChangeName() {
            var gamesService = IGameServiceFactory.CreateGameService<TestGameService>(Beast);
            var gameReq = gamesService.NewGame ("initial name");
            yield return gameReq;
            var game = gameReq.Return.Value;
            if (game.DisplayName != "initial name") {
                Fail ("should have correct initial name");
            }
            
            var presence = game.CreatePresence();
            yield return presence.Initialize();
            // Called before the second game exists, so the lookup from that game below has an
            // entry for the first game under its initial name.
            yield return presence.ForceUpdateOfOwnerPresence();
            gameReq = gamesService.NewGame ("game2");
            yield return gameReq;
            var game2 = gameReq.Return.Value;
            var game2Presences = game2.CreatePresence();
            yield return game2Presences.Initialize();
            var presenceReq = game2Presences.GetPresences(new List<GameRef> { game.Ref });
            yield return presenceReq;
            // Index 0 is the only entry, since a single GameRef was requested.
            if (presenceReq.Return.Value[0].DisplayName != "initial name") {
                Fail ("presence wrong");
            }
            
            yield return game.ChangeDisplayName ("new name");
            if (game.DisplayName != "new name") {
                Fail ("should have updated locally as well");
            }
            gameReq = gamesService.StartGame (game.Ref);
            yield return gameReq;
            game = gameReq.Return.Value;
            if (game.DisplayName != "new name") {
                Fail ("should have correct name after starting again");
            }
            
            // The old presence is disposed and a new one initialized, so this lookup goes through
            // a fresh presence rather than the one that read the old name.
            game2Presences.Dispose();
            game2Presences = game2.CreatePresence();
            yield return game2Presences.Initialize();
            presenceReq = game2Presences.GetPresences(new List<GameRef> { game.Ref });
            yield return presenceReq;
            if (presenceReq.Return.Value[0].DisplayName != "new name") {
                Fail ("presence wrong");
            }
            
            // A game created only after the rename must also see the new name, so the result
            // cannot come from anything the second game already held.
            gameReq = gamesService.NewGame ("game3");
            yield return gameReq;
            var game3 = gameReq.Return.Value;
            var game3Presences = game3.CreatePresence();
            yield return game3Presences.Initialize();
            presenceReq = game3Presences.GetPresences(new List<GameRef> { game.Ref });
            yield return presenceReq;
            if (presenceReq.Return.Value[0].DisplayName != "new name") {
                Fail ("presence wrong");
            }
        }
    }
}
