/* Stand-in for the device's native library "game" (the C library the C# code reaches through
   [DllImport("game")]), written for this project: helpers shared by the device's own services
   (store, notifications, dialogs, analytics, ads, error reports, HTTP, the social networks). */
#ifndef DEVICE_H
#define DEVICE_H

#include <stddef.h>
#include <stdint.h>

#include "game.h"

/* The application this device runs, as the store and the error reports know it. */
#define DEVICE_APP_ID "com.dalrovik.game"

/* A growing text or byte buffer; data is always 0-terminated. */
typedef struct {
	char *data;
	size_t len, cap;
} DeviceBuf;

void device_add(DeviceBuf *b, const void *p, size_t n);
void device_adds(DeviceBuf *b, const char *s);
void device_addf(DeviceBuf *b, const char *format, ...) __attribute__((format(printf, 2, 3)));
/* s as a JSON string, or null for NULL. */
void device_add_json(DeviceBuf *b, const char *s);

/* n keys and values as " key=value ..." (for the log); values may be NULL: " key ...". */
void device_add_pairs(DeviceBuf *b, int n, const char **keys, const char **values);

/* A malloc'd UTF-8 copy of n UTF-16 code units (the managed side's LPWStr strings); NULL for NULL. */
char *device_utf8(const uint16_t *s, int n);

/* A malloc'd copy of s; NULL for NULL. */
char *device_strdup(const char *s);

/* An error the managed side takes over and frees (a return value): heap memory. */
PlatformErrorInternal *device_error(int code, const char *message);

/* A random UUID, malloc'd. */
char *device_uuid(void);

/* One line in the device's log (standard output), as a device logs what its SDKs are given. */
void device_log(const char *format, ...) __attribute__((format(printf, 1, 2)));

/* Walks a JSON text: device_json_next gives the next token, NULL at the end or on bad text. A
   string token is returned unescaped (malloc'd, *is_string set); any other token (number,
   true/false/null, and the punctuation [ ] { } : ,) as a malloc'd copy of its text. */
char *device_json_next(const char **p, int *is_string);

#endif
