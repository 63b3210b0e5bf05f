using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using AOT;

using Dalrovik.Platform.Core;
using Dalrovik.Platform.Extensions;
using Dalrovik.Platform.Social;

using Newtonsoft.Json;

#if !NO_FACEBOOK
namespace Dalrovik.Platform.Facebook
{
    public class FacebookService : IFacebookService
    {
        #region Delegates

        private delegate void OnGetAccessTokenDelegate(
            IntPtr handle,
            int accessTokenDataLength,
            IntPtr accessTokenHandle,
            PlatformErrorInternal error);

        private delegate void OnGetFriendsDelegate(
            IntPtr handle,
            int jsonBytesLength,
            IntPtr jsonBytes,
            PlatformErrorInternal error);

        private delegate void OnGetMeDelegate(
            IntPtr handle,
            int jsonBytesLength,
            IntPtr jsonBytes);

        private delegate void OnGetMeExtendedDelegate(
            IntPtr handle,
            int jsonBytesLength,
            IntPtr jsonBytes);

        private delegate void OnGetPhotoDelegate(
            IntPtr handle,
            int photoDataLength,
            IntPtr photoData,
            PlatformErrorInternal error);

        private delegate void OnGetScoreDelegate(
            IntPtr handle,
            long score,
            PlatformErrorInternal error);

        private delegate void OnResponseDelegate(
            IntPtr handle,
            PlatformErrorInternal error);

        // Native code may call these back after the call returns, so the delegates must outlive the call.
        private static readonly OnResponseDelegate onResponse = OnResponseCallback;
        private static readonly OnGetFriendsDelegate onGetFriends = OnGetFriendsCallback;
        private static readonly OnGetScoreDelegate onGetScore = OnGetScoreCallback;
        private static readonly OnGetPhotoDelegate onGetPhoto = OnGetPhotoCallback;

        #endregion // Delegates

        #region Native

        [DllImport("game", EntryPoint = "BFFacebookIsLoggedIn")]
        private static extern int BFFacebookIsLoggedIn();

        [DllImport("game", EntryPoint = "BFFacebookLogin")]
        private static extern void BFFacebookLogin(OnResponseDelegate callback, IntPtr handle, int silent);

        [DllImport("game", EntryPoint = "BFFacebookLogout")]
        private static extern void BFFacebookLogout();

        [DllImport("game", EntryPoint = "BFFacebookGetAccessToken")]
        private static extern void BFFacebookGetAccessToken(OnGetAccessTokenDelegate callback, IntPtr handle);

        [DllImport("game", EntryPoint = "BFFacebookSetiOSDialogModePriorities")]
        private static extern PlatformErrorInternal BFFacebookSetiOSDialogModePriorities(int[] priorityArray, int count);

        [DllImport("game", EntryPoint = "BFFacebookSetAndroidDialogModePriorities")]
        private static extern PlatformErrorInternal BFFacebookSetAndroidDialogModePriorities(int[] priorityArray, int count);

        [DllImport("game", EntryPoint = "BFFacebookShareLinkContent")]
        private static extern void BFFacebookShareLinkContent(
            OnResponseDelegate callback,
            IntPtr handle,
            [MarshalAs(UnmanagedType.LPWStr)] string title,
            int titleLength,
            [MarshalAs(UnmanagedType.LPWStr)] string description,
            int descriptionLength,
            [MarshalAs(UnmanagedType.LPWStr)] string quote,
            int quoteLength,
            string contentLink,
            string imageUrl,
            int shareMode);

        [DllImport("game", EntryPoint = "BFFacebookIsShareLinkContentModeSupported")]
        private static extern int BFFacebookIsShareLinkContentModeSupported(int shareMode);

        [DllImport("game", EntryPoint = "BFFacebookGetMe")]
        private static extern void BFFacebookGetMe(OnGetMeDelegate callback, IntPtr handle);

        [DllImport("game", EntryPoint = "BFFacebookGetMeExtended")]
        private static extern void BFFacebookGetMeExtended(OnGetMeExtendedDelegate callback, IntPtr handle);

        [DllImport("game", EntryPoint = "BFFacebookGetFriends")]
        private static extern void BFFacebookGetFriends(OnGetFriendsDelegate callback, IntPtr handle);

        [DllImport("game", EntryPoint = "BFFacebookSendAppRequestFiltered")]
        private static extern void BFFacebookSendAppRequestFiltered(
            OnResponseDelegate callback,
            IntPtr handle,
            AppRequestFilter filter,
            [MarshalAs(UnmanagedType.LPWStr)] string message,
            int messageLength,
            [MarshalAs(UnmanagedType.LPWStr)] string data,
            int dataLength);

