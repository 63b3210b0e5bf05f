/*
 * Coroutine building blocks: a routine with an owner, a state, a captured exception, and Kill and
 * Step calls, plus an optional return value for routines that yield one.
 */
using System;

namespace Dalrovik.Platform.Coroutines
{
	public interface IReturn<T>
	{
		Core.Optional<T> Return
		{
			get;
		}
	}

    public enum RoutineState
    {
        Running,
        Completed,
        Killed
    }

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
