/*
 * Completes on the first Step where the Unity AsyncOperation reports isDone; a null operation
 * stores an ArgumentNullException and kills the routine at construction.
 */
using UnityEngine;
using System;

namespace Dalrovik.Platform.Coroutines
{
	public class AsyncRoutine : BasicRoutine
	{
		
		AsyncOperation async;
		
		public AsyncRoutine(AsyncOperation async)
		{
			if (async == null)
			{
				Throw(new ArgumentNullException("AsyncRoutine: Value 'async' is null!"));
				return;
			}

			this.async = async;
		}
		
		public override void Step()
		{
			if (Done) return;
			
			if (async.isDone)
			{
				state = RoutineState.Completed;
			}	
		}

	}	
}
