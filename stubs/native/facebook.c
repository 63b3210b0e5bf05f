/* Stand-in for the device's native library "game" (the C library the C# code reaches through
   [DllImport("game")]), written for this project: Facebook (used by
   Dalrovik.Platform.Facebook.FacebookService). A login signs in the local test player of this
   machine with a fresh access token; the player has no friends; the score is kept in memory;
   shares and app requests are recorded and answered as when the user confirms the dialog;
   photos are a blank placeholder; app events are recorded. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#include "social.h"

/* Dalrovik.Platform.Facebook.FacebookResponseCode */
enum { NotAuthenticated = 2 };

typedef void (*OnResponse)(void *handle, PlatformErrorInternal *error);
typedef void (*OnBytes)(void *handle, int length, const char *bytes);
typedef void (*OnBytesOrError)(void *handle, int length, const char *bytes, PlatformErrorInternal *error);

static char token[64];
static int hasScore, limitEventAndDataUsage;
static long long score;

/* An answer for later, failed with NotAuthenticated when no player is signed in; the player. */
static const Player *signed_in_or_fail(Answer *a)
{
	const Player *me = social_me(FACEBOOK);
	if (!me)
		social_answer_fail(a, NotAuthenticated, "no Facebook account is signed in on this device");
	return me;
}

int social_facebook_score(long long *s)
{
	*s = hasScore ? score : 0;
	return hasScore;
}

void BFFacebookLogin(OnResponse callback, void *handle, int silent)
{
	FILE *random = fopen("/dev/urandom", "rb");
	unsigned char bytes[20];
	int i;
	(void)silent;
	pthread_mutex_lock(&social_lock);
	if (!random || fread(bytes, 1, sizeof bytes, random) != sizeof bytes)
		for (i = 0; i < (int)sizeof bytes; i++)
			bytes[i] = (unsigned char)(rand() ^ time(NULL) >> (i % 8));
	if (random)
		fclose(random);
	strcpy(token, "EAA");
	for (i = 0; i < (int)sizeof bytes; i++)
		sprintf(token + 3 + 2 * i, "%02x", bytes[i]);
	social_sign_in(FACEBOOK);
	pthread_mutex_unlock(&social_lock);
	social_answer_later(social_answer_new(ANSWER_ERROR, callback, handle));
}

void BFFacebookLogout(void)
{
	pthread_mutex_lock(&social_lock);
	social_sign_out(FACEBOOK);
	token[0] = 0;
	pthread_mutex_unlock(&social_lock);
}

void BFFacebookGetAccessToken(OnBytesOrError callback, void *handle)
{
	char copy[sizeof token];
	PlatformErrorInternal error = { NotAuthenticated, "no Facebook account is signed in on this device" };
	pthread_mutex_lock(&social_lock);
	strcpy(copy, token);
	pthread_mutex_unlock(&social_lock);
	if (*copy)
		callback(handle, (int)strlen(copy), copy, NULL);
	else
		callback(handle, 0, NULL, &error);
}

static PlatformErrorInternal *set_priorities(const char *platform, const int *priorities, int count)
{
	DeviceBuf t = { 0 };
	int i;
	for (i = 0; i < count; i++)
		device_addf(&t, " %d", priorities[i]);
	pthread_mutex_lock(&social_lock);
	social_record("facebook: %s share dialog modes in order:%s", platform, t.data ? t.data : "");
	pthread_mutex_unlock(&social_lock);
	free(t.data);
	return NULL;
}

PlatformErrorInternal *BFFacebookSetiOSDialogModePriorities(const int *priorities, int count)
{
	return set_priorities("iOS", priorities, count);
}

PlatformErrorInternal *BFFacebookSetAndroidDialogModePriorities(const int *priorities, int count)
{
	return set_priorities("Android", priorities, count);
}

/* ShareDialog, MessageDialog and NoUI: this device has them all. */
int BFFacebookIsShareLinkContentModeSupported(int shareMode)
{
	return shareMode >= 0 && shareMode <= 2;
}

