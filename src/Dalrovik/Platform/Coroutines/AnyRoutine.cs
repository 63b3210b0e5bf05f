/*
 * Completes as soon as any one child finishes, then kills the other children it owns; an empty
 * list completes on the first Step.
 */
using UnityEngine;

namespace Dalrovik.Platform.Coroutines
{
	public class AnyRoutine : ListRoutine
	{
		public AnyRoutine() { }
		public AnyRoutine(params object[] objects) : base( objects ){ }
		
		public override void Step()
		{
			if (Done) return;
			
			if (routines.Count == 0)
			{
				state = RoutineState.Completed;
				return;
			}
			
			for (int i = 0; i < routines.Count; ++i)
			{
				IRoutine routine = routines[i];
				StepRoutine( routine );
				// A child's exception is passed up through StepRoutine, which kills this routine,
				// so it returns without marking completion.
				if (Done) return;
				
				if (routine.Done)
				{
					state = RoutineState.Completed;
					KillChildren();
					return;
				}
			}
		}
	}

}
