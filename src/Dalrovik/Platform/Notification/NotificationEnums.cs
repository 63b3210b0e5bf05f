using System;
using Dalrovik.Platform.Core;

namespace Dalrovik.Platform.Notification
{
    // Whether our notification is just locally scheduled, or includes remote 
    // (push) notifications.
    public enum NotificationRegistrationType
    {
        Local,
        /// <summary>
        /// LocalAndRemote also registers for push notifications.
        /// </summary>
        LocalAndRemote
    }

    // Error codes we can return
    public enum NotificationResponseCode
    {
		Invalid = -1,
		/// <summary>
		/// Success here only means the async operation itself succeeded. Check
		/// ServiceResponse.Error first to know it started.
		/// </summary>
		Success = 0,	// For async responses - note this doesn't indicate success of starting the async op- check ServiceResponse.Error first.
        ServiceNotInitialized = 1,
        RequestInFlight = 2,
        /// <summary>
        /// Treat this as a call that is not yet available, not as a failure.
        /// </summary>
        Unimplemented = 3,    //< An *intentionally* unimplemented API call.  Should be nonexistent by release.
        RemoteNotificationsUnavailable = 4,
        TokenRefreshFailed = 5, //< The OS could not produce a valid push token for the app.
        UserCanceled = 6, //< The user pressed "No thanks" when prompted to enable notifications.
		InternalError = 7,
		PlatformError = 8,
    }

    public enum NotificationType
    {
        /// <summary>
        /// None stands for neither local nor remote.
        /// </summary>
        None,
        Local,
        Remote
    }
}
