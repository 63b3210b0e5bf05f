/* Stand-in for the device's native library "game" (the C library the C# code reaches through
   [DllImport("game")]), written for this project: HTTP (BFHttpDo, used by
   Dalrovik.Platform.Http.HttpService). A plain HTTP/1.1 client for http:// URLs, one thread per
   request, one request per connection. */
#define _GNU_SOURCE
#include <errno.h>
#include <netdb.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/socket.h>
#include <sys/time.h>
#include <time.h>
#include <unistd.h>

#include "device.h"

/* Dalrovik.Platform.Http.HttpResponseCode */
enum { TimedOut = 3, CannotConnectToHost = 4, NoConnection = 5, InternalError = 6 };

/* The limit on each connect, send and receive when the caller sets none. */
#define DEFAULT_TIMEOUT_MS 60000

typedef void (*OnResponse)(void *handle, int statusCode, int responseDataLength, const char *responseData,
                           int headersLength, const char *headers, const char *temporaryFilePath,
                           PlatformErrorInternal *error);

typedef struct {
	OnResponse callback;
	void *handle;
	char *host, *port;
	DeviceBuf request; /* the whole message, ready to send */
	int head, download, timeoutMs;
	/* the outcome */
	int status, errorCode;
	char message[256];
	DeviceBuf body, headers;
	char *path;
	/* hand-over to a synchronous caller */
	int synchronous, done, abandoned;
	pthread_mutex_t lock;
	pthread_cond_t cond;
} Request;

