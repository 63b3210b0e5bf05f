/*
 * Contract shared by all routines: owner, stored exception, state, Step and Kill.
 */
using System;

namespace Dalrovik.Platform.Coroutines {

	public interface IRoutine
	{
		object Owner { get; set; }
		Exception Exception { get; }
		RoutineState State { get; }
	    bool Done { get; }		
		void Kill();
		void Step();
	}
}
