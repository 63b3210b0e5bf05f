/*
 * Base for routines that hold an ordered list of children, built from arbitrary objects by
 * RoutineFactory and claimed through SetOwner. Kill marks this routine killed and kills each child
 * it owns; subclasses decide how Step walks the list.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Dalrovik.Platform.Coroutines {

	public abstract class ListRoutine : ContainerRoutine
	{
		protected List<IRoutine> routines = new List<IRoutine>();

		public ListRoutine() { }
		
		public ListRoutine(params object[] objects)
		{
			BuildRoutines(objects);
		}

		protected void BuildRoutines(IEnumerable<object> objects)
		{
			if (Done) return;
			
			if (objects == null)
			{
				Throw(new ArgumentNullException("ListRoutine: Value 'objects' is null!"));
				return;
			}

			Func<object, bool> addRoutine = delegate(object _x)
			{
				IRoutine routine = RoutineFactory.Make(_x);
				
				if (routine == null)
				{
					Throw(new ArgumentException("ListRoutine: Unable to create an IRoutine from an object!"));
					return false;
				}

				SetOwner(routine);
				
				routines.Add(routine);
				
				return true;
			};
			
			foreach (object obj in objects)
			{
				// An IEnumerable<object> argument is flattened one level into its items, so
				// Add(new List<object>{a, b}) adds a and b; an object that is both an enumerable
				// and an IRoutine is rejected.
				if (obj is IEnumerable<object>)
				{
					IEnumerable<object> enumerable = obj as IEnumerable<object>;
					
					if (enumerable is IRoutine)
					{
						Throw(new ArgumentException("ListRoutine: Passing an IEnumerable<object> that is also an IRoutine is not supported!"));
						return;
					}
					
					foreach (object innerObj in enumerable)
					{
						// Building stops at the first item that cannot become a routine, and
						// children added before it stay in the list.
						if (!addRoutine(innerObj))
						{
							return;
						}
					}
				}
				else
				{
					if (!addRoutine(obj))
					{
						return;
					}
				}
			}
		}
		
		public void Add(params object[] objects)
		{
			BuildRoutines(objects);
		}
	
		protected void KillChildren()
		{
			for (int i = 0; i < routines.Count; ++i)
				KillRoutine(routines[i]);
		}
	
		public override void Kill()
		{	
			if (Done) return;
		
			state = RoutineState.Killed;
		
			KillChildren();
		}
	}
	
}
