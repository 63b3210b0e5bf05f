/*
 * Writes analytics to the environment's debug log instead of sending them anywhere.
 */
namespace Dalrovik.Beast
{
    public class LoggerAnalyticsProvider : IAnalyticsProvider
    {
        private IEnvironment environ;

        public LoggerAnalyticsProvider(IEnvironment environ)
        {
            this.environ = environ;
        }

        public void ReportServiceRequests(ServiceRequestsAnalytic analytic)
        {
            // The placeholders are swapped: {1} is the method list and {0} the elapsed seconds
            // times 1000, so 0.1234 s prints as 123ms.
            environ.Logger.Debug("[Beast] sent: [{1}] ({0:f0}ms)", analytic.elapsed * 1000.0, analytic.serviceMethods);
        }

        public void ReportSubsystemTiming(SubsystemTimingAnalytic analytic)
        {
            // don't log insanely fast operations
            if(analytic.elapsed < 0.005f)
                return;

            // time-since-start subtracts the elapsed time from the current app time, giving the
            // moment the operation began.
            environ.Logger.Debug(
                "[Beast] {0} '{1}' status: {2:f0}ms, retries={3}, exception={4}, time-since-start={5:f2}s, id={6}",
                analytic.type,
                analytic.systemName,
                analytic.elapsed * 1000.0,
                analytic.retryCount,
                analytic.exception,
                environ.RealtimeSinceAppStart - analytic.elapsed,
                analytic.objectId
            );
        }
    }
}
