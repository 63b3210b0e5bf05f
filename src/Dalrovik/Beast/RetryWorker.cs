/*
 * Runs a coroutine of work on Beast, retrying it with exponential backoff when it fails with a
 * connection-type error. Start wraps RunWork in a MethodRoutine and hands it to ServiceViaBeast.
 * RunWork runs each attempt through SendWork, which catches UnrecoverableError, reports timing
 * analytics and returns only the retryable failures. Between attempts, RunWork steps an
 * ExponentialBackoff enumerator and stops once attempts exceed retryCount, the backoff runs out,
 * or the worker, its owner or Beast goes away. Only one run may be active at a time, and
 * application quit kills it.
 */
using System;
using System.Collections;
using Dalrovik.Platform.Coroutines;
using Dalrovik.Beast.Internal;

namespace Dalrovik.Beast
{
    public class RetryWorker : BeastContainer
    {
        public delegate IEnumerator DoWork();
        delegate bool IsFinished();

        /// <summary>
        /// Copied into an UnrecoverableError's empty Context and reported as the analytics
        /// systemName.
        /// </summary>
        string context;
        IBeastContainer owner;

        IRoutine runLoop;

        /// <summary>
        /// First eight characters of a new GUID, reported as the analytics objectId to tell this
        /// worker's timings apart.
        /// </summary>
        string id;

        public RetryWorker(IBeastContainer owner, string context)
        {
            this.context = context;
            Beast = owner.Beast;
            this.owner = owner;
            id = System.Guid.NewGuid().ToString().Substring(0, 8);
        }

        public bool Started
        {
            get
            {
                // Becomes false again once the loop is done, so the same worker can be started
                // again after each run ends.
                return runLoop != null && runLoop.Done == false;
            }
        }

        /// <summary>
        /// Start trying to run the work routine, with the supplied number of attempts
        /// </summary>
        /// <returns>an IReturnRoutine representing the work</returns>
        /// <param name="work">Work to attempt</param>
        /// <param name="retryCount">Retry count</param>
        /// <typeparam name="T">The type returned by the work routine.</typeparam>
        public IReturnRoutine<T> Start<T>(DoWork work, int retryCount = 1)
        {
            if (Started)
            {
                throw new InvalidOperationException("Cannot start work when work is already in progress");
            }

            // Replacing runLoop here is safe only because the Started check above has ruled out a
            // run still in progress.
            runLoop = new MethodRoutine<T>(RunWork<T>(retryCount, work));
            ServiceViaBeast(runLoop);

            return runLoop as IReturnRoutine<T>;
        }

        /// <summary>
        /// Start trying to run the work routine, with the supplied number of attempts
        /// </summary>
        /// <returns>An IRoutine representing the work</returns>
        /// <param name="work">Work to attempt</param>
        /// <param name="retryCount">Retry count</param>
        public IRoutine Start(DoWork work, int retryCount = 1)
        {
            if (Started)
            {
                throw new InvalidOperationException("Cannot start work when work is already in progress");
            }

            runLoop = new MethodRoutine(RunWork(retryCount, work));
            ServiceViaBeast(runLoop);

            return runLoop;
        }

        IEnumerator SendWork(IRoutine work, int retryCount)
        {
            var start = DateTime.UtcNow;
            Exception thrown = null;
            // Each attempt records its own start time, so the reported elapsed time covers one
            // attempt and not the whole retry sequence.
            ExceptionRoutine c = new ExceptionRoutine(work);
            // Handler for UnrecoverableError: it keeps the error, fills in this worker's context
            // if the error has none and reports the timing. It then rethrows the error unless the
            // Reason is NoConnection or TemporarilyUnavailable, the only two reasons that can lead
            // to a retry.
            yield return c.Catch<UnrecoverableError>((e) =>
                {
                    thrown = e;
                    if (String.IsNullOrEmpty(e.Context))
                    {
                        e.Context = context;
                    }

                    SendWorkAnalytic(start, retryCount, e);

                    switch(e.Reason)
                    {
                        case ErrorCode.NoConnection:
                        case ErrorCode.TemporarilyUnavailable:
                            break;
                        default:
                            throw e;
                    }
                }).Catch<CancelledException>((e) =>
                {
                    // Cancellation is passed on unchanged instead of being treated as a retryable
                    // failure.
                    throw e;
                });

            if (thrown == null)
            {
                // Success is reported with a null exception; a retryable failure was already
                // reported inside the catch handler.
                SendWorkAnalytic(start, retryCount, null);
            }

            if (thrown != null)
            {
                // Hands the retryable error back to RunWork. On success nothing is returned, so
                // the caller sees Return.HasValue as false.
                yield return new Return<Exception>(thrown);
            }
        }

