/*
 * Meets the analytics interface while discarding every report, for when nothing should be
 * recorded.
 */
namespace Dalrovik.Beast
{
    public class NullAnalyticsProvider : IAnalyticsProvider
    {
        public NullAnalyticsProvider() { }

        public void ReportServiceRequests (ServiceRequestsAnalytic analytic) { }

        public void ReportSubsystemTiming (SubsystemTimingAnalytic analytic) { }
    }
}
