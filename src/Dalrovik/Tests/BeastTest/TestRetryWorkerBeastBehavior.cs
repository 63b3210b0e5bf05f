/*
 * Drives a RetryWorker through a sequence of coroutine checks against the test's Beast. It covers
 * plain work runs, refusal of a second Start while one is running, retry of TemporarilyUnavailable
 * errors, pass-through of other exceptions, work skipped after application quit, returned values,
 * and cancellation when the owning container is disposed. Each work routine records success by
 * setting lastCounter to the old counter and incrementing counter. The Fail routines count their
 * throws in failCount, which each check resets before it starts.
 */
using System.Collections;
using Dalrovik.Beast;
using Dalrovik.Beast.Internal;
using Dalrovik.Platform.Coroutines;
using UnityEngine;

namespace Dalrovik.Tests.BeastTest
{
    internal class TestRetryWorkerBeastBehavior : TestBaseBeastBehavior
    {
        /// <summary>
        /// Container bound to the test's Beast; DoDispose runs Dispose as a routine serviced
        /// through that beast, so the last check can dispose it while a retry worker is running.
        /// </summary>
        class TestDisposed : BeastContainer
        {
            public TestDisposed( Beast.Beast beast )
            {
                Beast = beast;
            }

            public IRoutine DoDispose()
            {
                return ServiceViaBeast( new MethodRoutine( doDispose() ) );
            }

            IEnumerator doDispose()
            {
                Dispose();
                yield break;
            }
        }

        /// <summary>
        /// After any successful work run counter equals lastCounter + 1, which is what most checks
        /// below test.
        /// </summary>
        int counter;
        /// <summary>
        /// The Fail routines throw until failCount reaches failNumTimes, so failNumTimes 2 with
        /// failCount 0 throws twice and succeeds on the third call.
        /// </summary>
        int failNumTimes;
        int failCount;
        int lastCounter = -1;

        IEnumerator DoWork()
        {
            lastCounter = counter;
            ++counter;
            UnityEngine.Debug.LogFormat( "counter == {0}", counter );
            yield break;
        }

        /// <summary>
        /// The one-frame delay gives the concurrent DoDispose in the final check time to cancel the
        /// worker before any work is done.
        /// </summary>
        IEnumerator WaitOneFrameThenWork()
        {
            yield return null;
            yield return DoWork();
        }

        IEnumerator DoWorkWithReturn()
        {
            lastCounter = counter;
            ++counter;
            UnityEngine.Debug.LogFormat( "counter == {0}", counter );
            // The Return value becomes req.Return on the routine returned by Start<int>, which the
            // checks compare with counter.
            yield return new Return<int>( counter );
        }

        IEnumerator FailWork()
        {
            if( failCount < failNumTimes )
            {
                failCount++;
                throw new UnrecoverableError( ErrorCode.TemporarilyUnavailable );
            }

            lastCounter = counter;
            ++counter;
            UnityEngine.Debug.LogFormat( "counter == {0}", counter );
            yield break;
        }

        IEnumerator FailWorkWithReturn()
        {
            if( failCount < failNumTimes )
            {
                failCount++;
                throw new UnrecoverableError( ErrorCode.TemporarilyUnavailable );
            }

            lastCounter = counter;
            ++counter;
            UnityEngine.Debug.LogFormat( "counter == {0}", counter );
            yield return new Return<int>( counter );
        }

        /// <summary>
        /// Counts every call, so the test can see how many times RetryWorker invoked it before
        /// giving up.
        /// </summary>
        IEnumerator FailWithException( System.Exception e )
        {
            failCount++;
            throw e;
        }