static void add_url_encoded(DeviceBuf *b, const char *s)
{
	char hex[4];
	for (; s && *s; s++) {
		unsigned char c = (unsigned char)*s;
		if ((c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || (c >= '0' && c <= '9') || strchr("-_.~", c)) {
			device_add(b, s, 1);
		} else {
			snprintf(hex, sizeof hex, "%%%02X", c);
			device_add(b, hex, 3);
		}
	}
}

static void fail(Request *r, int code, const char *what, const char *why)
{
	r->errorCode = code;
	snprintf(r->message, sizeof r->message, "%s %s:%s: %s", what, r->host, r->port, why);
}

static void fail_io(Request *r, int err, const char *what)
{
	if (err == EAGAIN || err == EWOULDBLOCK || err == EINPROGRESS || err == ETIMEDOUT)
		fail(r, TimedOut, what, "timed out");
	else
		fail(r, NoConnection, what, strerror(err));
}

/* Reads until in holds at least n bytes; 0 on success, -1 (and the error set) when it cannot. */
static int need(Request *r, int fd, DeviceBuf *in, size_t n)
{
	char chunk[16384];
	while (in->len < n) {
		ssize_t got = recv(fd, chunk, sizeof chunk, 0);
		if (got < 0 && errno == EINTR)
			continue;
		if (got < 0) {
			fail_io(r, errno, "receiving from");
			return -1;
		}
		if (got == 0) {
			fail(r, NoConnection, "receiving from", "connection closed before the response was complete");
			return -1;
		}
		device_add(in, chunk, got);
	}
	return 0;
}

/* Reads until in holds s at or after from; its offset, or -1 (and the error set). */
static long need_text(Request *r, int fd, DeviceBuf *in, size_t from, const char *s)
{
	char *at;
	while (!(at = in->len > from ? memmem(in->data + from, in->len - from, s, strlen(s)) : NULL))
		if (need(r, fd, in, in->len + 1) < 0)
			return -1;
	return at - in->data;
}

/* Turns the header lines in [p, end) into {"Name":["v1","v2"]}, names compared without case. */
static void headers_to_json(Request *r, char *p, char *end, long *contentLength, int *chunked)
{
	char *names[256], *values[256];
	int n = 0, i, j, done[256] = { 0 };
	while (p < end && n < 256) {
		char *eol = memmem(p, end - p, "\r\n", 2), *colon;
		if (!eol)
			eol = end;
		*eol = 0;
		colon = strchr(p, ':');
		if (colon) {
			char *v = colon + 1, *e = eol;
			*colon = 0;
			while (*v == ' ' || *v == '\t')
				v++;
			while (e > v && (e[-1] == ' ' || e[-1] == '\t'))
				*--e = 0;
			names[n] = p;
			values[n++] = v;
			if (!strcasecmp(p, "Content-Length"))
				*contentLength = atol(v);
			if (!strcasecmp(p, "Transfer-Encoding") && strcasestr(v, "chunked"))
				*chunked = 1;
		}
		p = eol + 2;
	}
	device_adds(&r->headers, "{");
	for (i = 0; i < n; i++) {
		if (done[i])
			continue;
		if (r->headers.len > 1)
			device_adds(&r->headers, ",");
		device_add_json(&r->headers, names[i]);
		device_adds(&r->headers, ":[");
		for (j = i; j < n; j++) {
			if (done[j] || strcasecmp(names[i], names[j]))
				continue;
			if (j > i)
				device_adds(&r->headers, ",");
			device_add_json(&r->headers, values[j]);
			done[j] = 1;
		}
		device_adds(&r->headers, "]");
	}
	device_adds(&r->headers, "}");
}

static void read_response(Request *r, int fd)
{
	DeviceBuf in = { 0 };
	size_t start = 0, pos;
	long end, contentLength = -1;
	int chunked = 0;
	for (;;) {
		if ((end = need_text(r, fd, &in, start, "\r\n\r\n")) < 0)
			goto out;
		if (sscanf(in.data + start, "HTTP/%*d.%*d %d", &r->status) != 1) {
			fail(r, NoConnection, "reading from", "not an HTTP response");
			goto out;
		}
		if (r->status >= 200 || r->status == 101)
			break;
		start = end + 4; /* an interim 1xx response: the real one follows */
	}
	pos = end + 4;
	headers_to_json(r, strstr(in.data + start, "\r\n") + 2, in.data + end, &contentLength, &chunked);
	if (r->head || r->status == 204 || r->status == 304) {
		/* no body */
	} else if (chunked) {
		for (;;) {
			long eol = need_text(r, fd, &in, pos, "\r\n");
			size_t size;
			if (eol < 0)
				goto out;
			size = strtoul(in.data + pos, NULL, 16);
			pos = eol + 2;
			if (size == 0)
				break;
			if (need(r, fd, &in, pos + size + 2) < 0)
				goto out;
			device_add(&r->body, in.data + pos, size);
			pos += size + 2;
		}
	} else if (contentLength >= 0) {
		if (need(r, fd, &in, pos + contentLength) < 0)
			goto out;
		device_add(&r->body, in.data + pos, contentLength);
	} else {
		char chunk[16384];
		ssize_t got;
		device_add(&r->body, in.data + pos, in.len - pos);
		while ((got = recv(fd, chunk, sizeof chunk, 0)) != 0) {
			if (got < 0 && errno == EINTR)
				continue;
			if (got < 0) {
				fail_io(r, errno, "receiving from");
				goto out;
			}
			device_add(&r->body, chunk, got);
		}
	}
out:
	free(in.data);
}

static void save_body(Request *r)
{
	const char *dir = getenv("TMPDIR");
	FILE *f;
	int fd;
	if (asprintf(&r->path, "%s/game-http-XXXXXX", dir && *dir ? dir : "/tmp") < 0)
		abort();
	fd = mkstemp(r->path);
	f = fd < 0 ? NULL : fdopen(fd, "wb");
	if (!f || fwrite(r->body.data, 1, r->body.len, f) != r->body.len || fclose(f) != 0) {
		fail(r, InternalError, "saving the body from", strerror(errno));
		free(r->path);
		r->path = NULL;
		return;
	}
	r->body.len = 0;
}

static void exchange(Request *r)
{
	struct addrinfo hints = { 0 }, *found, *a;
	struct timeval tv = { r->timeoutMs / 1000, (r->timeoutMs % 1000) * 1000 };
	size_t sent = 0;
	int fd = -1, err = 0, rc;
	hints.ai_socktype = SOCK_STREAM;
	if ((rc = getaddrinfo(r->host, r->port, &hints, &found)) != 0) {
		fail(r, CannotConnectToHost, "cannot find", gai_strerror(rc));
		return;
	}
	for (a = found; a && fd < 0; a = a->ai_next) {
		fd = socket(a->ai_family, a->ai_socktype, a->ai_protocol);
		if (fd < 0) {
			err = errno;
			continue;
		}
		setsockopt(fd, SOL_SOCKET, SO_RCVTIMEO, &tv, sizeof tv);
		setsockopt(fd, SOL_SOCKET, SO_SNDTIMEO, &tv, sizeof tv);
		if (connect(fd, a->ai_addr, a->ai_addrlen) < 0) {
			err = errno;
			close(fd);
			fd = -1;
		}
	}
	freeaddrinfo(found);
	if (fd < 0) {
		if (err == EINPROGRESS || err == ETIMEDOUT)
			fail(r, TimedOut, "connecting to", "timed out");
		else
			fail(r, CannotConnectToHost, "cannot connect to", strerror(err));
		return;
	}
	while (sent < r->request.len) {
		ssize_t n = send(fd, r->request.data + sent, r->request.len - sent, MSG_NOSIGNAL);
		if (n < 0 && errno == EINTR)
			continue;
		if (n < 0) {
			fail_io(r, errno, "sending to");
			close(fd);
			return;
		}
		sent += n;
	}
	read_response(r, fd);
	close(fd);
	if (!r->errorCode && r->download)
		save_body(r);
}

static void deliver(Request *r)
{
	PlatformErrorInternal error = { r->errorCode, r->message };
	if (r->errorCode)
		r->callback(r->handle, 0, 0, NULL, 0, NULL, NULL, &error);
	else
		r->callback(r->handle, r->status, (int)r->body.len, r->body.data, (int)r->headers.len, r->headers.data,
		            r->path, NULL);
}

static void free_request(Request *r)
{
	free(r->host);
	free(r->port);
	free(r->request.data);
	free(r->body.data);
	free(r->headers.data);
	free(r->path);
	pthread_mutex_destroy(&r->lock);
	pthread_cond_destroy(&r->cond);
	free(r);
}

static void *run(void *arg)
{
	Request *r = arg;
	int abandoned;
	exchange(r);
	if (!r->synchronous) {
		deliver(r);
		free_request(r);
		return NULL;
	}
	pthread_mutex_lock(&r->lock);
	r->done = 1;
	abandoned = r->abandoned;
	pthread_cond_signal(&r->cond);
	pthread_mutex_unlock(&r->lock);
	if (abandoned)
		free_request(r);
	return NULL;
}

static void fail_now(OnResponse callback, void *handle, const char *message)
{
	PlatformErrorInternal error = { InternalError, (char *)message };
	callback(handle, 0, 0, NULL, 0, NULL, NULL, &error);
}

/* Splits http://host[:port]/target#fragment; 0 on success. */
static int parse_url(Request *r, const char *url, DeviceBuf *host, DeviceBuf *target)
{
	const char *authority, *rest, *colon;
	size_t n;
	if (!url || strncasecmp(url, "http://", 7) != 0)
		return -1;
	authority = url + 7;
	rest = authority + strcspn(authority, "/?#");
	if (rest == authority)
		return -1;
	device_add(host, authority, rest - authority);
	if (*authority == '[') { /* [IPv6] */
		const char *close = memchr(authority, ']', rest - authority);
		if (!close)
			return -1;
		r->host = strndup(authority + 1, close - authority - 1);
		colon = close[1] == ':' ? close + 1 : NULL;
	} else {
		colon = memchr(authority, ':', rest - authority);
		r->host = strndup(authority, (colon ? colon : rest) - authority);
	}
	r->port = colon && colon + 1 < rest ? strndup(colon + 1, rest - colon - 1) : strdup("80");
	if (*rest != '/')
		device_adds(target, "/");
	n = strcspn(rest, "#");
	device_add(target, rest, n);
	return 0;
}

void BFHttpDo(OnResponse callback, void *handle, const char *url, const char *method, const char *contentTypeIfPostMethod,
              int downloadToTempFile, int headerLength, const char **headersKeys, const char **headerValues,
              int queryLength, const char **queryKeys, const char **queryValues, int requestBodyLength,
              const char *requestBody, int synchronous, int synchronousWait)
{
	Request *r;
	DeviceBuf host = { 0 }, target = { 0 };
	pthread_t thread;
	char length[32];
	int i, done, rc = 0;
	if (!callback)
		return;
	if (!method || !*method || headerLength < 0 || (headerLength > 0 && (!headersKeys || !headerValues)) ||
	    queryLength < 0 || (queryLength > 0 && (!queryKeys || !queryValues)) || requestBodyLength < 0 ||
	    (requestBodyLength > 0 && !requestBody)) {
		fail_now(callback, handle, "bad arguments to BFHttpDo");
		return;
	}
	r = calloc(1, sizeof *r);
	if (!r)
		abort();
	if (parse_url(r, url, &host, &target) < 0) {
		free(host.data);
		free(target.data);
		free(r->host);
		free(r);
		fail_now(callback, handle, "not an http:// URL");
		return;
	}
	r->callback = callback;
	r->handle = handle;
	r->head = !strcasecmp(method, "HEAD");
	r->download = downloadToTempFile;
	r->synchronous = synchronous;
	r->timeoutMs = synchronous && synchronousWait > 0 ? synchronousWait : DEFAULT_TIMEOUT_MS;
	pthread_mutex_init(&r->lock, NULL);
	pthread_cond_init(&r->cond, NULL);

	for (i = 0; i < queryLength; i++) {
		device_adds(&target, i > 0 || strchr(target.data, '?') ? "&" : "?");
		add_url_encoded(&target, queryKeys[i]);
		device_adds(&target, "=");
		add_url_encoded(&target, queryValues[i]);
	}
	device_adds(&r->request, method);
	device_adds(&r->request, " ");
	device_adds(&r->request, target.data);
	device_adds(&r->request, " HTTP/1.1\r\nHost: ");
	device_adds(&r->request, host.data);
	device_adds(&r->request, "\r\n");
	free(host.data);
	free(target.data);
	for (i = 0; i < headerLength; i++) {
		device_adds(&r->request, headersKeys[i]);
		device_adds(&r->request, ": ");
		device_adds(&r->request, headerValues[i] ? headerValues[i] : "");
		device_adds(&r->request, "\r\n");
	}
	if (!strcasecmp(method, "POST") && contentTypeIfPostMethod && *contentTypeIfPostMethod) {
		device_adds(&r->request, "Content-Type: ");
		device_adds(&r->request, contentTypeIfPostMethod);
		device_adds(&r->request, "\r\n");
	}
	if (requestBodyLength > 0 || !strcasecmp(method, "POST") || !strcasecmp(method, "PUT")) {
		snprintf(length, sizeof length, "Content-Length: %d\r\n", requestBodyLength);
		device_adds(&r->request, length);
	}
	device_adds(&r->request, "Connection: close\r\n\r\n");
	if (requestBodyLength > 0)
		device_add(&r->request, requestBody, requestBodyLength);

	if (pthread_create(&thread, NULL, run, r) != 0) {
		free_request(r);
		fail_now(callback, handle, "cannot start a thread for the request");
		return;
	}
	pthread_detach(thread);
	if (!synchronous)
		return;

	/* Wait at most synchronousWait ms (0: no limit); past that, no call back at all. */
	pthread_mutex_lock(&r->lock);
	if (synchronousWait > 0) {
		struct timespec deadline;
		clock_gettime(CLOCK_REALTIME, &deadline);
		deadline.tv_sec += synchronousWait / 1000;
		deadline.tv_nsec += (long)(synchronousWait % 1000) * 1000000;
		if (deadline.tv_nsec >= 1000000000) {
			deadline.tv_sec++;
			deadline.tv_nsec -= 1000000000;
		}
		while (!r->done && rc != ETIMEDOUT)
			rc = pthread_cond_timedwait(&r->cond, &r->lock, &deadline);
	} else {
		while (!r->done)
			pthread_cond_wait(&r->cond, &r->lock);
	}
	done = r->done;
	r->abandoned = !done;
	pthread_mutex_unlock(&r->lock);
	if (done) {
		deliver(r);
		free_request(r);
	}
}