        [DllImport("game", EntryPoint = "BFFacebookSendAppRequestToID")]
        private static extern void BFFacebookSendAppRequestToID(
            OnResponseDelegate callback,
            IntPtr handle,
            string facebookId,
            [MarshalAs(UnmanagedType.LPWStr)] string message,
            int messageLength,
            [MarshalAs(UnmanagedType.LPWStr)] string data,
            int dataLength);

        [DllImport("game", EntryPoint = "BFFacebookSendAppRequestToListOfIDs")]
        private static extern void BFFacebookSendAppRequestToListOfIDs(
            OnResponseDelegate callback,
            IntPtr handle,
            string[] facebookIds,
            int facebookIdsLength,
            [MarshalAs(UnmanagedType.LPWStr)] string message,
            int messageLength,
            [MarshalAs(UnmanagedType.LPWStr)] string data,
            int dataLength);

        [DllImport("game", EntryPoint = "BFFacebookPostScore")]
        private static extern void BFFacebookPostScore(OnResponseDelegate callback, IntPtr handle, long score);

        [DllImport("game", EntryPoint = "BFFacebookGetScore")]
        private static extern void BFFacebookGetScore(OnGetScoreDelegate callback, IntPtr handle);

        [DllImport("game", EntryPoint = "BFFacebookDeleteScore")]
        private static extern void BFFacebookDeleteScore(OnResponseDelegate callback, IntPtr handle);

        [DllImport("game", EntryPoint = "BFFacebookGetPhoto")]
        private static extern void BFFacebookGetPhoto(OnGetPhotoDelegate callback, IntPtr handle, string facebookId, int size);

        [DllImport("game", EntryPoint = "BFFacebookLogPurchase")]
        private static extern void BFFacebookLogPurchase(double purchaseAmount, string currencyCode);

        [DllImport("game", EntryPoint = "BFFacebookSetLimitEventAndDataUsage")]
        private static extern void BFFacebookSetLimitEventAndDataUsage(int shouldLimit);

        [DllImport("game", EntryPoint = "BFFacebookGetLimitEventAndDataUsage")]
        private static extern int BFFacebookGetLimitEventAndDataUsage();

        [DllImport("game", EntryPoint = "BFFacebookLogPurchaseWithParameters")]
        private static extern PlatformErrorInternal BFFacebookLogPurchaseWithParameters(double purchaseAmount, string currencyCode, int parameter_count, string[] keys, string[] values);

        [DllImport("game", EntryPoint = "BFFacebookLogEvent")]
        private static extern PlatformErrorInternal BFFacebookLogEvent(string eventName);

        [DllImport("game", EntryPoint = "BFFacebookLogEventWithValueToSum")]
        private static extern PlatformErrorInternal BFFacebookLogEventWithValueToSum(string eventName, double valueToSum);

        [DllImport("game", EntryPoint = "BFFacebookLogEventWithParameters")]
        private static extern PlatformErrorInternal BFFacebookLogEventWithParameters(string eventName, int parameterCount, string[] keys, string[] values);

        [DllImport("game", EntryPoint = "BFFacebookLogEventWithValueToSumAndParameters")]
        private static extern PlatformErrorInternal BFFacebookLogEventWithValueToSumAndParameters(string eventName, double valueToSum, int parameterCount, string[] keys, string[] values);

        #endregion // Native

        #region Constructor, instance, service ID

        static public string ServiceId { get { return "facebook"; } }

        FacebookService() { RegisterTypes(); }

        static public void RegisterTypes()
        {
            SerializedTypeBinder.RegisterType("fb", typeof(Person));
        }

        #endregion // Constructor, instance, service ID

        #region Callbacks

        [MonoPInvokeCallback(typeof(OnResponseDelegate))]
        private static void OnResponseCallback(IntPtr handle, PlatformErrorInternal error)
        {
            ServiceResponseHandle<FacebookResponseCode> responseHandle =
                ServiceResponseHandle<FacebookResponseCode>.ServiceResponseHandleFromIntPtr(handle);

            if(responseHandle != null)
            {
                responseHandle.Fulfill(PlatformError<FacebookResponseCode>.MakeFromInternal(error));
            }
        }

