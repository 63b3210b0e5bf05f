using System;
using System.Collections.Generic;
using Dalrovik.Platform.Core;

namespace Dalrovik.Platform.Notification
{
    public interface INotificationService
    {
        /// <summary>
        /// Remote registration may prompt the user, and a refusal comes back as UserCanceled.
        /// </summary>
        ServiceResponse<NotificationResponseCode> RegisterForNotifications(NotificationRegistrationType type);

        bool UserAllowsLocalNotifications();
        bool UserAllowsRemoteNotifications();
        bool AreRemoteNotificationsAvailable();
        bool IsRegisteredForRemoteNotifications();
        /// <summary>
        /// The notification that launched the app, if there is one.
        /// </summary>
        Notification GetLaunchNotification();
        string GetPushToken();
        string GetPushType();

        // Try to get the number of notifications that we have received (possibly just 
        // when you launched the app, so most likely 0 or 1).  
        //
        // Returns "true" on successful query, "false" on failure (ie something went wrong.)
        bool NumberOfReceivedNotifications(out int numberOfReceivedNotifications, NotificationType type);

        // Get a specific notification.
        List<Notification> GetReceivedNotifications(NotificationType type);
        /// <summary>
        /// Removes a notification from the received list so it is not handled twice.
        /// </summary>
        void ConsumeReceivedNotification(Notification notification);
        void ConsumeAllReceivedNotifications(NotificationType type);

        // Schedule a local notification.  ScheduleLocalNotificationIn() is equivalent to passing 
        // Time.Now + time to ScheduleLocalNotificationAt.
        PlatformError<NotificationResponseCode> ScheduleLocalNotificationIn(TimeSpan time, LocalNotificationDescription notificationDescription);
        /// <summary>
        /// Takes an absolute time. The In variant adds the TimeSpan to the current time.
        /// </summary>
        PlatformError<NotificationResponseCode> ScheduleLocalNotificationAt(DateTime time, LocalNotificationDescription notificationDescription);

        // Query our currently defined notifications (any we've scheduled, presumably)
        List<Notification> GetScheduledLocalNotifications();

        // Cancel outstanding local notifications
        void CancelScheduledLocalNotification(Notification notification);
        /// <summary>
        /// Cancels all scheduled local notifications. The single-argument overload cancels one.
        /// </summary>
        void CancelScheduledLocalNotifications();

        // Wait for the next local notification - mostly intended to be used if the app was in the background
        ServiceResponse<NotificationResponseCode, int> WaitForNextLocalNotification();

        // Wait for the next remote (push) notification - mostly intended to be used if the app was in the background
        ServiceResponse<NotificationResponseCode, int> WaitForNextRemoteNotification();

        /// <summary>
        /// Sets the badge count on the app icon.
        /// </summary>
        void SetBadgeCount(int count);
    }
}
