/*
 * Receives analytics reports, with one method for service requests and one for subsystem timing.
 */
namespace Dalrovik.Beast
{
    public interface IAnalyticsProvider
    {
        void ReportServiceRequests(ServiceRequestsAnalytic analytic);
        void ReportSubsystemTiming(SubsystemTimingAnalytic analytic);
    }
}
