/*
 * Turns a yielded or added value into an IRoutine by checking its type in a fixed order. It
 * returns null for null, for unknown types and for any UnityEngine.Object.
 */
using UnityEngine;
using System.Threading;
using System.Collections;

namespace Dalrovik.Platform.Coroutines
{

	public static class RoutineFactory
	{
		public static bool IsUnsupportedType(object value)
		{
			return (value == null || typeof(Object).IsAssignableFrom(value.GetType()));
		}
		
		public static IRoutine Make(object yielded)
		{
			if (IsUnsupportedType(yielded))
			{
				return null;
			}
			
			// IRoutine is tested first, so an existing routine is returned as is rather than
			// wrapped, even if it is also an IEnumerator.
			if (yielded is IRoutine)
			{
				return yielded as IRoutine;
			}
			
			if (yielded is IEnumerator)
			{
				return new MethodRoutine(yielded as IEnumerator);
			}

			if (yielded is System.Action)
			{
				return new LambdaRoutine(yielded as System.Action);
			}
			
			if (yielded is AsyncOperation)
			{
				return new AsyncRoutine(yielded as AsyncOperation);
			}

            if (yielded is EventWaitHandle)
            {
                return new EventWaitHandleRoutine(yielded as EventWaitHandle);
            }

			return null;
		}
	}
}
