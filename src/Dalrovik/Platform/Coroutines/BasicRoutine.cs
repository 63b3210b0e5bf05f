/*
 * Shared base for routines. It holds the state and the first exception, treats Completed or Killed
 * as Done, and lets subclasses record failures through Throw.
 */
using System;

namespace Dalrovik.Platform.Coroutines
{
	public abstract class BasicRoutine : IRoutine
	{
		
		public abstract void Step();
		
		protected Exception exception;
		protected RoutineState state;
		
		public object Owner { get; set; }
		
		public Exception Exception
		{
			get { return exception; }
		}
		
		public RoutineState State
		{
			get { return state; }
		}
		
		public bool Done
		{
			get { return ( state == RoutineState.Completed || state == RoutineState.Killed ); }
		}
		
		/// <summary>
		/// Only the first exception is kept. By default Throw also kills the routine, and Kill
		/// leaves an already finished state untouched.
		/// </summary>
		protected void Throw(Exception exception, bool kill = true)
		{
			if (this.exception == null)
			{
				this.exception = exception;
			}

			if (kill)
			{
				Kill();
			}
		}
		
		public virtual void Kill()
		{
			if (Done) return;
			state = RoutineState.Killed;
		}
	}
}
