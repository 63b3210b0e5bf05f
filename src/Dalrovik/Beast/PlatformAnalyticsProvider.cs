/*
 * Turns each analytic into a platform analytics event and sends it. Server requests become
 * BEAST_REQUEST and subsystem timings become BEAST_SUBSYSTEM. Each event is tagged with the
 * session id and, when a device account was given, its service id as installId. Request events
 * always go out, but subsystem timings under 5 ms are dropped.
 */
using System;
using System.Collections.Generic;
using Dalrovik.Platform.Analytics;

namespace Dalrovik.Beast
{
    public class PlatformAnalyticsProvider : IAnalyticsProvider
    {
        private IEnvironment environ;
        private IAccountProvider deviceAccount;

        public PlatformAnalyticsProvider(IEnvironment environ, IAccountProvider deviceAccount)
        {
            this.environ = environ;
            this.deviceAccount = deviceAccount;
        }

        public void ReportServiceRequests(ServiceRequestsAnalytic analytic)
        {
            AnalyticsEvent e = new AnalyticsEvent("BEAST_REQUEST");
            // deviceAccount may be null, since Beast passes the first Device-type provider or
            // null, so installId is optional.
            if (deviceAccount != null)
               e.Add("installId", deviceAccount.Ref.ServiceId);

            // Subtracting elapsed gives the time since start at which the request began: 12.5 s
            // now minus 0.25 s elapsed records 12.25.
            e.Add("timeSinceStart", environ.RealtimeSinceAppStart - analytic.elapsed, 3);
            e.Add("sessionId", environ.SessionID);

            e.Add("retryCount", analytic.retryCount);
            e.Add("elapsed", analytic.elapsed, 3);
            e.Add("byteSize", analytic.byteSize);
            e.Add("batchCount", analytic.batchCount);
            e.Add("requestSequence", analytic.requestSequence);
            e.Add("serviceMethods", analytic.serviceMethods);

            e.Add("responseSize", analytic.responseSize);
            e.Add("responseStatus", analytic.responseStatus.ToString());
            if(analytic.responseException != null)
            {
                e.Add("responseException", analytic.responseException);
            }

            // Status code, server message and keep-alive are added only when the extra data is an
            // HTTP response; other response types leave them out.
            if (analytic.responseExtra != null && analytic.responseExtra is IServerResponseExtraHttp)
            {
                IServerResponseExtraHttp extra = analytic.responseExtra as IServerResponseExtraHttp;
                e.Add("statusCode", extra.StatusCode);
                e.Add("serverMessage", extra.ServerMessage);

                List<string> values;
                // Only the first value of the connection header is recorded, and only when the
                // header exists with at least one value.
                if(extra.Headers != null && extra.Headers.TryGetValue("connection", out values) && values.Count > 0)
                {
                    e.Add("keepAlive", values[0] /* ie. keep-alive, close */);
                }
            }

            e.Send();
        }

        public void ReportSubsystemTiming(SubsystemTimingAnalytic analytic)
        {
            // don't report insanely fast operations
            if(analytic.elapsed < 0.005f)
                return;

            AnalyticsEvent e = new AnalyticsEvent("BEAST_SUBSYSTEM");
            if (deviceAccount != null)
                e.Add("installId", deviceAccount.Ref.ServiceId);

            // objectId is added only when it is non-empty.
            if(!String.IsNullOrEmpty(analytic.objectId))
            {
                e.Add("objectId", analytic.objectId);
            }
            e.Add("sessionId", environ.SessionID);

            e.Add("type", analytic.type);
            e.Add("system", analytic.systemName);
            e.Add("retryCount", analytic.retryCount);

            e.Add("elapsed", analytic.elapsed, 3);
            e.Add("timeSinceStart", environ.RealtimeSinceAppStart - analytic.elapsed, 3);

            if(analytic.exception != null)
            {
                e.Add("exception", analytic.exception);
            }

            e.Send();
        }
    }
}