        private void SendWorkAnalytic(DateTime start, int retryCount, Exception thrown)
        {
            var end = DateTime.UtcNow;
            var elapsed = end.Subtract(start);
            // Rounded to milliseconds; for example, 1.23456 seconds is reported as 1.235.
            float elapsedSeconds = (float)Math.Round(elapsed.TotalSeconds, 3);

            Beast.Analytics.ReportSubsystemTiming(new SubsystemTimingAnalytic
                {
                    type = "RetryWorker",
                    systemName = context,
                    objectId = id,
                    elapsed = elapsedSeconds,
                    retryCount = retryCount,
                    exception = (thrown == null ? null : thrown.ToString())
                });
        }

        /// <summary>
        /// Attempt loop for work that yields a value of type T. With retryCount 1, attempt 0 fails
        /// and attempts becomes 1, which is not above 1, so it waits one backoff step. Attempt 1
        /// then fails, attempts becomes 2, and the next check throws that last error. The work
        /// therefore gets at most retryCount + 1 tries, or fewer if the backoff enumerator ends
        /// first.
        /// </summary>
        IEnumerator RunWork<T>(int retryCount, DoWork realWork)
        {
            int attempts = 0;
            bool backoffDone = false;
            Exception backoffException = null;
            IEnumerator backoff = ExponentialBackoff.Do(Beast, retryCount);
            IsFinished IsFinished = () => Disposed || owner.Disposed || attempts > retryCount || backoffDone || Beast.IsShutdown;

            while (true)
            {
                if (IsFinished())
                {
                    // If the owner is still alive, running out of tries raises the last retryable
                    // error, or a CancelledException if no attempt failed, such as when shutdown
                    // came before the first try. If the owner is disposed, the loop ends quietly.
                    if (owner.Disposed == false)
                    {
                        if (backoffException == null)
                        {
                            backoffException = new CancelledException();
                        }

                        throw backoffException;
                    }

                    yield break;
                }

                var work = new MethodRoutine<T>(realWork());
                var sendWork = new MethodRoutine<Exception>(SendWork(work, attempts));

                yield return sendWork;

                // An exception here means a NoConnection or TemporarilyUnavailable failure; any
                // other UnrecoverableError was already rethrown inside SendWork.
                backoffException = sendWork.Return.HasValue ? sendWork.Return.Value : null;

                if (backoffException == null)
                {
                    // The work succeeded but returned no value, so the loop ends without a result.
                    if (work.Return.HasValue == false)
                    {
                        yield break;
                    }

                    yield return new Return<T>(work.Return.Value);
                }

                attempts++;

                // Once the backoff enumerator is exhausted, backoffDone latches true and the next
                // IsFinished check ends the loop.
                backoffDone = backoffDone || backoff.MoveNext() == false;

                if (IsFinished() == false)
                {
                    // Pairs the current backoff step with a predicate on IsFinished in an
                    // AnyRoutine, so the pause can end early on disposal or shutdown rather than
                    // only when the delay passes.
                    yield return new AnyRoutine(backoff.Current, new PredicateRoutine(() => IsFinished()));
                }
            }
        }

        /// <summary>
        /// Same loop as the generic version, but any successful attempt simply ends the routine,
        /// since there is no result to pass on.
        /// </summary>
        IEnumerator RunWork(int retryCount, DoWork realWork)
        {
            int attempts = 0;
            bool backoffDone = false;
            Exception backoffException = null;
            IEnumerator backoff = ExponentialBackoff.Do(Beast, retryCount);
            IsFinished IsFinished = () => Disposed || owner.Disposed || attempts > retryCount || backoffDone || Beast.IsShutdown;

            while (true)
            {
                if (IsFinished())
                {
                    if (owner.Disposed == false)
                    {
                        if (backoffException == null)
                        {
                            backoffException = new CancelledException();
                        }

                        throw backoffException;
                    }

                    yield break;
                }

                var work = new MethodRoutine(realWork());
                var sendWork = new MethodRoutine<Exception>(SendWork(work, attempts));

                yield return sendWork;

                backoffException = sendWork.Return.HasValue ? sendWork.Return.Value : null;

                if (backoffException == null)
                {
                    yield break;
                }

                attempts++;

                backoffDone = backoffDone || backoff.MoveNext() == false;

                if (IsFinished() == false)
                {
                    yield return new AnyRoutine(backoff.Current, new PredicateRoutine(() => IsFinished()));
                }
            }
        }

        protected override void OnApplicationQuit()
        {
            base.OnApplicationQuit();
            // Killing the loop and clearing runLoop leaves Started false after quit.
            if (Started)
            {
                runLoop.Kill();
                runLoop = null;
            }
        }

    }
}
