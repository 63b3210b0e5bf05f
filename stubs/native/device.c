/* Stand-in for the device's native library "game" (the C library the C# code reaches through
   [DllImport("game")]), written for this project: helpers shared by the device's own services. */
#define _GNU_SOURCE
#include <ctype.h>
#include <pthread.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#include "device.h"

void device_add(DeviceBuf *b, const void *p, size_t n)
{
	if (b->len + n + 1 > b->cap) {
		b->cap = (b->len + n + 1) * 2;
		b->data = realloc(b->data, b->cap);
		if (!b->data)
			abort();
	}
	memcpy(b->data + b->len, p, n);
	b->len += n;
	b->data[b->len] = 0;
}

void device_adds(DeviceBuf *b, const char *s)
{
	device_add(b, s ? s : "", s ? strlen(s) : 0);
}

void device_addf(DeviceBuf *b, const char *format, ...)
{
	va_list args;
	char *s;
	int n;
	va_start(args, format);
	n = vasprintf(&s, format, args);
	va_end(args);
	if (n < 0)
		abort();
	device_add(b, s, n);
	free(s);
}

void device_add_json(DeviceBuf *b, const char *s)
{
	if (!s) {
		device_adds(b, "null");
		return;
	}
	device_adds(b, "\"");
	for (; *s; s++) {
		unsigned char c = (unsigned char)*s;
		if (c == '"' || c == '\\')
			device_addf(b, "\\%c", c);
		else if (c < 0x20)
			device_addf(b, "\\u%04x", c);
		else
			device_add(b, s, 1);
	}
	device_adds(b, "\"");
}

void device_add_pairs(DeviceBuf *b, int n, const char **keys, const char **values)
{
	int i;
	for (i = 0; i < n; i++)
		if (values)
			device_addf(b, " %s=%s", keys && keys[i] ? keys[i] : "", values[i] ? values[i] : "");
		else
			device_addf(b, " %s", keys && keys[i] ? keys[i] : "");
}

static void add_utf8(DeviceBuf *b, uint32_t c)
{
	char out[4];
	int n;
	if (c < 0x80) {
		out[0] = (char)c;
		n = 1;
	} else if (c < 0x800) {
		out[0] = (char)(0xC0 | (c >> 6));
		out[1] = (char)(0x80 | (c & 0x3F));
		n = 2;
	} else if (c < 0x10000) {
		out[0] = (char)(0xE0 | (c >> 12));
		out[1] = (char)(0x80 | ((c >> 6) & 0x3F));
		out[2] = (char)(0x80 | (c & 0x3F));
		n = 3;
	} else {
		out[0] = (char)(0xF0 | (c >> 18));
		out[1] = (char)(0x80 | ((c >> 12) & 0x3F));
		out[2] = (char)(0x80 | ((c >> 6) & 0x3F));
		out[3] = (char)(0x80 | (c & 0x3F));
		n = 4;
	}
	device_add(b, out, n);
}

char *device_utf8(const uint16_t *s, int n)
{
	DeviceBuf b = { 0 };
	int i;
	if (!s)
		return NULL;
	device_add(&b, "", 0);
	for (i = 0; i < n; i++) {
		uint32_t c = s[i];
		if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && s[i + 1] >= 0xDC00 && s[i + 1] < 0xE000)
			c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
		else if (c >= 0xD800 && c < 0xE000)
			c = 0xFFFD; /* a lone surrogate */
		add_utf8(&b, c);
	}
	return b.data;
}

char *device_strdup(const char *s)
{
	char *copy;
	if (!s)
		return NULL;
	copy = strdup(s);
	if (!copy)
		abort();
	return copy;
}

PlatformErrorInternal *device_error(int code, const char *message)
{
	PlatformErrorInternal *error = malloc(sizeof *error);
	if (!error)
		abort();
	error->code = code;
	error->message = device_strdup(message);
	return error;
}

char *device_uuid(void)
{
	unsigned char r[16];
	char *s;
	FILE *f = fopen("/dev/urandom", "rb");
	if (!f || fread(r, 1, sizeof r, f) != sizeof r)
		abort();
	fclose(f);
	r[6] = (r[6] & 0x0F) | 0x40; /* version 4 */
	r[8] = (r[8] & 0x3F) | 0x80;
	if (asprintf(&s, "%02x%02x%02x%02x-%02x%02x-%02x%02x-%02x%02x-%02x%02x%02x%02x%02x%02x", r[0], r[1], r[2], r[3],
	             r[4], r[5], r[6], r[7], r[8], r[9], r[10], r[11], r[12], r[13], r[14], r[15]) < 0)
		abort();
	return s;
}

void device_log(const char *format, ...)
{
	static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
	va_list args;
	va_start(args, format);
	pthread_mutex_lock(&lock);
	fputs("game: ", stdout);
	vprintf(format, args);
	fputs("\n", stdout);
	fflush(stdout);
	pthread_mutex_unlock(&lock);
	va_end(args);
}

char *device_json_next(const char **p, int *is_string)
{
	const char *s = *p;
	DeviceBuf b = { 0 };
	*is_string = 0;
	while (*s && isspace((unsigned char)*s))
		s++;
	if (!*s)
		return NULL;
	if (strchr("[]{}:,", *s)) {
		device_add(&b, s, 1);
		*p = s + 1;
		return b.data;
	}
	if (*s != '"') {
		const char *end = s;
		while (*end && !isspace((unsigned char)*end) && !strchr("[]{}:,\"", *end))
			end++;
		device_add(&b, s, end - s);
		*p = end;
		return b.data;
	}
	device_add(&b, "", 0);
	for (s++; *s != '"'; s++) {
		unsigned int c;
		if (!*s)
			goto bad;
		if (*s != '\\') {
			device_add(&b, s, 1);
			continue;
		}
		switch (*++s) {
		case 'b': device_adds(&b, "\b"); break;
		case 'f': device_adds(&b, "\f"); break;
		case 'n': device_adds(&b, "\n"); break;
		case 'r': device_adds(&b, "\r"); break;
		case 't': device_adds(&b, "\t"); break;
		case 'u':
			if (sscanf(s + 1, "%4x", &c) != 1)
				goto bad;
			s += 4;
			if (c >= 0xD800 && c < 0xDC00 && s[1] == '\\' && s[2] == 'u') {
				unsigned int low;
				if (sscanf(s + 3, "%4x", &low) == 1 && low >= 0xDC00 && low < 0xE000) {
					c = 0x10000 + ((c - 0xD800) << 10) + (low - 0xDC00);
					s += 6;
				}
			}
			add_utf8(&b, c);
			break;
		case 0:
			goto bad;
		default: /* \" \\ \/ */
			device_add(&b, s, 1);
		}
	}
	*p = s + 1;
	*is_string = 1;
	return b.data;
bad:
	free(b.data);
	return NULL;
}
