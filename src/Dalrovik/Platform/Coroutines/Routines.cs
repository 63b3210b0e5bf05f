/*
 * Top-level scheduler that owns a list of routines, each with an optional marker, and advances
 * them in Update. Add and AddWithMarker build routines through RoutineFactory and throw when none
 * can be made. The kill methods affect only routines this collection owns. Update steps routines
 * in list order and stops at the first one holding an exception. It then removes finished or
 * failed entries, and finally passes that exception to ExceptionHandler or rethrows it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Dalrovik.Platform.Core;

namespace Dalrovik.Platform.Coroutines
{
	public class Routines
	{
		class Routine
		{
			public IRoutine routine;
			public Optional<object> marker = new Optional<object>();

			public Routine(IRoutine routine)
			{
				this.routine = routine;
			}

			public Routine(IRoutine routine, object marker)
			{
				this.routine = routine;
				this.marker.Set(marker);
			}
		}

		private List<Routine> routines = new List<Routine>();

		public int Count
		{
			get { return routines.Count; }
		}

		public Action<Exception> ExceptionHandler { get; set; }

		public Routines() { }
		
		~Routines()
		{
			KillAll();
		}

		protected void SetOwner(IRoutine routine)
		{
			if (routine != null && routine.Owner == null)
			{
				routine.Owner = this;
			}
		}

		protected void KillRoutine(IRoutine routine)
		{
			if (routine != null && routine.Owner == this && !routine.Done)
			{
				routine.Kill();
			}
		}
		
		/// <summary>
		/// A routine owned by another container stays in the list but is never stepped here.
		/// </summary>
		protected void StepRoutine(IRoutine routine)
		{
			if (routine != null && routine.Owner == this && !routine.Done)
			{
				routine.Step();
			}
		}
		
		public IRoutine Add(object value)
		{
			IRoutine routine = RoutineFactory.Make(value);
			
			if (routine == null)
			{
				throw new System.ArgumentNullException("Routines: Unable to create an IRoutine from an object!");
			}

			SetOwner(routine);

			routines.Add(new Routine(routine));
			
			return routine;
		}
		
		public IRoutine AddWithMarker(object value, object marker)
		{
			IRoutine routine = RoutineFactory.Make(value);
			
			if (routine == null)
			{
				throw new System.ArgumentNullException("Routines: Unable to create an IRoutine from an object!");
			}

			SetOwner(routine);
			
			routines.Add(new Routine(routine, marker));
			
			return routine;
		}
		
		public void Kill(IRoutine routine)
		{
			KillRoutine(routine);
		}
		
		public void KillByMarker(object marker)
		{
			foreach (Routine r in routines)
			{
				// Markers are compared by reference with ==, so a string marker must be the same
				// instance, not just equal text.
				if ((bool)r.marker && r.marker.Value == marker)
				{
					KillRoutine(r.routine);
				}
			}
		}
		
		public void KillAll()
		{
			for (int i = 0; i < routines.Count; ++i)
				KillRoutine(routines[i].routine);
		}
		
		public void Update()
		{
			Exception caughtException = null;
			
			// Once one routine fails, the routines after it are not stepped this frame, but the
			// failed one is still removed below.
			for (int i = 0; i < routines.Count; ++i)
			{
				var r = routines[i].routine;
				
				StepRoutine(r);
				
				if (r.Exception != null)	
				{
					caughtException = r.Exception;
					break;
				}
			}
			
			routines.RemoveAll(delegate(Routine routine) {
				return routine.routine.Done || routine.routine.Exception != null;
			});
			
			if (caughtException != null)
			{
				if (ExceptionHandler != null)
				{
					ExceptionHandler(caughtException);
				}
				else
				{
					throw caughtException;
				}
			}
		}
	}
}
