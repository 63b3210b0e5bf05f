using System;

namespace Dalrovik.Platform.Coroutines
{
	/// <summary>
	/// Steps every child like SplitRoutine, but a failing child does not kill it: once all
	/// children are done it completes if enough of them succeeded (all, or any one of them, as
	/// MatchOccurrence says) and otherwise fails with the first child's exception.
	/// </summary>
	public class SplitRecoverableRoutine : ListRoutine
	{
		private SplitRoutine.MatchOccurrence occurrence;

		public SplitRecoverableRoutine(SplitRoutine.MatchOccurrence occurrence, params object[] objects) : base(objects)
		{
			this.occurrence = occurrence;
		}

		public override void Step()
		{
			if (Done) return;

			int done = 0;
			int failed = 0;
			Exception firstFailure = null;

			for (int i = 0; i < routines.Count; ++i)
			{
				IRoutine routine = routines[i];
				StepRoutine(routine, false);
				if (Done) return;

				if (routine.Done)
				{
					++done;
					if (routine.Exception != null)
					{
						++failed;
						firstFailure = firstFailure ?? routine.Exception;
					}
				}
			}

			if (done < routines.Count) return;

			bool succeeded = occurrence == SplitRoutine.MatchOccurrence.All
				? failed == 0
				: failed < routines.Count || routines.Count == 0;

			if (succeeded)
			{
				state = RoutineState.Completed;
			}
			else
			{
				Throw(firstFailure);
			}
		}
	}
}
