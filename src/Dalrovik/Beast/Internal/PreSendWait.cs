/*
 * A routine that never progresses on its own; it completes only when Finish is called, or fails
 * when DoThrow passes in an exception.
 */
using System;
using Dalrovik.Platform.Coroutines;

namespace Dalrovik.Beast.Internal
{
    internal class PreSendWait : BasicRoutine
    {
        public PreSendWait()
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
