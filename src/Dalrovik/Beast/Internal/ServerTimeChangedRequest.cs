using System;
using Dalrovik.Platform.Coroutines;

namespace Dalrovik.Beast.Internal
{
    /// <summary>
    /// Simple routine that lets us provide access to the NewTime and LastTime before the operation
    /// is truly finished, simulating an asynchronous server change.
    /// </summary>
    internal class ServerTimeChangedRequest : BasicRoutine, IServerTimeChangedRequest
    {
        public ServerTimeChangedRequest()
        {
        }

        public DateTime LastTime { get; internal set; }

        public DateTime NewTime { get; internal set; }

        public override void Step()
        {
            // Does nothing -- completed through Finish
        }

        /// <summary>
        /// Marks the routine done without a result; the owner must set NewTime and LastTime before
        /// calling this, since readers may poll them earlier.
        /// </summary>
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
