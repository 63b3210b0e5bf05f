/*
 * Defines an analytics event, a named ParameterSet, and an error with a name and message. Each can
 * send itself through the IAnalyticsService found in ServiceRegistry, and sending does nothing
 * when that lookup returns null.
 */
using System;
using Dalrovik.Platform.Core;

namespace Dalrovik.Platform.Analytics
{
/**
 * Contains data classes for analytics data sent to the server.
 *
 */

    /// <summary>
    /// AnalyticsEvents are wrappers around gameflow data that designers and
    /// marketers are concerned about.
    /// </summary>
    public class AnalyticsEvent : ParameterSet
    {
        /// <summary>
        /// The name is fixed at construction; parameters come from the ParameterSet base.
        /// </summary>
        public AnalyticsEvent(string name)
        {
            Name = name;
        }

        public String Name { get; private set; }

        public void Send()
        {
            IAnalyticsService service = ServiceRegistry.GetService<IAnalyticsService>();
            if (service != null)
            {
                service.SendEvent(this);
            }
        }

        /// <summary>
        /// Same lookup as Send, but the event goes only to the given provider.
        /// </summary>
        public void SendToProvider(String providerId)
        {
            IAnalyticsService service = ServiceRegistry.GetService<IAnalyticsService>();
            if (service != null)
            {
                service.SendEventForProvider(providerId, this);
            }
        }
    }

    public class AnalyticsError
    {
        public AnalyticsError(string name, string message)
        {
            Name = name;
            Message = message;
        }

        public String Name { get; private set; }
        public String Message { get; private set; }

        public override string ToString()
        {
            // For example, name "Load" and message "timeout" give "Load : timeout".
            return Name + " : " + Message;
        }

        public void Send()
        {
            IAnalyticsService service = ServiceRegistry.GetService<IAnalyticsService>();
            if (service != null)
            {
                service.SendError(this);
            }
        }

        public void SendToProvider(String providerId)
        {
            IAnalyticsService service = ServiceRegistry.GetService<IAnalyticsService>();
            if (service != null)
            {
                service.SendErrorForProvider(providerId, this);
            }
        }
    }
}
