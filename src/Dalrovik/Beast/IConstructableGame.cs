/*
 * Describes a game built against a Beast, either new from a GameSetup or from an existing GameRef,
 * optionally read-only, with state set directly as named PTrees.
 */
using System.Collections.Generic;
using Dalrovik.Beast.Games;
using Dalrovik.Platform.Coroutines;

namespace Dalrovik.Beast
{
	public interface IConstructableGame
	{
		IRoutine ConstructNew(Beast beast, GameSetup setup);
		IRoutine ConstructExisting(Beast beast, GameRef @ref, bool readOnly, GameSetup setup);
		void SetState(Dictionary<string, Guts.PTree.PTree> state);
	}
}