void BFFacebookShareLinkContent(OnResponse callback, void *handle, const unsigned short *title, int titleLength,
                                const unsigned short *description, int descriptionLength,
                                const unsigned short *quote, int quoteLength, const char *contentLink,
                                const char *imageUrl, int shareMode)
{
	Answer *a = social_answer_new(ANSWER_ERROR, callback, handle);
	char *t = social_utf8(title, titleLength), *d = social_utf8(description, descriptionLength),
	     *q = social_utf8(quote, quoteLength);
	pthread_mutex_lock(&social_lock);
	if (signed_in_or_fail(a))
		social_record("facebook: shared link %s (image %s, mode %d) titled \"%s\": \"%s\", quote \"%s\"",
		              contentLink ? contentLink : "", imageUrl ? imageUrl : "", shareMode, t, d, q);
	pthread_mutex_unlock(&social_lock);
	free(t);
	free(d);
	free(q);
	social_answer_later(a);
}

static void send_app_request(OnResponse callback, void *handle, const char *to, const unsigned short *message,
                             int messageLength, const unsigned short *data, int dataLength)
{
	Answer *a = social_answer_new(ANSWER_ERROR, callback, handle);
	char *m = social_utf8(message, messageLength), *d = social_utf8(data, dataLength);
	pthread_mutex_lock(&social_lock);
	if (signed_in_or_fail(a))
		social_record("facebook: app request to %s: \"%s\" (data \"%s\")", to, m, d);
	pthread_mutex_unlock(&social_lock);
	free(m);
	free(d);
	social_answer_later(a);
}

void BFFacebookSendAppRequestFiltered(OnResponse callback, void *handle, int filter, const unsigned short *message,
                                      int messageLength, const unsigned short *data, int dataLength)
{
	static const char *const filters[] = { "all friends", "friends using the app", "friends not using the app" };
	send_app_request(callback, handle, filter >= 0 && filter < 3 ? filters[filter] : "friends", message,
	                 messageLength, data, dataLength);
}

void BFFacebookSendAppRequestToID(OnResponse callback, void *handle, const char *facebookId,
                                  const unsigned short *message, int messageLength, const unsigned short *data,
                                  int dataLength)
{
	send_app_request(callback, handle, facebookId ? facebookId : "", message, messageLength, data, dataLength);
}

void BFFacebookSendAppRequestToListOfIDs(OnResponse callback, void *handle, const char **facebookIds, int count,
                                         const unsigned short *message, int messageLength,
                                         const unsigned short *data, int dataLength)
{
	DeviceBuf to = { 0 };
	int i;
	device_add(&to, "", 0);
	for (i = 0; i < count; i++)
		device_addf(&to, "%s%s", i ? "," : "", facebookIds[i] ? facebookIds[i] : "");
	send_app_request(callback, handle, to.data, message, messageLength, data, dataLength);
	free(to.data);
}

void BFFacebookGetMe(OnBytes callback, void *handle)
{
	DeviceBuf t = { 0 };
	const Player *me;
	pthread_mutex_lock(&social_lock);
	if ((me = social_me(FACEBOOK)))
		social_add_person(&t, FACEBOOK, me, 0);
	pthread_mutex_unlock(&social_lock);
	callback(handle, (int)t.len, t.data);
	free(t.data);
}

/* The profile fields the device knows: {"data":{"id":..,"name":..,"first_name":..,"last_name":..}}. */
void BFFacebookGetMeExtended(OnBytes callback, void *handle)
{
	DeviceBuf t = { 0 };
	const Player *me;
	pthread_mutex_lock(&social_lock);
	if ((me = social_me(FACEBOOK))) {
		device_add(&t, "{\"data\":{\"id\":", 14);
		device_add_json(&t, me->id);
		device_add(&t, ",\"name\":", 8);
		device_add_json(&t, me->alias);
		device_add(&t, ",\"first_name\":", 14);
		device_add_json(&t, me->first);
		device_add(&t, ",\"last_name\":", 13);
		device_add_json(&t, me->last);
		device_add(&t, "}}", 2);
	}
	pthread_mutex_unlock(&social_lock);
	callback(handle, (int)t.len, t.data);
	free(t.data);
}

void BFFacebookGetFriends(OnBytesOrError callback, void *handle)
{
	Answer *a = social_answer_new(ANSWER_BYTES, callback, handle);
	DeviceBuf t = { 0 };
	pthread_mutex_lock(&social_lock);
	if (signed_in_or_fail(a)) {
		device_add(&t, "[]", 2); /* the player has no friends on this device */
		social_answer_text(a, &t);
	}
	pthread_mutex_unlock(&social_lock);
	social_answer_later(a);
}

