/*
 * Test game service whose GetGame, NewGame and StartGame wrappers fix both generic type arguments
 * of the GameServiceImpl methods to TestGame, so callers receive TestGame instances; all
 * parameters are passed through unchanged.
 */
using System;
using Dalrovik.Beast.Internal;
using Dalrovik.Beast.Games;
using Dalrovik.Platform.Coroutines;
using System.Collections.Generic;

namespace Dalrovik.Tests.BeastTest
{
    public class TestGameService : GameServiceImpl
    {
        public IReturnRoutine< TestGame > GetGame(GameRef game, List< string > includeObjects = null)
        {
            return GetGame< TestGame, TestGame >(game, includeObjects);
        }

        public IReturnRoutine< TestGame > NewGame(string displayName, List< string > includeObjects = null, DateTime? birthday=null)
        {
            return NewGame< TestGame, TestGame >(displayName, includeObjects, birthday);
        }

        public IReturnRoutine< TestGame > StartGame(GameRef game, List< string > includeObjects = null)
        {
            return StartGame< TestGame, TestGame >(game, includeObjects);
        }
    }
}
