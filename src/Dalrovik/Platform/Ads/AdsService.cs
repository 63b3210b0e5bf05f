/*
 * Forwards ad requests to native functions in the "game" library. Most calls are fire-and-forget.
 * ShowInterstitial instead allocates a ServiceResponseHandle, passes its pointer form with a
 * static callback, and returns the handle's response. OnShowInterstitialCallback fulfils that
 * response when native code reports back. Booleans cross the boundary as integers through the
 * ToInt32 extension.
 */
using System;
using System.Runtime.InteropServices;
using Dalrovik.Platform.Core;
using Dalrovik.Platform.Extensions;

namespace Dalrovik.Platform.Ads
{
    public class AdsService : IAdsService
    {
        /// <summary>
        /// Signature native code calls back with: the handle pointer it was given and an error
        /// value from the platform layer.
        /// </summary>
        public delegate void OnShowInterstitialDelegate
        (
            IntPtr handle,
            PlatformErrorInternal error
        );

        private AdsService()
        {
        }

        public static string ServiceId { get { return "ads"; } }

        /// <summary>
        /// Static and marked for AOT so native code can call it; it finds its request through the
        /// pointer instead of through captured state.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(OnShowInterstitialDelegate))]
        public static void OnShowInterstitialCallback
        (
            IntPtr handle,
            PlatformErrorInternal error
        )
        {
            var handleForCallback = ServiceResponseHandle<AdsResponseCode>.ServiceResponseHandleFromIntPtr(handle);
            // When the pointer yields no handle, nothing is fulfilled.
            if (handleForCallback != null)
            {
                handleForCallback.Fulfill(PlatformError<AdsResponseCode>.MakeFromInternal(error));
            }
        }

        [DllImport("game")]
        private static extern void BFAdsSetTargetsChildren
        (
            int targetsChildren
        );

        public void SetTargetsChildren
        (
            bool targetsChildren
        )
        {
            BFAdsSetTargetsChildren(targetsChildren.ToInt32());
        }

        [DllImport("game")]
        private static extern void BFAdsShowInterstitial
        (
            OnShowInterstitialDelegate callback,
            IntPtr handle,
            string adTag,
            float timeout,
            int targetingParameterCount,
            string[] keys,
            string[] values
        );

        public ServiceResponse<AdsResponseCode> ShowInterstitial
        (
            string adTag,
            float timeout,
            ParameterSet additionalTargetingParameters
        )
        {
            var ads = new ServiceResponseHandle<AdsResponseCode>();
            // Without targeting parameters the count is 0 and both arrays are null.
            if (additionalTargetingParameters == null)
            {
                BFAdsShowInterstitial(OnShowInterstitialCallback, ads.GCHandleAsIntPtr, adTag, timeout, 0, null, null);
            }
            else
            {
                // Keys and values travel as two arrays read from the same ParameterSet, with the
                // key count passed as their length.
                string[] keys = additionalTargetingParameters.KeysAsArray();
                string[] values = additionalTargetingParameters.ValuesAsArray();
                BFAdsShowInterstitial(OnShowInterstitialCallback, ads.GCHandleAsIntPtr, adTag, timeout, keys.Length, keys, values);
            }

            // Returned at once; it completes later, when the callback runs.
            return ads.ServiceResponse;
        }

        [DllImport("game")]
        private static extern void BFAdsShowBanner
        (
            string adTag
        );

        /// <summary>
        /// Banner calls identify a banner by its tag string; only HideAllBanners takes none.
        /// </summary>
        public void ShowBanner
        (
            string tag
        )
        {
            BFAdsShowBanner(tag);
        }

        [DllImport("game")]
        private static extern void BFAdsRefreshBanner
        (
            string adTag
        );

        public void RefreshBanner
        (
            string tag
        )
        {
            BFAdsRefreshBanner(tag);
        }

        [DllImport("game")]
        private static extern void BFAdsHideBanner
        (
            string adTag
        );

        public void HideBanner
        (
            string tag
        )
        {
            BFAdsHideBanner(tag);
        }

        [DllImport("game")]
        private static extern void BFAdsHideAllBanners
        (
        );

        public void HideAllBanners
        (
        )
        {
            BFAdsHideAllBanners();
        }

        [DllImport("game")]
        private static extern void BFAdsDisable
        (
        );

        public void DisableAds
        (
        )
        {
            BFAdsDisable();
        }

        [DllImport("game")]
        private static extern void BFAdsSetBackgroundInterstitialEnabled
        (
            int enabled
        );

        public void SetBackgroundInterstitialEnabled
        (
            bool enabled
        )
        {
            BFAdsSetBackgroundInterstitialEnabled(enabled.ToInt32());
        }
    }
}