void BFFacebookPostScore(OnResponse callback, void *handle, long long newScore)
{
	Answer *a = social_answer_new(ANSWER_ERROR, callback, handle);
	pthread_mutex_lock(&social_lock);
	if (signed_in_or_fail(a)) {
		score = newScore;
		hasScore = 1;
	}
	pthread_mutex_unlock(&social_lock);
	social_answer_later(a);
}

/* 0 when the player has no score. */
void BFFacebookGetScore(void (*callback)(void *, long long, PlatformErrorInternal *), void *handle)
{
	Answer *a = social_answer_new(ANSWER_LONG, callback, handle);
	pthread_mutex_lock(&social_lock);
	if (signed_in_or_fail(a))
		social_facebook_score(&a->value);
	pthread_mutex_unlock(&social_lock);
	social_answer_later(a);
}

void BFFacebookDeleteScore(OnResponse callback, void *handle)
{
	Answer *a = social_answer_new(ANSWER_ERROR, callback, handle);
	pthread_mutex_lock(&social_lock);
	if (signed_in_or_fail(a))
		hasScore = 0;
	pthread_mutex_unlock(&social_lock);
	social_answer_later(a);
}

void BFFacebookGetPhoto(OnBytesOrError callback, void *handle, const char *facebookId, int size)
{
	Answer *a = social_answer_new(ANSWER_BYTES, callback, handle);
	(void)facebookId;
	pthread_mutex_lock(&social_lock);
	if (signed_in_or_fail(a))
		a->data = social_photo(size, &a->length);
	pthread_mutex_unlock(&social_lock);
	social_answer_later(a);
}

void BFFacebookSetLimitEventAndDataUsage(int shouldLimit)
{
	pthread_mutex_lock(&social_lock);
	limitEventAndDataUsage = shouldLimit != 0;
	pthread_mutex_unlock(&social_lock);
}

int BFFacebookGetLimitEventAndDataUsage(void)
{
	int limit;
	pthread_mutex_lock(&social_lock);
	limit = limitEventAndDataUsage;
	pthread_mutex_unlock(&social_lock);
	return limit;
}

static PlatformErrorInternal *log_event(const char *what, const char *name, int hasValue, double value, int count,
                                        const char **keys, const char **values)
{
	DeviceBuf t = { 0 };
	int i;
	device_add(&t, "", 0);
	if (hasValue)
		device_addf(&t, " %g", value);
	for (i = 0; i < count; i++)
		device_addf(&t, " %s=%s", keys[i] ? keys[i] : "", values[i] ? values[i] : "");
	pthread_mutex_lock(&social_lock);
	social_record("facebook: %s %s%s", what, name ? name : "", t.data);
	pthread_mutex_unlock(&social_lock);
	free(t.data);
	return NULL;
}

void BFFacebookLogPurchase(double purchaseAmount, const char *currencyCode)
{
	log_event("purchase", currencyCode, 1, purchaseAmount, 0, NULL, NULL);
}

PlatformErrorInternal *BFFacebookLogPurchaseWithParameters(double purchaseAmount, const char *currencyCode,
                                                           int count, const char **keys, const char **values)
{
	return log_event("purchase", currencyCode, 1, purchaseAmount, count, keys, values);
}

PlatformErrorInternal *BFFacebookLogEvent(const char *eventName)
{
	return log_event("event", eventName, 0, 0, 0, NULL, NULL);
}

PlatformErrorInternal *BFFacebookLogEventWithValueToSum(const char *eventName, double valueToSum)
{
	return log_event("event", eventName, 1, valueToSum, 0, NULL, NULL);
}

PlatformErrorInternal *BFFacebookLogEventWithParameters(const char *eventName, int count, const char **keys,
                                                        const char **values)
{
	return log_event("event", eventName, 0, 0, count, keys, values);
}

PlatformErrorInternal *BFFacebookLogEventWithValueToSumAndParameters(const char *eventName, double valueToSum,
                                                                     int count, const char **keys,
                                                                     const char **values)
{
	return log_event("event", eventName, 1, valueToSum, count, keys, values);
}
