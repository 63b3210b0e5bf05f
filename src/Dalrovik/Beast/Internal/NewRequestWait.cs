/*
 * A manually completed routine: Step never advances it, so it waits until Finish marks it
 * completed or DoThrow fails it with an exception.
 */
using System;
using Dalrovik.Platform.Coroutines;

namespace Dalrovik.Beast.Internal
{
    internal class NewRequestWait : BasicRoutine
    {
        public NewRequestWait()
        {
        }

        public override void Step()
        {
            // Does nothing -- completed through Finish
        }

        internal void Finish()
        {
            state = RoutineState.Completed;
        }

        internal void DoThrow(Exception e)
        {
            Throw(e, true);
        }
    }
}
