/* Stand-in for the device's native library "game" (the C library the C# code reaches through
   [DllImport("game")]), written for this project: notifications
   (Dalrovik.Platform.Notification.NotificationService). Local notifications are scheduled, listed,
   cancelled and delivered when their time comes, by a thread that runs while any is scheduled: a
   delivered notification goes to those waiting for the next one (and is consumed), or else to the
   received ones. This device has no push service: nothing remote arrives. */
#define _GNU_SOURCE
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#include "device.h"

/* Dalrovik.Platform.Notification: NotificationResponseCode, NotificationRegistrationType,
   NotificationType */
enum { RemoteNotificationsUnavailable = 4 };
enum { LocalAndRemote = 1 };
enum { Local = 1 };

typedef void (*OnResponse)(void *handle, PlatformErrorInternal *error);
typedef void (*OnJson)(void *handle, int jsonBytesLength, const char *jsonBytes);
typedef void (*OnWaitForNext)(void *handle, int notificationCount, PlatformErrorInternal *error);
typedef void (*OnString)(void *handle, int stringBytesLength, const char *stringBytes);

typedef struct {
	char *id, *action, *message, *category;
	unsigned int at;
	int type, badge, nparams;
	char **keys, **values;
} Note;

typedef struct {
	OnWaitForNext callback;
	void *handle;
} Waiter;

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t changed = PTHREAD_COND_INITIALIZER;
static Note *scheduled, *received;
static int nscheduled, nreceived, nextId = 1, allowsLocal, badgeCount, delivering;
static Waiter *waiters;
static int nwaiters;

static void free_note(Note *n)
{
	int i;
	free(n->id);
	free(n->action);
	free(n->message);
	free(n->category);
	for (i = 0; i < n->nparams; i++) {
		free(n->keys[i]);
		free(n->values[i]);
	}
	free(n->keys);
	free(n->values);
}

static void append(Note **list, int *n, const Note *note)
{
	*list = realloc(*list, (*n + 1) * sizeof **list);
	if (!*list)
		abort();
	(*list)[(*n)++] = *note;
}

static void remove_at(Note *list, int *n, int i)
{
	memmove(&list[i], &list[i + 1], (*n - i - 1) * sizeof *list);
	(*n)--;
}

/* Delivers each scheduled notification when its time comes; ends when none is scheduled. */
static void *deliver(void *unused)
{
	(void)unused;
	pthread_mutex_lock(&lock);
	while (nscheduled > 0) {
		unsigned int earliest = scheduled[0].at;
		int i, due = 0;
		for (i = 1; i < nscheduled; i++)
			if (scheduled[i].at < earliest)
				earliest = scheduled[i].at;
		if ((time_t)earliest > time(NULL)) {
			struct timespec until = { (time_t)earliest, 0 };
			pthread_cond_timedwait(&changed, &lock, &until);
			continue;
		}
		for (i = 0; i < nscheduled;) {
			if ((time_t)scheduled[i].at > time(NULL)) {
				i++;
				continue;
			}
			due++;
			if (nwaiters > 0) {
				free_note(&scheduled[i]); /* consumed by those waiting */
			} else {
				scheduled[i].type = Local;
				append(&received, &nreceived, &scheduled[i]);
			}
			remove_at(scheduled, &nscheduled, i);
		}
		if (nwaiters > 0) {
			Waiter *w = waiters;
			int n = nwaiters;
			waiters = NULL;
			nwaiters = 0;
			pthread_mutex_unlock(&lock);
			for (i = 0; i < n; i++)
				w[i].callback(w[i].handle, due, NULL);
			free(w);
			pthread_mutex_lock(&lock);
		}
	}
	delivering = 0;
	pthread_mutex_unlock(&lock);
	return NULL;
}

/* Called with the lock held after the schedule changed. */
static void changed_schedule(void)
{
	pthread_t thread;
	pthread_cond_broadcast(&changed);
	if (delivering || nscheduled == 0)
		return;
	if (pthread_create(&thread, NULL, deliver, NULL) != 0)
		abort();
	pthread_detach(thread);
	delivering = 1;
}

static void respond(OnResponse callback, void *handle, int code, const char *message)
{
	PlatformErrorInternal error = { code, (char *)message };
	callback(handle, code ? &error : NULL);
}

void BFNotificationRegisterForNotifications(OnResponse callback, void *handle, int registrationType)
{
	pthread_mutex_lock(&lock);
	allowsLocal = 1;
	pthread_mutex_unlock(&lock);
	if (registrationType == LocalAndRemote)
		respond(callback, handle, RemoteNotificationsUnavailable, "no push service on this device");
	else
		respond(callback, handle, 0, NULL);
}

int BFNotificationUserAllowsLocalNotifications(void)
{
	return allowsLocal;
}

int BFNotificationUserAllowsRemoteNotifications(void)
{
	return 0;
}

int BFNotificationAreRemoteNotificationsAvailable(void)
{
	return 0;
}

int BFNotificationsIsRegisteredForRemoteNotifications(void)
{
	return 0;
}

static void add_note(DeviceBuf *b, const Note *n)
{
	int i;
	device_addf(b, "%s{\"1\":%d,\"2\":", b->len > 1 ? "," : "", n->type);
	device_add_json(b, n->id);
	device_adds(b, ",\"3\":");
	device_add_json(b, n->action);
	device_adds(b, ",\"4\":");
	device_add_json(b, n->message);
	device_addf(b, ",\"5\":%d,\"6\":", n->badge);
	device_add_json(b, n->category);
	device_adds(b, ",\"7\":{");
	for (i = 0; i < n->nparams; i++) {
		if (i > 0)
			device_adds(b, ",");
		device_add_json(b, n->keys[i]);
		device_adds(b, ":");
		device_add_json(b, n->values[i]);
	}
	device_adds(b, "}}");
}

