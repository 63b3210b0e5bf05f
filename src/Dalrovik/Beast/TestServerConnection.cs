/*
 * Wraps another server connection and passes requests and editor updates through to it, except
 * when a test arms a failure with MakeNextRequestFail. The next Send then returns a completed fake
 * response with that status and never reaches the wrapped connection. The armed failure is cleared
 * at that point, so later requests pass through again.
 */
using System;
using Dalrovik.Platform.Coroutines;

namespace Dalrovik.Beast
{
    public class TestServerConnection : IServerConnection
    {
        /// <summary>
        /// Stands in for a real response and carries only a status, with null data, error and
        /// extra; Step does nothing, so only Finish can complete it.
        /// </summary>
        public class FakeServerError : BasicRoutine, IServerResponse
        {
            #region IRoutine implementation
            public override void Step()
            {
            }
            #endregion

            internal void Finish()
            {
                state = RoutineState.Completed;
            }

            public FakeServerError()
            {
            }

            public byte[] Data { get { return null; } }

            public ServerResponseStatus Status { get; internal set; }
            public Exception Error { get { return null; } }
            public object Extra { get { return null; } }
        }

        /// <summary>
        /// Null means no failure is armed; only one can be pending, so calling MakeNextRequestFail
        /// twice before Send keeps just the second status.
        /// </summary>
        ServerResponseStatus? nextFailure = null;

        public TestServerConnection( IServerConnection realConnection )
        {
            this.realConnection = realConnection;
        }

        public void MakeNextRequestFail( ServerResponseStatus status )
        {
            nextFailure = status;
        }

        public IServerResponse Send( IServerRequest request )
        {
            if( nextFailure != null )
            {
                var error = new FakeServerError();
                error.Status = nextFailure.Value;
                // Step never changes state, so without this call the fake response would never
                // complete for whoever waits on it.
                error.Finish();
                // Cleared so that exactly one request fails per arming.
                nextFailure = null;
                return error;
            }

            return realConnection.Send( request );
        }

        #region IServerConnection Implementation

        public void BeginUpdateInEditor()
        {
            realConnection.BeginUpdateInEditor();
        }

        public void UpdateInEditor()
        {
            realConnection.UpdateInEditor();
        }

        public void EndUpdateInEditor()
        {
            realConnection.EndUpdateInEditor();
        }

        public void UpdateForSynchronousUse()
        {
            realConnection.UpdateForSynchronousUse();
        }
        #endregion

        public IServerConnection realConnection;
    }
}
