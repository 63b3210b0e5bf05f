using UnityEngine;
using System;

namespace Dalrovik.Platform.Coroutines
{	
	public class SplitRoutine : ListRoutine
	{
		/// <summary>
		/// How many children of a SplitRecoverableRoutine must succeed for it to succeed.
		/// </summary>
		public enum MatchOccurrence
		{
			All,
			Any
		}

        public SplitRoutine() { }
		public SplitRoutine(params object[] objects) : base(objects) { }

		/// <summary>
		/// Steps every child on each Step and completes only when all are done. An empty list
		/// completes at once.
		/// </summary>
		public override void Step()
		{
			if (Done) return;
			
			int count = 0;
			
			for (int i = 0; i < routines.Count; ++i)
			{
				IRoutine routine = routines[i];
				StepRoutine(routine);
				if (Done) return;
				
				if (routine.Done)
				{
					++count;
				}
			}
			
			if (count == routines.Count)
			{
				state = RoutineState.Completed;
			}
		}
	}
}
