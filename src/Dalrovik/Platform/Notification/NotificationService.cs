/*
 * Bridges the app to a native library named "game" for registering, querying, scheduling,
 * consuming and cancelling local and remote notifications. Registration and the two wait methods
 * allocate a ServiceResponseHandle, pass its pointer with a static delegate, and return its
 * ServiceResponse at once; the matching static callback later turns the pointer back into the
 * handle and fulfils it. Synchronous queries instead wrap a Tuple container in a GCHandle, let
 * native code call back with a byte payload that the callback writes into the container, then free
 * the handle and return the container's value. Notifications arrive as JSON keyed by the numeric
 * names on Notification, and their Id is what consume and cancel send back.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;

using AOT;

using Dalrovik.Platform.Core;
using Dalrovik.Platform.Extensions;

namespace Dalrovik.Platform.Notification
{
	using Dalrovik.Platform.Core; // here, not only above, so Tuple is Core.Tuple rather than System.Tuple
	/// <summary>
	/// The Notification class.
	/// </summary>
	public class NotificationService : INotificationService
	{
		/// <summary>
		/// Gets the service identifier.
		/// </summary>
		/// <value>The service identifier.</value>
		public static string ServiceId { get { return "notification"; } }

		#region Static Callback Methods
		/// <summary>
		/// Callbacks are static and tagged MonoPInvokeCallback because under ahead-of-time
		/// compilation native code can only call back into static methods marked this way; the
		/// native side hands back the pointer it was given so the callback can find the right
		/// request.
		/// </summary>
		[MonoPInvokeCallback(typeof(OnRegisterForNotificationsDelegate))]
		private static void OnRegisterForNotificationsCallback(IntPtr handle, PlatformErrorInternal error)
		{
			// The pointer is the one RegisterForNotifications took from GCHandleAsIntPtr; when no
			// handle can be recovered the result is null and the response is not fulfilled here.
			ServiceResponseHandle<NotificationResponseCode> serviceResponseHandle = ServiceResponseHandle<NotificationResponseCode>.ServiceResponseHandleFromIntPtr(handle);
			if(serviceResponseHandle != null) {
				// The native error struct becomes a typed PlatformError, which settles the
				// ServiceResponse the caller already holds.
				serviceResponseHandle.Fulfill(PlatformError<NotificationResponseCode>.MakeFromInternal(error));
			}
		}

		/// <summary>
		/// Shared by GetLaunchNotification, GetReceivedNotifications and
		/// GetScheduledLocalNotifications; it must run before the native call returns, since each
		/// caller frees the GCHandle right after that call.
		/// </summary>
		[MonoPInvokeCallback(typeof(OnNotificationListDelegate))]
		private static void OnNotificationListCallback(IntPtr handle, int jsonBytesLength, IntPtr jsonBytes)
		{
			// A zero pointer carries no container to write into, so the payload is dropped.
			if (handle != System.IntPtr.Zero) {
				// The explicit conversion restores the GCHandle the caller allocated; its Target
				// must be a Tuple<List<Notification>>, or the cast below throws.
				System.Runtime.InteropServices.GCHandle GCHandle = (System.Runtime.InteropServices.GCHandle) handle;
				Tuple<List<Notification>> container = (Tuple<List<Notification>>) GCHandle.Target;

				// With no bytes the container keeps whatever the caller seeded it with: null for
				// the launch and scheduled queries, an empty list for received notifications.
				if (jsonBytesLength > 0) {
					var jsonText = jsonBytes.IntPtrByteArrayToString(jsonBytesLength);
					// Entries are matched by the numeric JsonProperty keys on Notification, "1"
					// for Type through "7" for Parameters; Id has a private setter and gets its
					// value here through its attribute.
					container.Item1 = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Notification>>(jsonText);
				}
			}
		}

		/// <summary>
		/// Used by both WaitForNextLocalNotification and WaitForNextRemoteNotification through one
		/// static delegate; notificationCount becomes the response's second value.
		/// </summary>
		[MonoPInvokeCallback(typeof(OnWaitForNextNotificationDelegate))]
		private static void OnWaitForNextNotificationCallback(IntPtr handle, int notificationCount, PlatformErrorInternal error)
		{
			// Same recovery as the registration callback, but with the two-value handle type the
			// wait methods create; a null handle skips fulfilment.
			ServiceResponseHandle<NotificationResponseCode, int> serviceResponseHandle = ServiceResponseHandle<NotificationResponseCode, int>.ServiceResponseHandleFromIntPtr(handle);
			if(serviceResponseHandle != null) {
				serviceResponseHandle.Fulfill(PlatformError<NotificationResponseCode>.MakeFromInternal(error),notificationCount);
			}
		}
		
		/// <summary>
		/// Serves GetPushToken and GetPushType; like the list callback it writes into a container
		/// whose GCHandle is freed as soon as the native call returns.
		/// </summary>
		[MonoPInvokeCallback(typeof(OnGetStringDelegate))]
		private static void OnGetStringCallback(IntPtr handle, int stringBytesLength, IntPtr stringBytes)
		{
			if (handle != System.IntPtr.Zero) {
				System.Runtime.InteropServices.GCHandle GCHandle = (System.Runtime.InteropServices.GCHandle) handle;
				Tuple<string> container = (Tuple<string>) GCHandle.Target;
				
				// A zero length leaves Item1 at the null the caller set, so a missing token or
				// type reaches the caller as null.
				if (stringBytesLength > 0) {
					container.Item1 = stringBytes.IntPtrByteArrayToString(stringBytesLength);
				} 
			}
		}
		#endregion
		
		#region Static External Methods
		/// <summary>
		/// Native entry points; callers convert int results with ToBool and pass enum arguments as
		/// their int values.
		/// </summary>
		[DllImport("game", EntryPoint = "BFNotificationRegisterForNotifications")]
		private static extern void BFNotificationRegisterForNotifications(OnRegisterForNotificationsDelegate callback,
		                                                                  IntPtr serviceResponseHandlePtr,
		                                                                  int registrationType);
		
		[DllImport("game", EntryPoint = "BFNotificationUserAllowsLocalNotifications")]
		private static extern int BFNotificationUserAllowsLocalNotifications();
		
		[DllImport("game", EntryPoint = "BFNotificationUserAllowsRemoteNotifications")]
		private static extern int BFNotificationUserAllowsRemoteNotifications();
		
		[DllImport("game", EntryPoint = "BFNotificationAreRemoteNotificationsAvailable")]
		private static extern int BFNotificationAreRemoteNotificationsAvailable();
		
		[DllImport("game", EntryPoint = "BFNotificationsIsRegisteredForRemoteNotifications")]
		private static extern int BFNotificationsIsRegisteredForRemoteNotifications();
		
		/// <summary>
		/// Each list query takes the callback plus the raw GCHandle pointer as its context.
		/// </summary>
		[DllImport("game", EntryPoint = "BFNotificationGetLaunchNotification")]
		private static extern void BFNotificationGetLaunchNotification(OnNotificationListDelegate callback,
		                                                               IntPtr handle);
		
		/// <summary>
		/// Returns a success value while writing the count through the out parameter.
		/// </summary>
		[DllImport("game", EntryPoint = "BFNotificationNumberOfReceivedNotifications")]
		private static extern int BFNotificationNumberOfReceivedNotifications(out int numberOfReceivedNotifications, int notificationType);
		
		[DllImport("game", EntryPoint = "BFNotificationGetReceivedNotifications")]
		private static extern int BFNotificationGetReceivedNotifications(OnNotificationListDelegate callback, 
		                                                                 IntPtr handle,
		                                                                 int notificationType);

		[DllImport("game", EntryPoint = "BFNotificationConsumeReceivedNotification")]
		private static extern void BFNotificationConsumeReceivedNotification(string id);
		
		[DllImport("game", EntryPoint = "BFNotificationConsumeAllReceivedNotifications")]
		private static extern void BFNotificationConsumeAllReceivedNotifications(int notificationType);
		
		/// <summary>
		/// Action and Message are marshaled as UTF-16 (LPWStr) with explicit lengths, while
		/// Category and the parameter arrays use default string marshaling; the key and value
		/// arrays are parallel, pairing element i of each.
		/// </summary>
		[DllImport("game", EntryPoint = "BFNotificationScheduleLocalNotificationAt")]
		private static extern PlatformErrorInternal BFNotificationScheduleLocalNotificationAt(uint epochTimeSeconds, 
		                                                                     [MarshalAs(UnmanagedType.LPWStr)] string action,
		                                                                     int actionLength,
		                                                                     [MarshalAs(UnmanagedType.LPWStr)] string message,
		                                                                     int messageLength,
		                                                                     int badgeCount,
		                                                                     string[] parameterKeys,
		                                                                     string[] parameterValues,
		                                                                     int parameterCount,
		                                                                     string category);
		
		[DllImport("game", EntryPoint = "BFNotificationGetScheduledLocalNotifications")]
		private static extern void BFNotificationGetScheduledLocalNotifications(OnNotificationListDelegate callback,
		                                                                        IntPtr handle);
		
		[DllImport("game", EntryPoint = "BFNotificationCancelScheduledLocalNotification")]
		private static extern void BFNotificationCancelScheduledLocalNotification(string id);
		
		[DllImport("game", EntryPoint = "BFNotificationCancelScheduledLocalNotifications")]
		private static extern void BFNotificationCancelScheduledLocalNotifications();
		
		[DllImport("game", EntryPoint = "BFNotificationWaitForNextLocalNotification")]
		private static extern void BFNotificationWaitForNextLocalNotification(OnWaitForNextNotificationDelegate callback,
		                                                                      IntPtr serviceResponseHandlePtr);

		[DllImport("game", EntryPoint = "BFNotificationGetPushToken")]
		private static extern void BFNotificationGetPushToken(OnGetStringDelegate callback,
		                                                      IntPtr stringHandlePtr);	

		[DllImport("game", EntryPoint = "BFNotificationGetPushType")]
		private static extern void BFNotificationGetPushType(OnGetStringDelegate callback,
		                                                      IntPtr stringHandlePtr);	

		[DllImport("game", EntryPoint = "BFNotificationWaitForNextRemoteNotification")]
	    private static extern void BFNotificationWaitForNextRemoteNotification(OnWaitForNextNotificationDelegate callback,
		                                                                      IntPtr serviceResponseHandlePtr);
		
		[DllImport("game", EntryPoint = "BFNotificationSetBadgeCount")]
		private static extern void BFNotificationSetBadgeCount(int badgeCount);
		#endregion
		
		/// <summary>
		/// The constructor is private, so callers cannot create instances with new; the class has
		/// no instance fields, only the two static delegates.
		/// </summary>
		private NotificationService() {}

		/// <summary>
		/// Registers the device to receive local and/or remote notifications.
		/// </summary>
		/// <param name="type">Type.</param>
		public ServiceResponse<NotificationResponseCode> RegisterForNotifications(NotificationRegistrationType type)
		{
			// A fresh handle per call gives each registration request its own response object.
			ServiceResponseHandle<NotificationResponseCode> serviceResponseHandle = new ServiceResponseHandle<NotificationResponseCode>();
			
			// The static delegate field is passed rather than the method so the delegate stays
			// referenced if native code answers after this call returns.
			BFNotificationRegisterForNotifications(onRegisterForNotifications,
			                                       serviceResponseHandle.GCHandleAsIntPtr,
			                                       (int)type); 
			
			// Returned before the outcome is known; it is fulfilled later when
			// OnRegisterForNotificationsCallback runs.
			return serviceResponseHandle.ServiceResponse;
		}

		/// <summary>
		/// Checks that the user has allowed the Application to send and receive Local Notifications.
		/// </summary>
		/// <returns><c>true</c>, if user allows local notifications, <c>false</c> otherwise.</returns>
		public bool UserAllowsLocalNotifications()
		{
			// The native int result is converted with ToBool; the three checks that follow use the
			// same pattern.
			int result = BFNotificationUserAllowsLocalNotifications();
			return result.ToBool();
		}

		/// <summary>
		/// Checks that the user has allowed the Application to send and receive Remote Notifications.
		/// </summary>
		/// <returns><c>true</c>, if user allows remote notifications, <c>false</c> otherwise.</returns>
		public bool UserAllowsRemoteNotifications()
		{
			int result = BFNotificationUserAllowsRemoteNotifications();
			return result.ToBool();
		}

		/// <summary>
		/// Checks that Remote Notifications are availible. (Accepted by the user and have not been disabled elsewhere)
		/// </summary>
		/// <returns><c>true</c>, if remote notifications are availible, <c>false</c> otherwise.</returns>
		public bool AreRemoteNotificationsAvailable()
		{
			int result = BFNotificationAreRemoteNotificationsAvailable();
			return result.ToBool();
		}

		/// <summary>
		/// Checks to see if the device is registered for Remote Notifications.
		/// </summary>
		/// <returns><c>true</c>, if registered for remote notifications, <c>false</c> otherwise.</returns>
		public bool IsRegisteredForRemoteNotifications()
		{
			int result = BFNotificationsIsRegisteredForRemoteNotifications();
			return result.ToBool();
		}

		/// <summary>
		/// Gets the launch notification.
		/// </summary>
		/// <returns>The launch notification.</returns>
		public Notification GetLaunchNotification()
		{
			// Seeded with null so an empty payload yields no notification.
			Tuple<List<Notification>> container = new Tuple<List<Notification>>(null);
			// The GCHandle keeps the container alive and gives native code an opaque pointer that
			// the callback turns back into it.
			System.Runtime.InteropServices.GCHandle GCHandle = System.Runtime.InteropServices.GCHandle.Alloc(container);
		
			// The method group creates a temporary delegate, which is enough here because the
			// callback is needed only while this call runs.
			BFNotificationGetLaunchNotification(OnNotificationListCallback, (IntPtr) GCHandle);
		
			// Freed immediately, so native code must have invoked the callback before returning;
			// the container stays usable because this method still references it.
			GCHandle.Free();

			Notification notification = null;
			// Only the first entry of the returned list is used as the launch notification; a null
			// list gives null.
			if(container.Item1 != null) {
				notification = container.Item1[0];
			}
			return notification;
		}

		/// <summary>
		/// Number of Received Notifications for a given NotificationType.
		/// </summary>
		/// <param name="numberOfReceivedNotifications">Number of received notifications.</param>
		/// <param name="type">Type.</param>
		public bool NumberOfReceivedNotifications(out int numberOfReceivedNotifications, NotificationType type) {
			// The enum is cast to int for the native side; the count arrives through the out
			// parameter and the bool comes from the native return value.
			return BFNotificationNumberOfReceivedNotifications(out numberOfReceivedNotifications,(int)type).ToBool();
		}

		/// <summary>
		/// Gets the received notifications from the External Handler.
		/// </summary>
		public List<Notification> GetReceivedNotifications(NotificationType type)
		{
			// Seeded with an empty list, unlike the launch and scheduled queries, so a zero-length
			// payload returns an empty list rather than null.
			Tuple<List<Notification>> container = new Tuple<List<Notification>>(new List<Notification>());
			System.Runtime.InteropServices.GCHandle GCHandle = System.Runtime.InteropServices.GCHandle.Alloc(container);

			BFNotificationGetReceivedNotifications(OnNotificationListCallback, (IntPtr) GCHandle, (int)type);

			GCHandle.Free();
			// For example, if native code reports zero bytes, the callback skips deserialization
			// and this returns the empty list seeded above.
			return container.Item1;
		}

		/// <summary>
		/// Consumes a Notification, meaning it is not availible for subsequent consumption.
		/// </summary>
		/// <param name="notification">Notification.</param>
		public void ConsumeReceivedNotification(Notification notification)
		{
			// Only the Id is sent; callers cannot set it, so the Notification must be one this
			// service returned.
			BFNotificationConsumeReceivedNotification(notification.Id);
		}

		/// <summary>
		/// Consumes all received notifications for a given notification type.
		/// </summary>
		/// <param name="type">Type.</param>
		public void ConsumeAllReceivedNotifications(NotificationType type)
		{
			BFNotificationConsumeAllReceivedNotifications((int)type);
		}

		/// <summary>
		/// Schedules a local notification in a given time span from now.
		/// </summary>
		/// <param name="timeSpan">Time span.</param>
		/// <param name="notificationDescription">LocalNotification Description.</param>
		public PlatformError<NotificationResponseCode> ScheduleLocalNotificationIn(TimeSpan timeSpan,LocalNotificationDescription notificationDescription)
		{
			// The target time is computed from local DateTime.Now; for example a 30-minute span at
			// 14:00 local gives 14:30 local, which ScheduleLocalNotificationAt then converts with
			// ToUnixTime.
			DateTime future = DateTime.Now + timeSpan;
			return ScheduleLocalNotificationAt(future,notificationDescription);
		}

		/// <summary>
		/// Schedules a local notification at a specific time.
		/// </summary>
		/// <param name="time">Time.</param>
		/// <param name="notificationDescription">LocalNotification Description.</param>
		public PlatformError<NotificationResponseCode> ScheduleLocalNotificationAt(DateTime time,LocalNotificationDescription notificationDescription)
		{
			String[] parameterKeys;
			String[] parameterValues;
			int parameterCount;
			
			// Splits the Parameters dictionary into a count and parallel key and value arrays, the
			// shape the native call expects.
			notificationDescription.Parameters.ToArrays(out parameterCount,out parameterKeys,out parameterValues);
			
			// The Unix time is cast to uint for the native signature; Action and Message lengths
			// come from NullSafeLength, an extension call that does not itself dereference the
			// string.
			PlatformErrorInternal error = BFNotificationScheduleLocalNotificationAt((uint)time.ToUnixTime(),
		                                                                 notificationDescription.Action,
		                                                                 notificationDescription.Action.NullSafeLength(),
		                                                                 notificationDescription.Message,
		                                                                 notificationDescription.Message.NullSafeLength(),
		                                                                 notificationDescription.BadgeCount,
		                                                                 parameterKeys,
		                                                                 parameterValues,
		                                                                 parameterCount,
		                                                                 notificationDescription.Category);
			// Scheduling is synchronous: the native call returns its error directly instead of
			// through a callback.
			return PlatformError<NotificationResponseCode>.MakeFromInternal(error);
		}

		/// <summary>
		/// Gets the scheduled local notifications.
		/// </summary>
		public List<Notification> GetScheduledLocalNotifications()
		{
			// Seeded with null, so when no bytes are reported the method returns null rather than
			// an empty list.
			Tuple<List<Notification>> container = new Tuple<List<Notification>>(null);
			System.Runtime.InteropServices.GCHandle GCHandle = System.Runtime.InteropServices.GCHandle.Alloc(container);
			
			BFNotificationGetScheduledLocalNotifications(OnNotificationListCallback, (IntPtr) GCHandle);
			
			// As in the other list queries, the callback must have run by now.
			GCHandle.Free();
			return container.Item1;
		}

		/// <summary>
		/// Cancels a scheduled local notification.
		/// </summary>
		/// <param name="notification">Notification.</param>
		public void CancelScheduledLocalNotification(Notification notification)
		{
			// Cancels by Id, so the Notification should come from GetScheduledLocalNotifications
			// to carry the native Id.
			BFNotificationCancelScheduledLocalNotification(notification.Id);
		}

		/// <summary>
		/// Cancels all scheduled local notifications.
		/// </summary>
		public void CancelScheduledLocalNotifications()
		{
			BFNotificationCancelScheduledLocalNotifications();
		}

		/// <summary>
		/// Waits for the next local notification. This notification is then Auto-Consumed
		/// </summary>
		public ServiceResponse<NotificationResponseCode, int> WaitForNextLocalNotification()
		{
			// Two-value handle: the error plus the notification count from
			// OnWaitForNextNotificationCallback.
			ServiceResponseHandle<NotificationResponseCode,int> serviceResponseHandle = new ServiceResponseHandle<NotificationResponseCode,int>();
			
			// Uses the shared static delegate so it outlives this call while native code waits.
			BFNotificationWaitForNextLocalNotification(onWaitForNextNotification,
			                                       serviceResponseHandle.GCHandleAsIntPtr); 
			
			return serviceResponseHandle.ServiceResponse;
		}

		/// <summary>
		/// Gets the push token.
		/// </summary>
		public string GetPushToken()
		{
			// Seeded with null, so a zero-length reply returns a null token.
			Tuple<string> container = Tuple.Create<string>(null);
			System.Runtime.InteropServices.GCHandle GCHandle = System.Runtime.InteropServices.GCHandle.Alloc(container);

			BFNotificationGetPushToken(OnGetStringCallback, (IntPtr) GCHandle);

			// Freed right after the call, so the token must have been delivered by the callback
			// before the native call returned.
			GCHandle.Free();                                   	
			return container.Item1;
		}

		/// <summary>
		/// Gets the device push type.
		/// </summary>
		public string GetPushType()
		{
			// Same container pattern as GetPushToken, through the same OnGetStringCallback.
			Tuple<string> container = Tuple.Create<string>(null);
			System.Runtime.InteropServices.GCHandle GCHandle = System.Runtime.InteropServices.GCHandle.Alloc(container);
			
			BFNotificationGetPushType(OnGetStringCallback, (IntPtr) GCHandle);
			
			GCHandle.Free();                                   	
			return container.Item1;	
		}

		/// <summary>
		/// Waits for the next remote notification.
		/// </summary>
		public ServiceResponse<NotificationResponseCode, int> WaitForNextRemoteNotification()
		{
			// Mirrors WaitForNextLocalNotification and shares its callback, so both waits yield
			// responses of the same shape.
			ServiceResponseHandle<NotificationResponseCode,int> serviceResponseHandle = new ServiceResponseHandle<NotificationResponseCode,int>();
			
			BFNotificationWaitForNextRemoteNotification(onWaitForNextNotification,
			                                           serviceResponseHandle.GCHandleAsIntPtr); 
			
			return serviceResponseHandle.ServiceResponse;
		}

		/// <summary>
		/// Sets the badge count, effectively changing the badge number on the App Icon.
		/// </summary>
		public void SetBadgeCount(int badgeCount)
		{
			BFNotificationSetBadgeCount(badgeCount);
		}
		
		/// <summary>
		/// The delegate signatures fix the native callback layout: a context pointer first, then a
		/// byte length and a pointer to that many bytes.
		/// </summary>
		private delegate void OnNotificationListDelegate(IntPtr handle,int jsonBytesLength, IntPtr jsonBytes);
		private delegate void OnRegisterForNotificationsDelegate(IntPtr handle, PlatformErrorInternal error);
		private delegate void OnWaitForNextNotificationDelegate(IntPtr handle,int notificationCount, PlatformErrorInternal error);
		private delegate void OnGetStringDelegate(IntPtr handle,int stringBytesLength, IntPtr stringBytes);

		// Native code may call these back after the call returns, so the delegates must outlive the call.
		private static readonly OnRegisterForNotificationsDelegate onRegisterForNotifications = OnRegisterForNotificationsCallback;
		/// <summary>
		/// Shared by the local and remote wait methods; RegisterForNotifications uses the field
		/// above.
		/// </summary>
		private static readonly OnWaitForNextNotificationDelegate onWaitForNextNotification = OnWaitForNextNotificationCallback;
	}
}
