using Dalrovik.Platform.Core;

namespace Dalrovik.Platform.Ads
{
	public enum AdsResponseCode
	{
		/// <summary>
		/// Invalid = -1 sits apart from Success = 0, so a code that was never set is not read as
		/// success.
		/// </summary>
		Invalid = -1,
		Success = 0,
		ServiceNotIntialized = 1,
		TagNotActive = 2,
		InterstialRequestInFlight = 3,
		AdNotFoundInAdList = 4,
		InvalidAdTagForShowInterstitial = 5,
		Timeout = 6,
        ShowConditionsNotMeet = 7,
        Cancelled = 8,
        InterstitialNotValid = 9,
		InternalError = 10,
		PlatformError = 11,
	}

	public interface IAdsService
	{ 
        /// <summary>
        /// Sets whether ad requests target children.
        /// </summary>
        void SetTargetsChildren(bool targetsChildren);

        // Interstitial ads
        ServiceResponse<AdsResponseCode> ShowInterstitial(string tag, float timeout, ParameterSet additionalTargetingParameters);

        // Banner ads
        void ShowBanner(string tag);
        void RefreshBanner(string tag);
		/// <summary>
		/// Hides the banner for one tag. HideAllBanners clears every tag.
		/// </summary>
		void HideBanner(string tag);
		void HideAllBanners();
		
		// Common Ads
        void DisableAds();

        // Global setting to prevent in game popup ads
        // (User can still initiate interaction, ie. watch Rich Media ad)
        void SetBackgroundInterstitialEnabled(bool enabled);
	}
}
