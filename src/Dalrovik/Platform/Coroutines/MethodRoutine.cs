using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Dalrovik.Platform.Coroutines
{
	/// <summary>
	/// Method routine.
	///
	/// Be sure to return from your coroutine as such:
	/// return new Return<T>(obj);
	/// (where T is the type of obj)
	/// </summary>
	public class MethodRoutine : ContainerRoutine
	{
		protected System.Collections.IEnumerator enumerator;
		protected IRoutine yielded;

		protected MethodRoutine() { }

		public MethodRoutine(System.Collections.IEnumerator enumerator)
		{
			if (enumerator == null)
			{
				Throw(new ArgumentNullException("MethodRoutine: Value 'enumerator' is null!"));
				return;
			}

			this.enumerator = enumerator;
		}
	
		public override void Kill()
		{			
			if (Done) return;
			
			state = RoutineState.Killed;
		
			KillRoutine(yielded);
		}
	
		/// <summary>
		/// If you really need to run logic as soon as possible, MaxSteps
		/// allows for some amount of coroutine looping (up to MaxStep, of course)
		/// such that when the inner coroutine is finished all of the logic following
		/// it will run in the same Step call.
		/// </summary>
		public override void Step()
		{
			if (Done) return;

			using (new CoroutineCallstackPopper())
			{
				// With no pending child, the iterator resumes. Yielding null leaves nothing
				// pending, so the iterator resumes on the next Step.
				if (yielded == null)
				{
					MoveNext();
				}

				if (!Done)
				{
					int numSteps = 0;

					// A child that finishes in the same Step resumes the iterator at once, e.g.
					// three Actions yielded in a row all run in one Step. The pre-increment ends
					// the loop at numSteps 100, so there are at most 99 child steps per Step.
					while ( (yielded != null && !Done) && (++numSteps < MaxSteps) )
					{
						StepRoutine(yielded);
	
						if (Done) break;
					
						if (yielded.Done)
						{
							MoveNext();
						}
						else
						{
							break;							
						}	
					}

					// Reaching the cap means a child is still pending; it is stepped on the next
					// Step.
					if (numSteps == MaxSteps && yielded != null)
					{
						Debug.LogErrorFormat("MethodRoutine reached the max number of steps ({0}), but still encountering a '{1}' that claims to be 'Done'\nTurn on the METHOD_ROUTINE_TEST define to see where it was instantiated.",
								MaxSteps, yielded.GetType().FullName);
					}
				} 
			}
		}
		
		const int MaxSteps = 100;
		
		
		protected virtual void MoveNext()
		{
			try {
				yielded = null;
				
				// Once the iterator has ended, Current is not read.
				if (!enumerator.MoveNext() && !Done)
				{
					state = RoutineState.Completed;
				}
				
				if (!Done)
				{
					// Return is checked before the factory, because the factory turns a Return
					// into null.
					AnalyzeReturn(enumerator.Current);
				}
				
				if (!Done)
				{	
					object obj = enumerator.Current;
		
					if (obj != null)
					{
						yielded = RoutineFactory.Make(obj);
							
						if (yielded != null)
						{
							SetOwner(yielded);
						}
						else
						{
							// Unsupported yields, including Unity objects, kill the routine with
							// BadYieldException.
							Throw(new BadYieldException(string.Concat("MethodRoutine: Yielded a value that is not an IRoutine or an IReturn: ", obj.GetType().Name, " ", (obj is Return).ToString())));
						}
					}
				}
			}
			catch (Exception e)
			{
				// Exceptions from the iterator body kill this routine.
				Throw(e);
			}
		}
		
		protected virtual void AnalyzeReturn(object value)
		{
			if (value is Return)
			{
				state = RoutineState.Completed;
			}
		}
	}
}
