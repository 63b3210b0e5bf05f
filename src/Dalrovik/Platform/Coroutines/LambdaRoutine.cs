/*
 * Runs its action once, on the first Step, and then completes; if the action throws, the exception
 * is stored and the routine is killed.
 */
using UnityEngine;
using System;

namespace Dalrovik.Platform.Coroutines
{
	public class LambdaRoutine : BasicRoutine
	{
		Action action;
		
		public LambdaRoutine(Action action)
		{
			if (action == null)
			{
				Throw(new ArgumentNullException("LambdaRoutine: Value 'action' is null!"));
				return;
			}
			
			this.action = action;
		}
		
		public override void Step()
		{
			if (Done) return;
			
			try
			{
				action();
				state = RoutineState.Completed;
			}
			catch (Exception e)
			{
				Throw(e);
			}
		}
	}

}
