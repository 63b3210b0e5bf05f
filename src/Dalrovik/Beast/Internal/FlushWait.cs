/*
 * A routine whose Step does nothing, so it stays pending until its holder calls Finish to complete
 * it or DoThrow to fail it.
 */
using System;
using Dalrovik.Platform.Coroutines;

namespace Dalrovik.Beast.Internal
{
    internal class FlushWait : BasicRoutine
    {
        public FlushWait()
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