        [MonoPInvokeCallback(typeof(OnGetAccessTokenDelegate))]
        private static void OnGetAccessTokenCallback(
                IntPtr handle,
                int accessTokenBytesLength,
                IntPtr accessTokenBytes,
                PlatformErrorInternal error)
        {
            GCHandle gcHandle;

            if (IntPtrExtensions.GetGCHandle(handle, out gcHandle) && error == null)
            {
                var requestState = (Core.Tuple<string>)gcHandle.Target;
                requestState.Item1 = MarshalExtensions.IntPtrByteArrayToString(accessTokenBytes, accessTokenBytesLength);
            }
        }

        [MonoPInvokeCallback(typeof(OnGetScoreDelegate))]
        private static void OnGetScoreCallback(
                IntPtr handle,
                long score,
                PlatformErrorInternal error)
        {
            ServiceResponseHandle<FacebookResponseCode, long> responseHandle =
                ServiceResponseHandle<FacebookResponseCode, long>.ServiceResponseHandleFromIntPtr(handle);

            if(responseHandle != null)
            {
                responseHandle.Fulfill(PlatformError<FacebookResponseCode>.MakeFromInternal(error), score);
            }
        }

        [MonoPInvokeCallback(typeof(OnGetPhotoDelegate))]
        private static void OnGetPhotoCallback(
        IntPtr handle,
        int photoDataLength,
        IntPtr photoData,
        PlatformErrorInternal error)
        {
            ServiceResponseHandle<FacebookResponseCode, byte[]> responseHandle =
                ServiceResponseHandle<FacebookResponseCode, byte[]>.ServiceResponseHandleFromIntPtr(handle);

            if(responseHandle != null)
            {
                byte[] resultData = null;
                if (photoDataLength > 0) 
                {
                    var managedByteArray = new byte[photoDataLength];
                    Marshal.Copy(photoData, managedByteArray, 0, photoDataLength);
                    resultData = managedByteArray;
                }

                responseHandle.Fulfill(PlatformError<FacebookResponseCode>.MakeFromInternal(error), resultData);
            }
        }

        [MonoPInvokeCallback(typeof(OnGetMeDelegate))]
        private static void OnGetMeCallback(
                IntPtr handle,
                int jsonBytesLength,
                IntPtr jsonBytes)
        {
            GCHandle gcHandle;

            if (IntPtrExtensions.GetGCHandle(handle, out gcHandle) && jsonBytesLength > 0)
            {
                string json = MarshalExtensions.IntPtrByteArrayToString(jsonBytes, jsonBytesLength);
                var requestState = (Core.Tuple<Person>)gcHandle.Target;
                requestState.Item1 = JsonConvert.DeserializeObject<Person>(json);
            }
        }

        [MonoPInvokeCallback(typeof(OnGetMeExtendedDelegate))]
        private static void OnGetMeExtendedCallback(
                IntPtr handle,
                int jsonBytesLength,
                IntPtr jsonBytes)
        {
            GCHandle gcHandle;

            if (IntPtrExtensions.GetGCHandle(handle, out gcHandle) && jsonBytesLength > 0)
            {
                var requestState = (Core.Tuple<PersonExtended>)gcHandle.Target;

                // Work on null;
                if(IntPtr.Zero != jsonBytes) 
                {
                    string json = MarshalExtensions.IntPtrByteArrayToString(jsonBytes, jsonBytesLength);
                    requestState.Item1 = JsonConvert.DeserializeObject<PersonExtended>(json);
                }
                else
                {
                    requestState.Item1 = new PersonExtended();
                }

            }
        }

        [MonoPInvokeCallback(typeof(OnGetFriendsDelegate))]
        private static void OnGetFriendsCallback(
                IntPtr handle,
                int jsonBytesLength,
                IntPtr jsonBytes,
                PlatformErrorInternal error)
        {
            ServiceResponseHandle<FacebookResponseCode, List<Person>> responseHandle =
                ServiceResponseHandle<FacebookResponseCode, List<Person>>.ServiceResponseHandleFromIntPtr(handle);

            if(responseHandle != null)
            {
                List<Person> friendsList = null;
                if (jsonBytesLength > 0) 
                {
                    string json = MarshalExtensions.IntPtrByteArrayToString(jsonBytes, jsonBytesLength);
                    friendsList = JsonConvert.DeserializeObject<List<Person>>(json);
                }

                responseHandle.Fulfill(PlatformError<FacebookResponseCode>.MakeFromInternal(error), friendsList);
            }
        }

        #endregion // Callbacks

        #region IFacebookService

        public bool IsLoggedIn()
        {
            return BFFacebookIsLoggedIn().ToBool();
        }

