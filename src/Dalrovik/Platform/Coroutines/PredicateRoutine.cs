/*
 * Calls its condition on each Step and completes the first time it returns true; an exception from
 * the condition is stored and kills the routine.
 */
using UnityEngine;
using System;

namespace Dalrovik.Platform.Coroutines
{
	public class PredicateRoutine : BasicRoutine
	{
		Func<bool> condition;

		public PredicateRoutine(Func<bool> condition)
		{
			if (condition == null)
			{
				Throw(new ArgumentNullException("PredicateRoutine: Value 'condition' is null!"));
				return;
			}

			this.condition = condition;
		}

		public override void Step()
		{
			if (Done) return;
			
			try
			{
				if (condition())
				{
					state = RoutineState.Completed;
				}
			}
			catch (Exception e)
			{
				Throw(e);
			}
		}
	}
}
