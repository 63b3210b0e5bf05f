/*
 * Fuse ad service: check for ads and preload them by tag, and show an incentivized video whose
 * response carries a float.
 */
using Dalrovik.Platform.Core;

namespace Dalrovik.Platform.Fuse
{
    public enum FuseResponseCode
    {
        Invalid = -1,
        ServiceNotInitialized = 1,
        Closed = 2,
        TagNotFound = 3,
        RequestInFlight = 4,
        SessionNotValid = 5,
        AdNotAvailable = 6,
        InternalError = 7,
        PlatformError = 8,
    };

    public interface IFuseService
    {
        bool CheckForAds(string adTag);
        /// <summary>
        /// Preload returns a bool result alongside the response code.
        /// </summary>
        ServiceResponse<FuseResponseCode, bool> PreloadAd(string adTag);
        ServiceResponse<FuseResponseCode, float> ShowIncentivizedVideoAd(string adTag);
    }
}