/* The notifications of list, of the given type when type is not -1, as JSON to callback. */
static void list(OnJson callback, void *handle, Note *const *notes, const int *n, int type)
{
	DeviceBuf b = { 0 };
	int i;
	pthread_mutex_lock(&lock);
	device_adds(&b, "[");
	for (i = 0; i < *n; i++)
		if (type == -1 || (*notes)[i].type == type)
			add_note(&b, &(*notes)[i]);
	device_adds(&b, "]");
	pthread_mutex_unlock(&lock);
	callback(handle, (int)b.len, b.data);
	free(b.data);
}

/* The application was not launched from a notification. */
void BFNotificationGetLaunchNotification(OnJson callback, void *handle)
{
	callback(handle, 0, NULL);
}

int BFNotificationNumberOfReceivedNotifications(int *numberOfReceivedNotifications, int notificationType)
{
	int i, n = 0;
	pthread_mutex_lock(&lock);
	for (i = 0; i < nreceived; i++)
		if (received[i].type == notificationType)
			n++;
	pthread_mutex_unlock(&lock);
	*numberOfReceivedNotifications = n;
	return 1;
}

int BFNotificationGetReceivedNotifications(OnJson callback, void *handle, int notificationType)
{
	list(callback, handle, &received, &nreceived, notificationType);
	return 0;
}

void BFNotificationConsumeReceivedNotification(const char *id)
{
	int i;
	pthread_mutex_lock(&lock);
	for (i = 0; id && i < nreceived; i++) {
		if (!strcmp(received[i].id, id)) {
			free_note(&received[i]);
			remove_at(received, &nreceived, i);
			break;
		}
	}
	pthread_mutex_unlock(&lock);
}

void BFNotificationConsumeAllReceivedNotifications(int notificationType)
{
	int i;
	pthread_mutex_lock(&lock);
	for (i = 0; i < nreceived;) {
		if (received[i].type == notificationType) {
			free_note(&received[i]);
			remove_at(received, &nreceived, i);
		} else {
			i++;
		}
	}
	pthread_mutex_unlock(&lock);
}

PlatformErrorInternal *BFNotificationScheduleLocalNotificationAt(unsigned int epochTimeSeconds, const uint16_t *action,
                                                                 int actionLength, const uint16_t *message,
                                                                 int messageLength, int badgeCount,
                                                                 const char **parameterKeys,
                                                                 const char **parameterValues, int parameterCount,
                                                                 const char *category)
{
	Note n = { 0 };
	int i;
	n.at = epochTimeSeconds;
	n.action = device_utf8(action, actionLength);
	n.message = device_utf8(message, messageLength);
	n.badge = badgeCount;
	n.category = device_strdup(category);
	n.type = Local;
	n.nparams = parameterCount > 0 ? parameterCount : 0;
	n.keys = calloc(n.nparams + 1, sizeof *n.keys);
	n.values = calloc(n.nparams + 1, sizeof *n.values);
	if (!n.keys || !n.values)
		abort();
	for (i = 0; i < n.nparams; i++) {
		n.keys[i] = device_strdup(parameterKeys[i] ? parameterKeys[i] : "");
		n.values[i] = device_strdup(parameterValues[i]);
	}
	pthread_mutex_lock(&lock);
	if (asprintf(&n.id, "%d", nextId++) < 0)
		abort();
	append(&scheduled, &nscheduled, &n);
	changed_schedule();
	pthread_mutex_unlock(&lock);
	return NULL;
}

void BFNotificationGetScheduledLocalNotifications(OnJson callback, void *handle)
{
	list(callback, handle, &scheduled, &nscheduled, -1);
}

void BFNotificationCancelScheduledLocalNotification(const char *id)
{
	int i;
	pthread_mutex_lock(&lock);
	for (i = 0; id && i < nscheduled; i++) {
		if (!strcmp(scheduled[i].id, id)) {
			free_note(&scheduled[i]);
			remove_at(scheduled, &nscheduled, i);
			break;
		}
	}
	changed_schedule();
	pthread_mutex_unlock(&lock);
}

void BFNotificationCancelScheduledLocalNotifications(void)
{
	pthread_mutex_lock(&lock);
	while (nscheduled > 0)
		free_note(&scheduled[--nscheduled]);
	changed_schedule();
	pthread_mutex_unlock(&lock);
}

/* Answers once the next local notification is delivered, with the number delivered then. */
void BFNotificationWaitForNextLocalNotification(OnWaitForNext callback, void *handle)
{
	pthread_mutex_lock(&lock);
	waiters = realloc(waiters, (nwaiters + 1) * sizeof *waiters);
	if (!waiters)
		abort();
	waiters[nwaiters].callback = callback;
	waiters[nwaiters++].handle = handle;
	pthread_mutex_unlock(&lock);
}

void BFNotificationWaitForNextRemoteNotification(OnWaitForNext callback, void *handle)
{
	PlatformErrorInternal error = { RemoteNotificationsUnavailable, "no push service on this device" };
	callback(handle, 0, &error);
}

/* No push service, so no push token or type. */
void BFNotificationGetPushToken(OnString callback, void *handle)
{
	callback(handle, 0, NULL);
}

void BFNotificationGetPushType(OnString callback, void *handle)
{
	callback(handle, 0, NULL);
}

void BFNotificationSetBadgeCount(int count)
{
	pthread_mutex_lock(&lock);
	badgeCount = count;
	pthread_mutex_unlock(&lock);
	device_log("notification badge count %d", count);
}