        public ServiceResponse<FacebookResponseCode> Login(bool silent)
        {
            var handle = new ServiceResponseHandle<FacebookResponseCode>();
            BFFacebookLogin(onResponse, handle.GCHandleAsIntPtr, silent.ToInt32());
            return handle.ServiceResponse;
        }

        public void Logout()
        {
            BFFacebookLogout();
        }

        public Person GetMe()
        {
            var state = Core.Tuple.Create<Person>(null);
            var stateHandle = GCHandle.Alloc(state);

            BFFacebookGetMe(OnGetMeCallback, (IntPtr)stateHandle);
            stateHandle.Free();

            return state.Item1;
        }

        public PersonExtended GetMeExtended()
        {
            var state = Core.Tuple.Create<PersonExtended>(null);
            var stateHandle = GCHandle.Alloc(state);

            BFFacebookGetMeExtended(OnGetMeExtendedCallback, (IntPtr)stateHandle);
            stateHandle.Free();

            return state.Item1;
        }

        public bool GetAccessToken(out string accessToken)
        {
            var accessTokenState = Core.Tuple.Create<string>(null);
            var stateHandle = GCHandle.Alloc(accessTokenState);

            BFFacebookGetAccessToken(OnGetAccessTokenCallback, (IntPtr)stateHandle);
            stateHandle.Free();

            accessToken = accessTokenState.Item1;
            return null != accessToken;
        }

        public PlatformError<FacebookResponseCode> SetiOSShareDialogModePriorities(PrioritySet<FacebookiOSShareDialogMode> shareDialogModePriorityList)
        {
            var priorityList = shareDialogModePriorityList.GetPriorityList();

            if(priorityList.Count != (Enum.GetNames(typeof(FacebookiOSShareDialogMode)).Length))
            {
                throw new ArgumentException("Not all values of FacebookiOSShareDialogMode specified");
            }

            var priorityArray = new int[priorityList.Count];

            int i = 0;
            foreach( var item in priorityList)
            {
                priorityArray[i++] = (int) item;
            }

            var result = BFFacebookSetiOSDialogModePriorities(priorityArray, priorityArray.Length);
            return PlatformError<FacebookResponseCode>.MakeFromInternal(result);
        }

        public PlatformError<FacebookResponseCode> SetAndroidShareDialogModePriorities(PrioritySet<FacebookAndroidShareDialogMode> shareDialogModePriorityList)
        {
            var priorityList = shareDialogModePriorityList.GetPriorityList();

            if(priorityList.Count != (Enum.GetNames(typeof(FacebookAndroidShareDialogMode)).Length))
            {
                throw new ArgumentException("Not all values of FacebookAndroidShareDialogMode specified");
            }

            var priorityArray = new int[priorityList.Count];

            int i = 0;
            foreach( var item in priorityList)
            {
                priorityArray[i++] = (int) item;
            }

            var result = BFFacebookSetAndroidDialogModePriorities(priorityArray, priorityArray.Length);
            return PlatformError<FacebookResponseCode>.MakeFromInternal(result);
        }

        public ServiceResponse<FacebookResponseCode> ShareLinkContent(FacebookShareLinkContent linkContent, FacebookShareLinkContentMode mode)
        {
            var handle = new ServiceResponseHandle<FacebookResponseCode>();

            BFFacebookShareLinkContent(
                onResponse,
                handle.GCHandleAsIntPtr,
                linkContent.m_title,
                linkContent.m_title.NullSafeLength(),
                linkContent.m_description,
                linkContent.m_description.NullSafeLength(),
                linkContent.m_quote,
                linkContent.m_quote.NullSafeLength(),
                linkContent.m_contentUrl,
                linkContent.m_imageUrl,
                (int) mode
            );

            return handle.ServiceResponse;
        }

        public bool IsShareLinkContentModeSupported(FacebookShareLinkContentMode mode)
        {
            return BFFacebookIsShareLinkContentModeSupported((int) mode).ToBool();
        }


        public ServiceResponse<FacebookResponseCode> SendAppRequest(AppRequestFilter filter, string message, string data)
        {
            var handle = new ServiceResponseHandle<FacebookResponseCode>();

            BFFacebookSendAppRequestFiltered(onResponse, handle.GCHandleAsIntPtr, filter, message, message.NullSafeLength(), data, data.NullSafeLength());
            
            return handle.ServiceResponse;
        }

        public ServiceResponse<FacebookResponseCode> SendAppRequest(string facebookId, string message, string data)
        {
            var handle = new ServiceResponseHandle<FacebookResponseCode>();

            BFFacebookSendAppRequestToID(onResponse, handle.GCHandleAsIntPtr, facebookId, message, message.NullSafeLength(), data, data.NullSafeLength());
            
            return handle.ServiceResponse;
        }

