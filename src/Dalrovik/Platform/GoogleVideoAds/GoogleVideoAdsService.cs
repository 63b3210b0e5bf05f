/*
The contents of this file are automatically generated. Any modifications made 
to this file will be lost.
*/

using System;
using System.Runtime.InteropServices;

using AOT;

using Dalrovik.Platform;
using Dalrovik.Platform.Core;
using Dalrovik.Platform.Extensions;

using Newtonsoft.Json;

namespace Dalrovik.Platform.GoogleVideoAds
{
	/// <summary>
	/// Provides access to Google Video Ads.
	/// </summary>
	public class GoogleVideoAdsService : IGoogleVideoAdsService
	{
		#region Service Native Function Imports
		/// <summary>
		/// In this library's imports the ad unit comes before the handle, which differs from the
		/// GoogleGame imports. The argument order here has to follow that.
		/// </summary>
		[DllImport("game", EntryPoint = "BFGoogleVideoAdsShowIncentivizedVideoAd")]
		private static extern void BFGoogleVideoAdsShowIncentivizedVideoAd(OnAdFinishedDelegate callback, string adUnit, IntPtr handle);

		[DllImport("game", EntryPoint = "BFGoogleVideoAdsPreloadAd")]
		private static extern void BFGoogleVideoAdsPreloadAd(OnPreloadFinishedDelegate callback, string adUnit, IntPtr handle);

		[DllImport("game", EntryPoint = "BFGoogleVideoAdsIsAdReady")]
		private static extern int BFGoogleVideoAdsIsAdReady(string adUnit);

		[DllImport("game", EntryPoint = "BFGoogleVideoAdsCancelPreload")]
		private static extern PlatformErrorInternal BFGoogleVideoAdsCancelPreload();

		#endregion

		#region Service Native Function Delegates

		/// <summary>
		/// These delegates are public because the callbacks are public and the delegates are named
		/// in their attributes.
		/// </summary>
		public delegate void OnAdFinishedDelegate(IntPtr handle, float currencyAmount, string currencyType, PlatformErrorInternal err);
		public delegate void OnPreloadFinishedDelegate(IntPtr handle, PlatformErrorInternal err);

		#endregion

		#region Constructors

		/// <summary>
		/// The private constructor blocks outside instantiation, so instances can only be created
		/// inside this class or by reflection.
		/// </summary>
		private GoogleVideoAdsService()
		{
		}

		#endregion
		
		#region Properties and Fields
		
		/// <summary>
		/// A unique identifier for the service.
		/// </summary>
		public static string ServiceId
		{
			get { return "google_video_ads"; }
		}
		
		#endregion
		
		#region Methods

		#region Service Native Function Callbacks

		[MonoPInvokeCallback(typeof(OnAdFinishedDelegate))]
		public static void OnAdFinishedCallback(IntPtr handle, float currencyAmount, string currencyType, PlatformErrorInternal err)
		{
			ServiceResponseHandle<GoogleVideoAdsResponseCode, RewardItem> handleForCallback = ServiceResponseHandle<GoogleVideoAdsResponseCode, RewardItem>.ServiceResponseHandleFromIntPtr(handle);
			if (handleForCallback != null)
			{
				RewardItem item = null;
				// A reward is built only when there is no error. On failure the item is null and
				// only the error gets reported.
				if (err == null)
				{
					item = new RewardItem ();
					item.currency = currencyType;
					item.amount = currencyAmount;
				}

				// Both failure and success go through the same Fulfill call, so the response
				// always completes once a handle has been recovered.
				handleForCallback.Fulfill(PlatformError<GoogleVideoAdsResponseCode>.MakeFromInternal(err), item);			
			}
		}

		[MonoPInvokeCallback(typeof(OnPreloadFinishedDelegate))]
		public static void OnPreloadFinishedCallback(IntPtr handle, PlatformErrorInternal err)
		{
			ServiceResponseHandle<GoogleVideoAdsResponseCode> handleForCallback = ServiceResponseHandle<GoogleVideoAdsResponseCode>.ServiceResponseHandleFromIntPtr(handle);
			if (handleForCallback != null)
			{
				handleForCallback.Fulfill(PlatformError<GoogleVideoAdsResponseCode>.MakeFromInternal(err));			
			}
		}
		#endregion
		
        /// <summary>
		/// Shows the Incentivized video ad.
		/// </summary>		
		/// <param name='adUnit'>
		/// Ad unit
		/// </param>
		/// <returns>
		/// A <see cref="ServiceResponse"/> with a <see cref="GoogleVideoAdsResponseCode"/> if the play fails otherwise the reward item is returned .
		/// </returns>
		public ServiceResponse<GoogleVideoAdsResponseCode, RewardItem> ShowIncentivizedVideoAd(string adUnit)
		{
			var responseHandle =  new ServiceResponseHandle<GoogleVideoAdsResponseCode, RewardItem>();
			BFGoogleVideoAdsShowIncentivizedVideoAd(OnAdFinishedCallback, adUnit, responseHandle.GCHandleAsIntPtr);
			return responseHandle.ServiceResponse;
		}
			
		/// <summary>
		/// Preload a video ad.
		/// </summary>		
		/// <param name='adUnit'>
		/// Ad unit
		/// </param>
		/// <returns>
		/// A <see cref="ServiceResponse"/> with a <see cref="GoogleVideoAdsResponseCode"/> if the load fails .
		/// </returns>
		public ServiceResponse<GoogleVideoAdsResponseCode> PreloadAd(string adUnit) 
		{
			var responseHandle =  new ServiceResponseHandle<GoogleVideoAdsResponseCode>();
			BFGoogleVideoAdsPreloadAd(OnPreloadFinishedCallback, adUnit, responseHandle.GCHandleAsIntPtr);
			return responseHandle.ServiceResponse;
		}
			
		/// <summary>
		/// Checks if ad is ready
		/// </summary>		
		/// <param name='adUnit'>
		/// Ad unit
		/// </param>
		/// <returns>
		/// True if ad is ready
		/// </returns>
        public bool IsAdReady(string adUnit)
        {
			return BFGoogleVideoAdsIsAdReady(adUnit).ToBool();
		}

		/// <summary>
		/// Cancel preload if needed
		/// </summary>		
		/// <returns>
		/// A <see cref="PlatformError"/> if the cancel fails .
		/// </returns>
        public PlatformError<GoogleVideoAdsResponseCode> CancelPreload()
        {
            // This call is synchronous. It returns the native error directly instead of going
            // through a response handle.
            return PlatformError<GoogleVideoAdsResponseCode>.MakeFromInternal(BFGoogleVideoAdsCancelPreload());
        }

		#endregion
	}
}
