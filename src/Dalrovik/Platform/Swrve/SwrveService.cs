/*
 * Wraps a native "game" library's Swrve functions behind ISwrveService: each public method turns
 * its arguments into primitives or flat parallel arrays, calls the matching extern, and wraps the
 * returned PlatformErrorInternal with PlatformError<SwrveResponseCode>.MakeFromInternal. Two paths
 * run from native back into managed code. RefreshResources passes native a handle pointer, and
 * OnResponseCallback later turns that pointer back into the handle and fulfils the pending
 * response. The message-dismissed callback is registered on the first session start; it parses
 * JSON into DeepLinkData and forwards it to whichever ISwrveService the ServiceRegistry returns.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Linq;
using AOT;
using Dalrovik.Platform.Core;
using Newtonsoft.Json.Linq;
using Dalrovik.Platform.Extensions;

namespace Dalrovik.Platform.Swrve
{
	public class SwrveService : ISwrveService
	{
		/// <summary>
		/// The constructor is private, so code outside this class cannot create an instance with
		/// new.
		/// </summary>
		private SwrveService()
		{
		}

		public static string ServiceId
		{
			get { return "swrve"; }
		}

		/// <summary>
		/// OnMessageDismissedCallback calls this with the deep links parsed from native JSON; while
		/// it is null, dismissals are parsed and then dropped.
		/// </summary>
		public Action<DeepLinkData[]> MessageDismissedHandler { get; set; }

#region C Interface
		
		[DllImport("game")]
		static extern void BFSwrveStartSession();
		
		[DllImport("game")]
		static extern PlatformErrorInternal BFSwrveStartSessionForUser(string userID);

		[DllImport("game")]
		static extern int BFSwrveIsSessionActive();

		/// <summary>
		/// Keys and values go to native as two parallel arrays with an explicit count, so entry i
		/// of attributeKeys belongs with entry i of attributeValues.
		/// </summary>
		[DllImport("game")]
		static extern void BFSwrveSetResourceDefaults(string resourceName, int numAttributes, string[] attributeKeys, string[] attributeValues);

		// C# cannot differentiate between overloads that have the same params but different return types.
		// Hence, create 4 different function names to subvert this. Otherwise would have overloaded GetResourceAttribute.
		[DllImport("game")]
		static extern PlatformErrorInternal BFSwrveGetResourceAttributeAsString(string resourceName, string attributeName, out string attribute);
		
		[DllImport("game")]
		static extern PlatformErrorInternal BFSwrveGetResourceAttributeAsFloat(string resourceName, string attributeName, out float attribute);

		[DllImport("game")]
		static extern PlatformErrorInternal BFSwrveGetResourceAttributeAsInt(string resourceName, string attributeName, out int attribute);

		/// <summary>
		/// The bool comes back through an int out parameter, and GetResourceAttributeAsBool
		/// converts it with ToBool.
		/// </summary>
		[DllImport("game")]
		static extern PlatformErrorInternal BFSwrveGetResourceAttributeAsBool(string resourceName, string attributeName, out int attribute);

		/// <summary>
		/// Native code calls this when an asynchronous request finishes, passing back the handle
		/// pointer it was given and the resulting error.
		/// </summary>
		delegate void OnResponseDelegate (IntPtr handle, PlatformErrorInternal error);
		delegate void OnMessageDismissedDelegate(string jsonString);

		// Native code keeps this callback and calls it later, so the delegate must outlive the call.
		private static readonly OnMessageDismissedDelegate onMessageDismissed = OnMessageDismissedCallback;

		[DllImport("game")]
		static extern void BFSwrveRefreshResources(OnResponseDelegate callback, System.IntPtr handle);

		[DllImport("game", EntryPoint="BFSwrveCanShowInAppMessageForEvent")]
		static extern PlatformErrorInternal BFSwrveCanShowInAppMessageForEvent(string eventName, out int canShowInAppMessageForEvent);

		[DllImport("game")]
		static extern PlatformErrorInternal BFSwrveDismissInAppMessage();
		
		[DllImport("game")]
		static extern PlatformErrorInternal BFSwrveSendEvent(string eventName);

		[DllImport("game", EntryPoint="BFSwrveSendEventWithPayload")]
		static extern PlatformErrorInternal BFSwrveSendEventWithPayload(string eventName, int numValues, string[] payloadKeys, string[] payloadValues);

		[DllImport("game")]
		static extern PlatformErrorInternal BFSwrveSendPurchasedItemEvent(string itemID, string currencyID, float cost, int quantity);

		[DllImport("game")]
		static extern PlatformErrorInternal BFSwrveSendCurrencyGivenEvent(string currencyID, float quantity);

		/// <summary>
		/// Rewards and currencies each travel as a count plus parallel key and value arrays.
		/// </summary>
		[DllImport("game")]
		static extern PlatformErrorInternal BFSwrveSendUnvalidatedIAPEvent(
			int numRewards, string[] rewardsKeys, long[] rewardsValues, 
			int numCurrencies, string[] currenciesKeys, long[] currenciesValues, 
			double premiumCost, string currencyID, string productID, int quantity);

		[DllImport("game")]
		static extern PlatformErrorInternal BFSwrveAssociateUserId(string userId);

		[DllImport("game")]
		static extern PlatformErrorInternal BFSwrveAssociateUserInformation(int count, string[] keys, string[] values);

		[DllImport("game")]
		static extern PlatformErrorInternal BFSwrveDisassociateUserInformation(int count, string[] keys);

		[DllImport("game", CharSet = CharSet.Ansi)]
		static extern void BFSwrveRegisterForMessageDismissedCallback(OnMessageDismissedDelegate callback);

#endregion

#region native callback

		[MonoPInvokeCallback(typeof(OnResponseDelegate))]
		static void OnResponseCallback(IntPtr handle, PlatformErrorInternal error)
		{
			// The pointer is the one RefreshResources took from GCHandleAsIntPtr; here it is
			// turned back into the managed handle object.
			var serviceResponseHandle = ServiceResponseHandle<SwrveResponseCode>.ServiceResponseHandleFromIntPtr(handle);

			// If the pointer does not resolve to a handle, the error is discarded and nothing is
			// fulfilled.
			if (serviceResponseHandle != null)
			{
				serviceResponseHandle.Fulfill(PlatformError<SwrveResponseCode>.MakeFromInternal(error));
			}
		}

		[MonoPInvokeCallback(typeof(OnMessageDismissedDelegate))]
		static void OnMessageDismissedCallback (string jsonString)
		{
			// Parsing happens before the handler check, so the JSON is parsed even when nobody is
			// listening.
			DeepLinkData[] services = Newtonsoft.Json.JsonConvert.DeserializeObject<DeepLinkData[]>(jsonString);
			// The callback is static and has no instance, so it looks the service up in the
			// ServiceRegistry; a null service or a null handler means the dismissal goes nowhere.
			ISwrveService service = ServiceRegistry.GetService<ISwrveService>();
			if (service != null && service.MessageDismissedHandler != null)
			{
				service.MessageDismissedHandler(services);
        	}
		}

#endregion

#region service functions
		/// <summary>
		/// The first StartSession or StartSessionForUser call on this instance sets this flag, so
		/// later starts do not register the dismissal callback again.
		/// </summary>
		private bool m_sessionStartPreviouslyInvoked;

		private void RegisterDismissCallbackToNative()
		{
			if (m_sessionStartPreviouslyInvoked == false) 
			{
				// As we should only register ourselves once.
				m_sessionStartPreviouslyInvoked = true;
				// This passes the static readonly field, not a new delegate, so the delegate
				// native code keeps stays referenced for as long as the type is loaded.
				BFSwrveRegisterForMessageDismissedCallback (onMessageDismissed);
			}
		}

		public void StartSession()
		{
			BFSwrveStartSession ();
			// Registration happens after the native session start, and only on the first call.
			RegisterDismissCallbackToNative ();
		}

		public PlatformError<SwrveResponseCode> StartSessionForUser(string userID)
		{
			PlatformErrorInternal result = BFSwrveStartSessionForUser (userID);
			// The callback is registered even when the start returned an error, because the result
			// is only checked by the caller afterwards.
			RegisterDismissCallbackToNative ();
			return PlatformError<SwrveResponseCode>.MakeFromInternal (result);
		}

		public bool IsSessionActive()
		{
			return BFSwrveIsSessionActive().ToBool();
		}

		public void SetResouceDefaults(string resourceName, Dictionary<string, string> attributes)
		{
			// A Dictionary enumerates Keys and Values in the same order, so the copied arrays line
			// up by index: {"a":"1","b":"2"} gives a count of 2, ["a","b"] and ["1","2"]. An empty
			// dictionary sends a count of 0 and empty arrays.
			int count = attributes.Count;
			string[] keys = new string[count];
			string[] values = new string[count];
			attributes.Keys.CopyTo(keys, 0);
			attributes.Values.CopyTo(values, 0);

			BFSwrveSetResourceDefaults (resourceName, count, keys, values);
		}

		public PlatformError<SwrveResponseCode> GetResourceAttributeAsString(string resourceName, string attributeName, out string attribute)
		{
			PlatformErrorInternal result = BFSwrveGetResourceAttributeAsString (resourceName, attributeName, out attribute);
			return PlatformError<SwrveResponseCode>.MakeFromInternal (result);
		}

		public PlatformError<SwrveResponseCode> GetResourceAttributeAsFloat(string resourceName, string attributeName, out float attribute)
		{
			PlatformErrorInternal result = BFSwrveGetResourceAttributeAsFloat (resourceName, attributeName, out attribute);
			return PlatformError<SwrveResponseCode>.MakeFromInternal (result);
		}

		public PlatformError<SwrveResponseCode> GetResourceAttributeAsInt(string resourceName, string attributeName, out int attribute)
		{
			PlatformErrorInternal result = BFSwrveGetResourceAttributeAsInt (resourceName, attributeName, out attribute);
			return PlatformError<SwrveResponseCode>.MakeFromInternal (result);
		}

		public PlatformError<SwrveResponseCode> GetResourceAttributeAsBool(string resourceName, string attributeName, out bool attribute)
		{
			// The native side writes an int rather than a bool, so the value lands in this int
			// first.
			int intVersionAttribute = 0;
			PlatformErrorInternal result = BFSwrveGetResourceAttributeAsBool (resourceName, attributeName, out intVersionAttribute);
			// attribute is set whatever error comes back, so read it only after checking the
			// returned result.
			attribute = intVersionAttribute.ToBool();
			return PlatformError<SwrveResponseCode>.MakeFromInternal (result);
		}

		public ServiceResponse<SwrveResponseCode> RefreshResources()
		{
			// The handle's pointer goes to native and comes back through OnResponseCallback, which
			// fulfils the ServiceResponse this method has already returned.
			var serviceResponseHandle = new ServiceResponseHandle<SwrveResponseCode>();

			BFSwrveRefreshResources(OnResponseCallback, serviceResponseHandle.GCHandleAsIntPtr);

			return serviceResponseHandle.ServiceResponse;
		}

		public PlatformError<SwrveResponseCode> CanShowInAppMessageForEvent(string eventName, out bool canShowInAppMessageForEvent)
		{
			int showMessage = 0;
			PlatformErrorInternal result = BFSwrveCanShowInAppMessageForEvent (eventName, out showMessage);
			// As with the bool attribute, the out value is set even when the call reports an
			// error.
			canShowInAppMessageForEvent = showMessage.ToBool();
			return PlatformError<SwrveResponseCode>.MakeFromInternal (result);
		}

		public PlatformError<SwrveResponseCode> DismissInAppMessage()
		{
			PlatformErrorInternal result = BFSwrveDismissInAppMessage ();
			return PlatformError<SwrveResponseCode>.MakeFromInternal (result);
		}
		
		public PlatformError<SwrveResponseCode> SendEvent(string eventName)
		{
			PlatformErrorInternal result = BFSwrveSendEvent(eventName);
			return PlatformError<SwrveResponseCode>.MakeFromInternal (result);
		}

		public PlatformError<SwrveResponseCode> SendEvent(string eventName, Dictionary<string, string> payload)
		{
			// The keys and values are copied in matching order, the same way as in
			// SetResouceDefaults; an empty payload still goes through BFSwrveSendEventWithPayload,
			// with a count of 0.
			int count = payload.Count;
			string[] keys = new string[count];
			string[] values = new string[count];
			payload.Keys.CopyTo(keys, 0);
			payload.Values.CopyTo(values, 0);

			PlatformErrorInternal result = BFSwrveSendEventWithPayload(eventName, count, keys, values);
			return PlatformError<SwrveResponseCode>.MakeFromInternal (result);
		}

		public PlatformError<SwrveResponseCode> SendPurchasedItemEvent(string itemID, string currencyID, float cost, int quantity)
		{
			PlatformErrorInternal result = BFSwrveSendPurchasedItemEvent (itemID, currencyID, cost, quantity);
			return PlatformError<SwrveResponseCode>.MakeFromInternal (result);
		}

		public PlatformError<SwrveResponseCode> SendCurrencyGivenEvent(string currencyID, float quantity)
		{
			PlatformErrorInternal result = BFSwrveSendCurrencyGivenEvent (currencyID, quantity);
			return PlatformError<SwrveResponseCode>.MakeFromInternal (result);
		}

		public PlatformError<SwrveResponseCode> SendUnvalidatedIAPEvent(Dictionary<string, long> rewards, Dictionary<string, long> currencies, double premiumCost, string currencyID, string productID, int quantity)
		{
			// ToArray on Keys and Values keeps the two arrays in matching order, and each count is
			// taken from its key array: rewards {"gem":5,"coin":100} give 2, ["gem","coin"] and
			// [5,100].
			string[] rewardKeys = rewards.Keys.ToArray();
			long[] rewardValues = rewards.Values.ToArray();
			string[] currencyKeys = currencies.Keys.ToArray();
			long[] currencyValues = currencies.Values.ToArray();
			PlatformErrorInternal result = BFSwrveSendUnvalidatedIAPEvent(rewardKeys.Length, rewardKeys, rewardValues, currencyKeys.Length, currencyKeys, currencyValues, premiumCost, currencyID, productID, quantity);
			return PlatformError<SwrveResponseCode>.MakeFromInternal (result);
		}

		public PlatformError<SwrveResponseCode> AssociateUserId(string userId)
		{
			PlatformErrorInternal result = BFSwrveAssociateUserId (userId);
			return PlatformError<SwrveResponseCode>.MakeFromInternal (result);
		}

		public PlatformError<SwrveResponseCode> AssociateUserInformation(ParameterSet userInformation)
		{
			string[] keys = userInformation.KeysAsArray();
			string[] values = userInformation.ValuesAsArray();
			// The key array's length is passed as the single count for both arrays, so native
			// pairs keys[i] with values[i].
			PlatformErrorInternal result = BFSwrveAssociateUserInformation (keys.Length, keys, values);
			return PlatformError<SwrveResponseCode>.MakeFromInternal (result);
		}

		public PlatformError<SwrveResponseCode> DisassociateUserInformation(List<string> keys)
		{
			// Only keys are sent, so native is told which user attributes to remove, with a count
			// taken from the array length.
			string[] keysAsArray = keys.ToArray ();
			PlatformErrorInternal result = BFSwrveDisassociateUserInformation (keysAsArray.Length, keysAsArray);
			return PlatformError<SwrveResponseCode>.MakeFromInternal (result);
		}

#endregion
	}
}
