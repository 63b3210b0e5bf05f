/*
 * Response codes and operations for incentivized video ads keyed by ad unit: preload, readiness
 * check, show with a RewardItem result, and cancelling a preload.
 */
using Dalrovik.Platform.Core;

namespace Dalrovik.Platform.GoogleVideoAds
{
    public enum GoogleVideoAdsResponseCode
    {
        Invalid = -1,
        ServiceNotInitialized = 1,
        UserCancelled = 2,
        RequestInFlight = 3,
        AdNotAvailable = 4,
        AdUnitMismatch = 5,
        InternalError = 6,
        PlatformError = 7,
    };

    public interface IGoogleVideoAdsService
    {
        ServiceResponse<GoogleVideoAdsResponseCode> PreloadAd(string adUnit);
        ServiceResponse<GoogleVideoAdsResponseCode, RewardItem> ShowIncentivizedVideoAd(string adUnit);
        bool IsAdReady(string adUnit);
        /// <summary>
        /// CancelPreload takes no ad unit, unlike the other calls.
        /// </summary>
        PlatformError<GoogleVideoAdsResponseCode> CancelPreload(); 
    }
}
