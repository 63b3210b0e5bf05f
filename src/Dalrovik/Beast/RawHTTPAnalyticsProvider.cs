/*
 * Posts each server-request analytic as JSON to a fixed endpoint, paired with the device account's
 * service id; subsystem timings are dropped.
 */
using System;
using BestHTTP;

namespace Dalrovik.Beast
{
    public class RawHTTPAnalyticsProvider : IAnalyticsProvider
    {
        IAccountProvider deviceAccount;
        Uri endpoint;

        private struct AnalyticBody
        {
            public ServiceRequestsAnalytic analytic;
            public string installId;
        }

        public RawHTTPAnalyticsProvider (Uri url, IAccountProvider deviceAccount)
        {
            this.deviceAccount = deviceAccount;
            this.endpoint = url;
        }

        public void ReportServiceRequests (ServiceRequestsAnalytic analytic)
        {
            HTTPRequest request = new HTTPRequest(endpoint, HTTPMethods.Post);
            // Unlike PlatformAnalyticsProvider, this reads deviceAccount without a null check, so
            // a device account is required. The request is sent without waiting for its response.
            request.RawData = JsonHelpers.Serialize(new AnalyticBody(){ analytic = analytic, installId = deviceAccount.Ref.ServiceId }, true);
            request.Send();
        }

        public void ReportSubsystemTiming (SubsystemTimingAnalytic analytic) { }
    }
}
