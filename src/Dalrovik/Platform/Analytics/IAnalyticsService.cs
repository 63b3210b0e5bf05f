/*
 * Analytics covering session control, user id and attribute association, and sending events and
 * errors. Most operations come in a general form and a ForProvider form that takes a provider id,
 * and GetProviders lists those ids.
 */
using System.Collections.Generic;
using Dalrovik.Platform.Core;

namespace Dalrovik.Platform.Analytics
{
    public interface IAnalyticsService
    {
        void StartSession();
        void StopSession();
        bool IsSessionActive();

        List<string> GetProviders();

        void AssociateUserId(string userId);
        void AssociateUserIdForProvider(string providerId, string userId);
        void AssociateUserInformation(ParameterSet userInformation);
        void AssociateUserInformationForProvider(string providerId, ParameterSet userInformation);
        /// <summary>
        /// Disassociation takes a list of attribute keys rather than a ParameterSet.
        /// </summary>
        void DisassociateUserInformation(List<string> keys);
        void DisassociateUserInformationForProvider(string providerId, List<string> keys);

        void SendEvent(string eventName);
        void SendEvent(AnalyticsEvent analyticsEvent);
        void SendEventForProvider(string providerId, AnalyticsEvent analyticsEvent);

        void SendError(string errorName, string message);
        void SendError(AnalyticsError error);
        void SendErrorForProvider(string providerId, AnalyticsError error);
    }
}
