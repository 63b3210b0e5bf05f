/* Stand-in for the device's native library "game" (the C library the C# code reaches through
   [DllImport("game")]), written for this project: analytics and the marketing SDKs
   (Dalrovik.Platform.Analytics.AnalyticsService, Swrve.SwrveService, Kochava.KochavaService,
   Localytics.LocalyticsService, HockeyApp.HockeyAppService). What they are given is recorded in the
   device's log; they have nothing to show: no analytics providers, no in-app messages, no Swrve
   resources but the defaults the caller sets, and no HockeyApp to crash into. */
#define _GNU_SOURCE
#include <locale.h>
#include <pthread.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#include "device.h"

typedef void (*OnNames)(void *handle, int namesLength, char **names);
typedef void (*OnResponse)(void *handle, PlatformErrorInternal *error);

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

static void log_pairs(const char *what, const char *name, int n, const char **keys, const char **values)
{
	DeviceBuf b = { 0 };
	device_adds(&b, "");
	device_add_pairs(&b, n, keys, values);
	device_log("%s%s%s%s", what, name && *name ? " " : "", name ? name : "", b.data);
	free(b.data);
}

/* Analytics */

static int analyticsSession;

void BFAnalyticsStartSession(void)
{
	analyticsSession = 1;
	device_log("analytics session started");
}

void BFAnalyticsStopSession(void)
{
	analyticsSession = 0;
	device_log("analytics session stopped");
}

int BFAnalyticsIsSessionActive(void)
{
	return analyticsSession;
}

void BFAnalyticsGetProviders(OnNames callback, void *handle)
{
	callback(handle, 0, NULL);
}

void BFAnalyticsAssociateUserId(const char *providerId, const char *userId)
{
	device_log("analytics user id %s (provider %s)", userId ? userId : "", providerId ? providerId : "all");
}

void BFAnalyticsAssociateUserInformation(const char *providerId, int count, const char **keys, const char **values)
{
	log_pairs("analytics user information for", providerId ? providerId : "all", count, keys, values);
}

void BFAnalyticsDisassociateUserInformation(const char *providerId, int count, const char **keys)
{
	log_pairs("analytics user information removed for", providerId ? providerId : "all", count, keys, NULL);
}

void BFAnalyticsSendEvent(const char *name)
{
	log_pairs("analytics event", name, 0, NULL, NULL);
}

void BFAnalyticsSendEventParams(const char *name, int count, const char **keys, const char **values)
{
	log_pairs("analytics event", name, count, keys, values);
}

void BFAnalyticsSendEventProviderParams(const char *providerId, const char *name, int count, const char **keys,
                                        const char **values)
{
	DeviceBuf b = { 0 };
	device_addf(&b, "analytics event for %s:", providerId ? providerId : "");
	log_pairs(b.data, name, count, keys, values);
	free(b.data);
}

void BFAnalyticsSendError(const char *name, const char *message)
{
	device_log("analytics error %s: %s", name ? name : "", message ? message : "");
}

void BFAnalyticsSendErrorProvider(const char *providerId, const char *name, const char *message)
{
	device_log("analytics error for %s: %s: %s", providerId ? providerId : "", name ? name : "",
	           message ? message : "");
}

/* Swrve */

/* Dalrovik.Platform.Swrve.SwrveResponseCode */
enum {
	SessionNotStarted = 2,
	DefaultResourceKeyNotFound = 3,
	DefaultAttributeKeyNotFound = 4,
	BadAttributeRequestType = 5,
	InvalidParameter = 6
};

typedef struct {
	char *name;
	int n;
	char **keys, **values;
} Resource;

static int swrveSession;
static Resource *resources;
static int nresources;
static void (*onMessageDismissed)(const char *jsonString);

static PlatformErrorInternal *in_session(void)
{
	return swrveSession ? NULL : device_error(SessionNotStarted, "the Swrve session has not been started");
}

void BFSwrveStartSession(void)
{
	swrveSession = 1;
	device_log("swrve session started");
}

PlatformErrorInternal *BFSwrveStartSessionForUser(const char *userID)
{
	if (!userID || !*userID)
		return device_error(InvalidParameter, "no user id");
	swrveSession = 1;
	device_log("swrve session started for user %s", userID);
	return NULL;
}

int BFSwrveIsSessionActive(void)
{
	return swrveSession;
}

