/*
 * Wraps another analytics provider and forwards each report only when its toggle is on; both
 * toggles start on. Subsystem timings can be narrowed further to a whitelist of type and system
 * pairs.
 */
using System.Collections.Generic;

namespace Dalrovik.Beast
{
    public class FilteredAnalyticsProvider : IAnalyticsProvider
    {
        private IAnalyticsProvider realProvider;

        public struct Metric
        {
            public string type;
            public string system;
        }

        public bool EnableReportingServiceRequests { get; set; }

        public FilteredAnalyticsProvider(IAnalyticsProvider provider)
        {
            this.realProvider = provider;
            EnableReportingServiceRequests = true;
            EnableReportingSubsystems = true;
        }

        public void ReportServiceRequests(ServiceRequestsAnalytic analytic)
        {
            if(!EnableReportingServiceRequests)
                return;

            this.realProvider.ReportServiceRequests(analytic);
        }

        public bool EnableReportingSubsystems { get; set; }

        /// <summary>
        /// Null lets every subsystem timing through, while an empty list blocks all of them.
        /// </summary>
        public List<Metric> SubsystemWhitelist { get; set; }

        public void ReportSubsystemTiming(SubsystemTimingAnalytic analytic)
        {
            if(!EnableReportingSubsystems)
                return;

            if(SubsystemWhitelist != null)
            {
                bool isInWhiteList = false;
                foreach (Metric metric in SubsystemWhitelist)
                {
                    // Both fields must match, so an entry with type load and system Config passes
                    // only that exact pair.
                    if(metric.type == analytic.type && metric.system == analytic.systemName)
                    {
                        isInWhiteList = true;
                        break;
                    }
                }

                if(!isInWhiteList)
                    return;
            }
            this.realProvider.ReportSubsystemTiming(analytic);
        }
    }
}
