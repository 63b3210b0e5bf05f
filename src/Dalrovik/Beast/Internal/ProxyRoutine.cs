/*
 * Wraps an existing routine so callers get a view of it that they can kill without touching it.
 * State, completion, exception and, in the generic form, the return value are read through from
 * the tracked routine, and a local killed flag overrides them. Kill never reaches the tracked
 * routine, and Step does nothing, so the wrapped work must be advanced elsewhere.
 */
namespace Dalrovik.Beast.Internal
{
    internal class ProxyRoutine : Dalrovik.Platform.Coroutines.IRoutine
    {
        private Dalrovik.Platform.Coroutines.IRoutine tracking;
        /// <summary>
        /// Set only by Kill. Once it is true, State reports Killed and Done is true whatever the
        /// tracked routine is doing.
        /// </summary>
        private bool killed;
        public ProxyRoutine(Dalrovik.Platform.Coroutines.IRoutine tracking)
        {
            this.tracking = tracking;
        }
        #region IRoutine implementation
        /// <summary>
        /// Stored only; nothing in this class reads it.
        /// </summary>
        public object Owner {
            get;
            set;
        }

        public System.Exception Exception {
            get {
                return tracking.Exception;
            }
        }

        public Dalrovik.Platform.Coroutines.RoutineState State {
            get {
                if(this.killed) {
                    return Dalrovik.Platform.Coroutines.RoutineState.Killed;
                }
                return tracking.State;
            }
        }

        public bool Done {
            get {
                return killed || tracking.Done;
            }
        }

        public virtual void Kill()
        {
            // A routine that has already finished keeps reporting the tracked routine's final
            // state instead of switching to Killed.
            if (Done) {
                return;
            }
            this.killed = true;
        }

        /// <summary>
        /// Empty, because all progress comes from the tracked routine; stepping the proxy changes
        /// nothing.
        /// </summary>
        public void Step()
        {
        }
        #endregion
    }
    internal class ProxyRoutine<T> : Dalrovik.Platform.Coroutines.IReturn<T>, Dalrovik.Platform.Coroutines.IRoutine, Dalrovik.Platform.Coroutines.IReturnRoutine<T>
    {
        private Dalrovik.Platform.Coroutines.IReturnRoutine<T> tracking;
        private bool killed;
        public ProxyRoutine(Dalrovik.Platform.Coroutines.IReturnRoutine<T> tracking)
        {
            this.tracking = tracking;
        }
        #region IRoutine implementation
        public object Owner {
            get;
            set;
        }

        public System.Exception Exception {
            get {
                return tracking.Exception;
            }
        }

        public Dalrovik.Platform.Coroutines.RoutineState State {
            get {
                if(this.killed) {
                    return Dalrovik.Platform.Coroutines.RoutineState.Killed;
                }
                return tracking.State;
            }
        }

        public bool Done {
            get {
                return killed || tracking.Done;
            }
        }

        /// <summary>
        /// Same rule as the non-generic form: killing marks only this proxy, and the tracked
        /// routine keeps running.
        /// </summary>
        public virtual void Kill()
        {
            if (Done) {
                return;
            }
            this.killed = true;
        }

    public void Step()
        {
        }
        #endregion
        #region IReturn implementation
        /// <summary>
        /// Read straight from the tracked routine, so a killed proxy still exposes any value the
        /// tracked routine goes on to produce.
        /// </summary>
        public Dalrovik.Platform.Core.Optional<T> Return {
            get {
                return tracking.Return;
            }
        }
        #endregion
    }
}