        protected override IEnumerator HandleTest()
        {
            var retry = new RetryWorker( new TestDisposed( Beast ), "TestRetryWorker" );

            yield return retry.Start( DoWork, 1 );

            if( counter != ( lastCounter + 1 ) )
            {
                Fail( string.Format( "Work did not complete: {0}", counter ) );
            }

            yield return retry.Start( DoWork, 1 );

            if( counter != ( lastCounter + 1 ) )
            {
                Fail( string.Format( "Work did not complete: {0}", counter ) );
            }

            // Left running on purpose, so the next Start on the same worker is expected to throw
            // InvalidOperationException.
            var killTest = retry.Start( DoWork, 1 );

            ShouldThrow( () =>
            {
                // -- we've got one running so this should fail
                retry.Start( DoWork, 1 );
            }, typeof( System.InvalidOperationException ) );

            // -- clean up
            killTest.Kill();

            yield return retry.Start( DoWork, 1 );

            if( counter != ( lastCounter + 1 ) )
            {
                Fail( string.Format( "Work did not complete after killing outstanding task: {0}", counter ) );
            }

            // -- test retry
            failNumTimes = 1;
            // With failNumTimes 1 and failCount 0, the first call throws and sets failCount to 1,
            // and the retried call then does the work.
            yield return retry.Start( FailWork, 1 );

            if( counter != ( lastCounter + 1 ) )
            {
                Fail( string.Format( "Work did not complete with retry: {0}", counter ) );
            }

            // Three failures are needed but Start is given 2 here, so the UnrecoverableError is
            // expected to reach the ExceptionRoutine.
            failNumTimes = 3;
            failCount = 0;

            bool threw = false;

            yield return new ExceptionRoutine( retry.Start( FailWork, 2 ) )
                .Catch<Beast.UnrecoverableError>( e =>
                {
                    threw = true;
                } );

            if( !threw )
            {
                Fail( "should have thrown after failing to retry" );
            }

            threw = false;
            failCount = 0;

            // A non-Unrecoverable exception is expected to reach the caller without a retry, which
            // the failCount check below confirms.
            yield return new ExceptionRoutine( retry.Start( () => FailWithException( new System.InvalidOperationException() ), 2 ) )
                .Catch<System.InvalidOperationException>( e =>
                 {
                     threw = true;
                 } );

            if( !threw )
            {
                Fail( "should have thrown after failing to retry #1" );
            }

            if( failCount != 1 )
            {
                Fail( "should only have called the fail method once" );
            }

            // ---- now test handling OnApplicationQuit
            killTest = retry.Start( DoWork, 1 );

            threw = false;

            // The worker started just above is expected to end without running DoWork once the
            // beast is told the application is quitting.
            Beast.NotifyOnApplicationQuit();

            int current = counter;

            yield return killTest;

            if( current != counter )
            {
                Fail( "no work shouldv'e been done" );
            }

            // --- now test with return

            var req = retry.Start<int>( DoWorkWithReturn, 1 );

            yield return req;

            if( counter != ( lastCounter + 1 ) )
            {
                Fail( string.Format( "Work did not complete with retry+result: {0}", counter ) );
            }

            if( !req.Return.HasValue || req.Return.Value != counter )
            {
                Fail( "either no return value or wrong result" );
            }

            failNumTimes = 1;
            failCount = 0;

            // failCount is reset, so exactly one TemporarilyUnavailable throw comes before the
            // returned value.
            req = retry.Start<int>( FailWorkWithReturn, 1 );

            yield return req;

            if( failCount != 1 )
            {
                Fail( "expected a failure" );
            }

            if( counter != ( lastCounter + 1 ) )
            {
                Fail( string.Format( "Work did not complete with retry+result: {0}", counter ) );
            }

            if( !req.Return.HasValue || req.Return.Value != counter )
            {
                Fail( "either no return value or wrong result" );
            }

            // --- test beast cancellation of RetryWorkers
            TestDisposed container = new TestDisposed( Beast );
            // Reset so that any work the cancelled worker still manages to run shows up as a
            // non-zero counter.
            counter = 0;
            lastCounter = -1;

            retry = new RetryWorker( container, "TestContainer" );

            // Disposal and the delayed work start together; disposing the container is expected to
            // cancel the worker during its one-frame wait.
            yield return new SplitRoutine( new object[] 
            {
                container.DoDispose(),
                retry.Start( WaitOneFrameThenWork, 1 )
            } );

            if( counter != 0 )
            {
                Fail( "retry should have cancelled and no work done" );
            }

            Pass();

            yield break;
        }
    }
}