void BFSwrveSetResourceDefaults(const char *resourceName, int numAttributes, const char **attributeKeys,
                                const char **attributeValues)
{
	Resource *r = NULL;
	int i;
	if (!resourceName)
		return;
	pthread_mutex_lock(&lock);
	for (i = 0; i < nresources && !r; i++)
		if (!strcmp(resources[i].name, resourceName))
			r = &resources[i];
	if (r) {
		for (i = 0; i < r->n; i++) {
			free(r->keys[i]);
			free(r->values[i]);
		}
		free(r->keys);
		free(r->values);
	} else {
		resources = realloc(resources, (nresources + 1) * sizeof *resources);
		if (!resources)
			abort();
		r = &resources[nresources++];
		r->name = device_strdup(resourceName);
	}
	r->n = numAttributes > 0 ? numAttributes : 0;
	r->keys = calloc(r->n + 1, sizeof *r->keys);
	r->values = calloc(r->n + 1, sizeof *r->values);
	if (!r->keys || !r->values)
		abort();
	for (i = 0; i < r->n; i++) {
		r->keys[i] = device_strdup(attributeKeys[i] ? attributeKeys[i] : "");
		r->values[i] = device_strdup(attributeValues[i] ? attributeValues[i] : "");
	}
	pthread_mutex_unlock(&lock);
}

/* Numbers are read as written in the C locale, whatever the process's locale. */
static locale_t c_numbers(void)
{
	static locale_t c;
	if (!c)
		c = newlocale(LC_NUMERIC_MASK, "C", (locale_t)0);
	return c;
}

/* The attribute's value as a malloc'd string in *value, or an error. */
static PlatformErrorInternal *attribute(const char *resourceName, const char *attributeName, char **value)
{
	int i, j;
	*value = NULL;
	pthread_mutex_lock(&lock);
	for (i = 0; resourceName && i < nresources; i++) {
		if (strcmp(resources[i].name, resourceName))
			continue;
		for (j = 0; attributeName && j < resources[i].n; j++)
			if (!strcmp(resources[i].keys[j], attributeName))
				*value = device_strdup(resources[i].values[j]);
		pthread_mutex_unlock(&lock);
		return *value ? NULL : device_error(DefaultAttributeKeyNotFound, "no such attribute in the resource");
	}
	pthread_mutex_unlock(&lock);
	return device_error(DefaultResourceKeyNotFound, "no such resource");
}

PlatformErrorInternal *BFSwrveGetResourceAttributeAsString(const char *resourceName, const char *attributeName,
                                                           char **value)
{
	return attribute(resourceName, attributeName, value);
}

PlatformErrorInternal *BFSwrveGetResourceAttributeAsFloat(const char *resourceName, const char *attributeName,
                                                          float *value)
{
	char *s, *end;
	PlatformErrorInternal *error = attribute(resourceName, attributeName, &s);
	*value = 0;
	if (error)
		return error;
	*value = strtof_l(s, &end, c_numbers());
	if (end == s || *end)
		error = device_error(BadAttributeRequestType, "the attribute is not a number");
	free(s);
	return error;
}

PlatformErrorInternal *BFSwrveGetResourceAttributeAsInt(const char *resourceName, const char *attributeName,
                                                        int *value)
{
	char *s, *end;
	PlatformErrorInternal *error = attribute(resourceName, attributeName, &s);
	*value = 0;
	if (error)
		return error;
	*value = (int)strtol(s, &end, 10);
	if (end == s || *end)
		error = device_error(BadAttributeRequestType, "the attribute is not a whole number");
	free(s);
	return error;
}

PlatformErrorInternal *BFSwrveGetResourceAttributeAsBool(const char *resourceName, const char *attributeName,
                                                         int *value)
{
	char *s;
	PlatformErrorInternal *error = attribute(resourceName, attributeName, &s);
	*value = 0;
	if (error)
		return error;
	if (!strcasecmp(s, "true") || !strcmp(s, "1"))
		*value = 1;
	else if (strcasecmp(s, "false") && strcmp(s, "0"))
		error = device_error(BadAttributeRequestType, "the attribute is not true or false");
	free(s);
	return error;
}

/* There is no Swrve server: the resources stay the defaults. */
void BFSwrveRefreshResources(OnResponse callback, void *handle)
{
	callback(handle, NULL);
}

PlatformErrorInternal *BFSwrveCanShowInAppMessageForEvent(const char *eventName, int *canShowInAppMessageForEvent)
{
	*canShowInAppMessageForEvent = 0;
	return NULL;
}

PlatformErrorInternal *BFSwrveDismissInAppMessage(void)
{
	return NULL;
}

/* Stored; no in-app message is ever shown, so none is dismissed. */
void BFSwrveRegisterForMessageDismissedCallback(void (*callback)(const char *jsonString))
{
	onMessageDismissed = callback;
}

