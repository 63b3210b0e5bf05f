using System;
using System.Collections;
using System.Collections.Generic;
using Dalrovik.Platform.Core;

namespace Dalrovik.Platform.Coroutines
{
	/// <summary>
	/// Method routine.
	/// Returns an Optional<T>, where T is the expected return type.
	///
	/// Be sure to return from your coroutine as such:
	/// return new Return<T>(obj);
	/// (where T is the type of obj)
	/// </summary>
	public class MethodRoutine<T> : MethodRoutine, IReturn<T>, IReturnRoutine<T>
	{
		/// <summary>
		/// Stays unset if the iterator ends without yielding a Return&lt;T&gt;.
		/// </summary>
		protected Optional<T> ret = new Optional<T>();
		
		public MethodRoutine(System.Collections.IEnumerator enumerator) : base(enumerator) { }
		
		public Optional<T> Return { get { return ret; } }

		/// <summary>
		/// Replaces the base check, so a plain Return is not accepted here and ends as a bad yield.
		/// </summary>
		protected override void AnalyzeReturn(object value)
		{
			if (value == null) return;
			
			Type retType = value.GetType();
			
			//look for Return<TT>
			if (!retType.IsGenericType || retType.GetGenericTypeDefinition() != typeof(Return<>)) return;
			Type[] genericArgs = retType.GetGenericArguments();
			if (genericArgs.Length != 1) return;
			
			//is TT == T where T is what we are expecting?
			if (genericArgs[0] != typeof(T))
			{
				Throw(new TypeMismatchException("MethodRoutine<T>: Return type does not match expected type!"));
				return;
			}
			
			ret.Set((value as Return<T>).Value);
			state = RoutineState.Completed;
		}
	}
}