        public ServiceResponse<FacebookResponseCode> SendAppRequest(string[] facebookIds, string message, string data)
        {
            var handle = new ServiceResponseHandle<FacebookResponseCode>();
            
            BFFacebookSendAppRequestToListOfIDs(onResponse, handle.GCHandleAsIntPtr, facebookIds, facebookIds.Length, message, message.NullSafeLength(), data, data.NullSafeLength());
            
            return handle.ServiceResponse;
        }

        public ServiceResponse<FacebookResponseCode, List<Person>> GetFriends()
        {
            var handle = new ServiceResponseHandle<FacebookResponseCode, List<Person>>();

            BFFacebookGetFriends(onGetFriends, handle.GCHandleAsIntPtr);
            
            return handle.ServiceResponse;
        }

        public ServiceResponse<FacebookResponseCode> PostScore(long score)
        {
            var handle = new ServiceResponseHandle<FacebookResponseCode>();
            BFFacebookPostScore(onResponse, handle.GCHandleAsIntPtr, score);
            
            return handle.ServiceResponse;
        }

        public ServiceResponse<FacebookResponseCode, long> GetScore()
        {
            var handle = new ServiceResponseHandle<FacebookResponseCode, long>();

            BFFacebookGetScore(onGetScore, handle.GCHandleAsIntPtr);
            
            return handle.ServiceResponse;
        }

        public ServiceResponse<FacebookResponseCode> DeleteScore()
        {
            var handle = new ServiceResponseHandle<FacebookResponseCode>();
            BFFacebookDeleteScore(onResponse, handle.GCHandleAsIntPtr);
            
            return handle.ServiceResponse;
        }

        public ServiceResponse<FacebookResponseCode, byte[]> GetPhoto(string facebookId, FacebookPhotoSize size)
        {
            var handle = new ServiceResponseHandle<FacebookResponseCode, byte[]>();
            BFFacebookGetPhoto(onGetPhoto, handle.GCHandleAsIntPtr, facebookId, (int) size);
            
            return handle.ServiceResponse;
        }

        public void SetLimitEventAndDataUsage(bool shouldLimit)
        {
            BFFacebookSetLimitEventAndDataUsage(shouldLimit.ToInt32());
        }
        
        public bool GetLimitEventAndDataUsage()
        {
            return BFFacebookGetLimitEventAndDataUsage().ToBool();
        }
        
        public void LogPurchase(double purchaseAmount, string currencyCode)
        {
            BFFacebookLogPurchase(purchaseAmount, currencyCode);
        }
        
        public PlatformError<FacebookResponseCode> LogPurchase(double purchaseAmount, string currencyCode, ParameterSet parameters)
        {
            var keys = parameters.KeysAsArray();
            var values = parameters.ValuesAsArray();
            var result = BFFacebookLogPurchaseWithParameters(purchaseAmount, currencyCode, keys.Length, keys, values);
            return PlatformError<FacebookResponseCode>.MakeFromInternal(result);
        }

        public PlatformError<FacebookResponseCode> LogEvent(string eventName)
        {
            var result = BFFacebookLogEvent(eventName);
            return PlatformError<FacebookResponseCode>.MakeFromInternal(result);
        }

        public PlatformError<FacebookResponseCode> LogEvent(string eventName, double valueToSum)
        {
            var result = BFFacebookLogEventWithValueToSum(eventName, valueToSum);
            return PlatformError<FacebookResponseCode>.MakeFromInternal(result);
        }

        public PlatformError<FacebookResponseCode> LogEvent(string eventName, ParameterSet parameters)
        {
            var keys = parameters.KeysAsArray();
            var values = parameters.ValuesAsArray();
            var result = BFFacebookLogEventWithParameters(eventName, keys.Length, keys, values);
            return PlatformError<FacebookResponseCode>.MakeFromInternal(result);
        }

        public PlatformError<FacebookResponseCode> LogEvent(string eventName, double valueToSum, ParameterSet parameters)
        {
            var keys = parameters.KeysAsArray();
            var values = parameters.ValuesAsArray();
            var result = BFFacebookLogEventWithValueToSumAndParameters(eventName, valueToSum, keys.Length, keys, values);
            return PlatformError<FacebookResponseCode>.MakeFromInternal(result);
        }

        #endregion // IFacebookService
    }
}
#endif // !NO_FACEBOOK