PlatformErrorInternal *BFSwrveSendEvent(const char *eventName)
{
	PlatformErrorInternal *error = in_session();
	if (!error)
		log_pairs("swrve event", eventName, 0, NULL, NULL);
	return error;
}

PlatformErrorInternal *BFSwrveSendEventWithPayload(const char *eventName, int numValues, const char **payloadKeys,
                                                   const char **payloadValues)
{
	PlatformErrorInternal *error = in_session();
	if (!error)
		log_pairs("swrve event", eventName, numValues, payloadKeys, payloadValues);
	return error;
}

PlatformErrorInternal *BFSwrveSendPurchasedItemEvent(const char *itemID, const char *currencyID, float cost,
                                                     int quantity)
{
	PlatformErrorInternal *error = in_session();
	if (!error)
		device_log("swrve purchase %d x %s for %g %s", quantity, itemID ? itemID : "", cost,
		           currencyID ? currencyID : "");
	return error;
}

PlatformErrorInternal *BFSwrveSendCurrencyGivenEvent(const char *currencyID, float quantity)
{
	PlatformErrorInternal *error = in_session();
	if (!error)
		device_log("swrve currency given %g %s", quantity, currencyID ? currencyID : "");
	return error;
}

PlatformErrorInternal *BFSwrveSendUnvalidatedIAPEvent(int numRewards, const char **rewardsKeys,
                                                      const long long *rewardsValues, int numCurrencies,
                                                      const char **currenciesKeys, const long long *currenciesValues,
                                                      double premiumCost, const char *currencyID,
                                                      const char *productID, int quantity)
{
	PlatformErrorInternal *error = in_session();
	DeviceBuf b = { 0 };
	int i;
	if (error)
		return error;
	device_addf(&b, "swrve in-app purchase %d x %s for %g %s, rewards", quantity, productID ? productID : "",
	            premiumCost, currencyID ? currencyID : "");
	for (i = 0; i < numRewards; i++)
		device_addf(&b, " %s=%lld", rewardsKeys[i] ? rewardsKeys[i] : "", rewardsValues[i]);
	device_adds(&b, ", currencies");
	for (i = 0; i < numCurrencies; i++)
		device_addf(&b, " %s=%lld", currenciesKeys[i] ? currenciesKeys[i] : "", currenciesValues[i]);
	device_log("%s", b.data);
	free(b.data);
	return NULL;
}

PlatformErrorInternal *BFSwrveAssociateUserId(const char *userId)
{
	PlatformErrorInternal *error = in_session();
	if (!error)
		device_log("swrve user id %s", userId ? userId : "");
	return error;
}

PlatformErrorInternal *BFSwrveAssociateUserInformation(int count, const char **keys, const char **values)
{
	PlatformErrorInternal *error = in_session();
	if (!error)
		log_pairs("swrve user information", "", count, keys, values);
	return error;
}

PlatformErrorInternal *BFSwrveDisassociateUserInformation(int count, const char **keys)
{
	PlatformErrorInternal *error = in_session();
	if (!error)
		log_pairs("swrve user information removed", "", count, keys, NULL);
	return error;
}

/* Kochava */

void BFKochavaTrackEvent(const char *eventTitle, const char *eventValue)
{
	device_log("kochava event %s: %s", eventTitle ? eventTitle : "", eventValue ? eventValue : "");
}

void BFKochavaIdentityLinkEvent(int count, const char **keys, const char **values)
{
	log_pairs("kochava identity link", "", count, keys, values);
}

/* Made on first use, the same for the rest of the run. */
char *BFKochavaGetKochavaDeviceId(void)
{
	static char *id;
	char *copy;
	pthread_mutex_lock(&lock);
	if (!id)
		id = device_uuid();
	copy = device_strdup(id);
	pthread_mutex_unlock(&lock);
	return copy;
}

/* Localytics */

void BFLocalyticsSetCustomDimensions(const char **customDimensions, int count)
{
	log_pairs("localytics custom dimensions", "", count, customDimensions, NULL);
}

void BFLocalyticsSendIAPEvent(int customerValueIncrease)
{
	device_log("localytics in-app purchase, customer value +%d", customerValueIncrease);
}

/* HockeyApp: not on this device, so nothing crashes. */

void BFHockeyAppForcePlatformCrash(void)
{
	device_log("hockeyapp platform crash asked for: no HockeyApp on this device");
}

void BFHockeyAppForceNativeCrash(void)
{
	device_log("hockeyapp native crash asked for: no HockeyApp on this device");
}
