/* Stand-in for the device's native library "game" (the C library the C# code reaches through
   [DllImport("game")]), written for this project: ads and the parental check
   (Dalrovik.Platform.Ads.AdsService, GoogleVideoAds.GoogleVideoAdsService,
   AgeCheq.AgeCheqService). Calls are recorded in the device's log and answered before they return,
   with no ad to show. AgeCheq finds no parent who verified this device. */
#include <pthread.h>
#include <stdlib.h>

#include "device.h"

/* Dalrovik.Platform.Ads.AdsResponseCode, GoogleVideoAds.GoogleVideoAdsResponseCode,
   AgeCheq.ParentAuthorization and CheckType */
enum { AdNotFoundInAdList = 4 };
enum { AdNotAvailable = 4 };
enum { NotVerified = 0 };
enum { Check = 0 };

/* The AgeCheq interface this device answers in. */
#define AGECHEQ_API_VERSION 1

typedef void (*OnResponse)(void *handle, PlatformErrorInternal *error);
typedef void (*OnAdFinished)(void *handle, float currencyAmount, const char *currencyType, PlatformErrorInternal *error);
typedef void (*OnCheckFinished)(void *handle, int apiVersion, int parentAuthorization, int checkType, int authorized,
                                int blocked, int under13, int under18, int underDevSpecifiedAge, int numTrials,
                                PlatformErrorInternal *error);

/* Ads */

void BFAdsSetTargetsChildren(int targetsChildren)
{
	device_log("ads target children: %s", targetsChildren ? "yes" : "no");
}

void BFAdsShowInterstitial(OnResponse callback, void *handle, const char *adTag, float timeout,
                           int targetingParameterCount, const char **keys, const char **values)
{
	PlatformErrorInternal error = { AdNotFoundInAdList, "no ad to show" };
	DeviceBuf b = { 0 };
	device_adds(&b, "");
	device_add_pairs(&b, targetingParameterCount, keys, values);
	device_log("ads interstitial %s:%s: no ad to show", adTag ? adTag : "", b.data);
	free(b.data);
	callback(handle, &error);
}

void BFAdsShowBanner(const char *adTag)
{
	device_log("ads banner %s shown: no ad to show", adTag ? adTag : "");
}

void BFAdsRefreshBanner(const char *adTag)
{
	device_log("ads banner %s refreshed: no ad to show", adTag ? adTag : "");
}

void BFAdsHideBanner(const char *adTag)
{
	device_log("ads banner %s hidden", adTag ? adTag : "");
}

void BFAdsHideAllBanners(void)
{
	device_log("ads banners hidden");
}

void BFAdsDisable(void)
{
	device_log("ads disabled");
}

void BFAdsSetBackgroundInterstitialEnabled(int enabled)
{
	device_log("ads background interstitials %s", enabled ? "enabled" : "disabled");
}

/* Google video ads */

void BFGoogleVideoAdsShowIncentivizedVideoAd(OnAdFinished callback, const char *adUnit, void *handle)
{
	PlatformErrorInternal error = { AdNotAvailable, "no video ad to show" };
	device_log("google video ad %s: no ad to show", adUnit ? adUnit : "");
	callback(handle, 0, NULL, &error);
}

void BFGoogleVideoAdsPreloadAd(OnResponse callback, const char *adUnit, void *handle)
{
	PlatformErrorInternal error = { AdNotAvailable, "no video ad to load" };
	device_log("google video ad %s preloaded: no ad to show", adUnit ? adUnit : "");
	callback(handle, &error);
}

int BFGoogleVideoAdsIsAdReady(const char *adUnit)
{
	return 0;
}

/* Nothing is being loaded, so nothing to cancel. */
PlatformErrorInternal *BFGoogleVideoAdsCancelPreload(void)
{
	return NULL;
}

/* AgeCheq */

void BFAgeCheqCheck(OnCheckFinished callback, void *handle, const char *ageCheqPIN)
{
	static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
	static int trials;
	int n;
	pthread_mutex_lock(&lock);
	n = ++trials;
	pthread_mutex_unlock(&lock);
	device_log("agecheq check %d: no parent verified this device", n);
	callback(handle, AGECHEQ_API_VERSION, NotVerified, Check, 0, 0, 0, 0, 0, n, NULL);
}

void BFAgeCheqAssociateData(OnResponse callback, void *handle, const char *data, const char *ageCheqPIN)
{
	device_log("agecheq data %s", data ? data : "");
	callback(handle, NULL);
}
