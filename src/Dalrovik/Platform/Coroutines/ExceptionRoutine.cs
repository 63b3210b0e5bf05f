/*
 * Runs one child routine with try/catch/finally-style handling. Catch registers one handler per
 * exception type and Finally sets one cleanup action, both chainable. Each Step advances the child
 * without letting its exception propagate. On a child exception, it kills the child, runs the
 * first matching handler and then the finally action. It completes only if a handler took the
 * exception and nothing threw; otherwise it keeps an exception. On normal completion, it runs the
 * finally action and ends killed if that throws.
 */
using System;
using System.Collections.Generic;

namespace Dalrovik.Platform.Coroutines
{
	public class ExceptionRoutine : ContainerRoutine
	{
		protected IRoutine routine;
		protected Dictionary<Type, Action<Exception>> catchMethods = new Dictionary<Type, Action<Exception>>();
		protected Action finallyMethod;
		
		public ExceptionRoutine(object value)
		{
			routine = RoutineFactory.Make(value);
			
			if (routine == null)
			{
				Throw(new ArgumentException("ExceptionRoutine: Unable to create an IRoutine from an object!"));
				return;
			}
			
			SetOwner(routine);
		}
		
		public ExceptionRoutine Catch<T>(Action<T> handler) where T : Exception
		{
			if (Done) return this;

			if (handler == null)
			{
				Throw(new ArgumentNullException("ExceptionRoutine: Value 'handler' is null!"));
				return this;
			}
			
			Type exceptionType = typeof(T);
			
			if (catchMethods.ContainsKey(exceptionType))
			{
				Throw(new ArgumentException(string.Format("ExceptionRoutine: Catch method already registered for type '{0}'!", exceptionType.FullName)));
				return this;
			}

			// Matching is done later with IsAssignableFrom, so a handler for a base type also
			// catches derived exceptions.
			catchMethods.Add(exceptionType, x => handler(x as T));
			
			return this;
		}
		
		public ExceptionRoutine Finally(Action handler)
		{
			if (Done) return this;

			if (handler == null)
			{
				Throw(new ArgumentNullException("ExceptionRoutine: Value 'handler' is null!"));
				return this;
			}
			
			if (finallyMethod != null)
			{
				Throw(new ArgumentException("ExceptionRoutine: Finally method is already set!"));
				return this;
			}
			
			finallyMethod = handler;
			
			return this;
		}
		
		public override void Kill()
		{
			
			if (Done) return;
			
			state = RoutineState.Killed;
			
			KillRoutine(routine);
			
		}
	
		public override void Step()
		{
			
			if (Done) return;
			
			StepRoutine(routine, false);
			
			if (Done) return;
			
			if (routine.Exception != null)
			{

				Action<Exception> catchMethod = null;
				// The first match in dictionary enumeration order wins, and that order is not
				// defined to be registration order, so overlapping types such as Exception and
				// ArgumentException may pick either handler.
				foreach (var entry in catchMethods)
				{
					if (entry.Key.IsAssignableFrom(routine.Exception.GetType()))
					{
						catchMethod = entry.Value;
						break;
					}
				}
			
				Exception storedException = routine.Exception;
				bool caughtAnException = false;

				// Kill marks this routine killed before the handlers run, so the later Throw(...,
				// false) only records the exception, and a handled one overrides the state to
				// Completed.
				Kill();
				
				if (catchMethod != null)
				{
					try
					{
						catchMethod(storedException);
					}
					catch (Exception e)
					{
						storedException = e;
						caughtAnException = true;
					}
				}

				if (finallyMethod != null)
				{
					try
					{
						finallyMethod();
					}
					catch (Exception e)
					{
						storedException = e;
						caughtAnException = true;
					}
				}
				
				if (catchMethod == null || caughtAnException)
				{
					Throw(storedException, false);
				}
				else
				{
					state = RoutineState.Completed;
				}
				
			}
			else if (routine.Done)
			{
			
				state = RoutineState.Completed;
				
				Exception finallyException = null;
				
				if (finallyMethod != null)
				{
					try
					{
						finallyMethod();
					}
					catch (Exception e)
					{
						finallyException = e;
					}
				}
				
				// The state is already Completed here and flips to Killed only when the finally
				// action threw.
				if (finallyException != null)
				{
					Throw(finallyException, false);
					state = RoutineState.Killed;
				}
				
			}
		}
	}
}
