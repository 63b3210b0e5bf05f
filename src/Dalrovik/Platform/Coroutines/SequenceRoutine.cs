/*
 * Steps children one after another and moves to the next child within the same Step once one
 * finishes. It completes after the last child, and an empty list completes at once.
 */
using UnityEngine;
using System;

namespace Dalrovik.Platform.Coroutines
{
	public class SequenceRoutine : ListRoutine
	{
		protected int index = 0;

		public SequenceRoutine() { }
		public SequenceRoutine(params object[] objects) : base(objects) { }

		public override void Step()
		{
			if (Done) return;
			
			while (index < routines.Count)
			{
				IRoutine routine = routines[index];
				StepRoutine(routine);
				if (Done) return;
				
				if (!routine.Done)
				{
					break;
				}
				++index;
			}
			
			if (index == routines.Count)
			{
				state = RoutineState.Completed;
			}
		}
	}
}
