/* Stand-in for the device's native library "game" (the C library the C# code reaches through
   [DllImport("game")]), written for this project: the social sign-ins and what the social files
   share. No account is signed in until a login call, which signs in the local test player of
   this machine (named after its user); nothing goes over the network. Answers that a device
   gives later come from a short-lived thread of their own. */
#define _GNU_SOURCE
#include <pwd.h>
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>

#include "social.h"

const char *const social_providers[PROVIDERS] = { "facebook", "gamecenter", "google_game" };
static const char *const provider_types[PROVIDERS] = { "fb", "gc", "gg" };

pthread_mutex_t social_lock = PTHREAD_MUTEX_INITIALIZER;

static Player players[PROVIDERS];
static int signed_in[PROVIDERS];

int social_provider(const char *id)
{
	int p;
	for (p = 0; id && p < PROVIDERS; p++)
		if (!strcmp(id, social_providers[p]))
			return p;
	return -1;
}

/* The player's id on each network is made from the provider, the user and the host, so it stays
   the same from run to run; the name is the user's full name, else the user name. */
void social_sign_in(int provider)
{
	Player *p = &players[provider];
	struct passwd *pw = getpwuid(getuid());
	const char *user = pw && pw->pw_name ? pw->pw_name : getenv("USER"), *gecos = pw && pw->pw_gecos ? pw->pw_gecos : "";
	char host[256] = "localhost", key[512], name[128], *space;
	uint64_t h = 14695981039346656037ULL;
	size_t i;
	if (!user || !*user)
		user = "player";
	gethostname(host, sizeof host - 1);
	snprintf(key, sizeof key, "%s:%s@%s", social_providers[provider], user, host);
	for (i = 0; key[i]; i++)
		h = (h ^ (unsigned char)key[i]) * 1099511628211ULL;
	if (provider == FACEBOOK)
		snprintf(p->id, sizeof p->id, "%llu", (unsigned long long)(h % 900000000000000ULL + 100000000000000ULL));
	else if (provider == GAMECENTER)
		snprintf(p->id, sizeof p->id, "G:%010llu", (unsigned long long)(h % 10000000000ULL));
	else
		snprintf(p->id, sizeof p->id, "1%020llu", (unsigned long long)h);
	snprintf(name, sizeof name, "%.*s", (int)strcspn(gecos, ","), gecos);
	if (!*name)
		snprintf(name, sizeof name, "%s", user);
	space = strchr(name, ' ');
	snprintf(p->alias, sizeof p->alias, "%s", name);
	snprintf(p->first, sizeof p->first, "%.*s", space ? (int)(space - name) : (int)strlen(name), name);
	snprintf(p->last, sizeof p->last, "%s", space ? space + 1 : "");
	signed_in[provider] = 1;
}

void social_sign_out(int provider)
{
	signed_in[provider] = 0;
}

const Player *social_me(int provider)
{
	return signed_in[provider] ? &players[provider] : NULL;
}

int BFFacebookIsLoggedIn(void)
{
	return social_me(FACEBOOK) != NULL;
}

int BFGameCenterIsLoggedIn(void)
{
	return social_me(GAMECENTER) != NULL;
}

int BFGoogleGameIsLoggedIn(void)
{
	return social_me(GOOGLEGAME) != NULL;
}

void social_add_person(DeviceBuf *t, int provider, const Player *p, int typed)
{
	device_add(t, "{", 1);
	if (typed)
		device_addf(t, "\"$type\":\"%s\",", provider_types[provider]);
	device_add(t, "\"1\":", 4);
	device_add_json(t, p->id);
	device_add(t, ",\"2\":", 5);
	device_add_json(t, p->alias);
	device_add(t, ",\"3\":", 5);
	device_add_json(t, social_providers[provider]);
	if (provider == FACEBOOK) {
		device_add(t, ",\"4\":", 5);
		device_add_json(t, p->first);
		device_add(t, ",\"5\":", 5);
		device_add_json(t, p->last);
	}
	device_add(t, "}", 1);
}

char *social_utf8(const unsigned short *s, int length)
{
	return s ? device_utf8(s, length) : device_strdup("");
}

static DeviceBuf records;

void social_record(const char *format, ...)
{
	char *s;
	int n;
	va_list args;
	va_start(args, format);
	n = vasprintf(&s, format, args);
	va_end(args);
	if (n < 0)
		abort();
	device_add(&records, s, n);
	device_add(&records, "\n", 1);
	free(s);
}

static uint32_t crc32(const unsigned char *p, size_t n)
{
	uint32_t c = 0xFFFFFFFF;
	int k;
	while (n--) {
		c ^= *p++;
		for (k = 0; k < 8; k++)
			c = c & 1 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
	}
	return ~c;
}

static void be32(unsigned char *p, uint32_t v)
{
	p[0] = v >> 24;
	p[1] = v >> 16;
	p[2] = v >> 8;
	p[3] = v;
}

/* A PNG chunk: length, type, data, CRC of type and data. */
static void png_chunk(DeviceBuf *t, const char *type, const unsigned char *data, uint32_t n)
{
	unsigned char b[4];
	size_t start;
	be32(b, n);
	device_add(t, (char *)b, 4);
	start = t->len;
	device_add(t, type, 4);
	device_add(t, (const char *)data, n);
	be32(b, crc32((unsigned char *)t->data + start, n + 4));
	device_add(t, (char *)b, 4);
}

/* A light grey square, one bit a pixel indexing a palette of that one colour, its rows in one
   stored (uncompressed) deflate block: Square and Small 50 pixels, Normal 100, Large 200. */
char *social_photo(int size, int *length)
{
	static const int sides[] = { 50, 50, 100, 200 };
	static const unsigned char grey[3] = { 0xD0, 0xD0, 0xD0 };
	int side = sides[size >= 0 && size < 4 ? size : 0];
	uint32_t raw = side * (1 + (side + 7) / 8), a = 1, b = 0, i;
	unsigned char ihdr[13] = { 0 }, *idat = calloc(1, 2 + 5 + raw + 4), *rows = idat + 7;
	DeviceBuf t = { 0 };
	if (!idat)
		abort();
	be32(ihdr, side);
	be32(ihdr + 4, side);
	ihdr[8] = 1; /* bits per pixel */
	ihdr[9] = 3; /* palette colour; no interlace */
	idat[0] = 0x78; /* zlib: deflate, 32K window, no preset dictionary */
	idat[1] = 0x01;
	idat[2] = 1; /* the final block, stored */
	idat[3] = raw & 0xFF;
	idat[4] = raw >> 8;
	idat[5] = ~raw & 0xFF;
	idat[6] = (~raw >> 8) & 0xFF;
	/* each row: filter type 0, then the pixels, all colour 0 */
	for (i = 0; i < raw; i++) {
		a = (a + rows[i]) % 65521;
		b = (b + a) % 65521;
	}
	be32(rows + raw, b << 16 | a);
	device_add(&t, "\x89PNG\r\n\x1a\n", 8);
	png_chunk(&t, "IHDR", ihdr, sizeof ihdr);
	png_chunk(&t, "PLTE", grey, sizeof grey);
	png_chunk(&t, "IDAT", idat, 2 + 5 + raw + 4);
	png_chunk(&t, "IEND", NULL, 0);
	free(idat);
	*length = (int)t.len;
	return t.data;
}

typedef struct {
	int provider, pending;
	char *board;
	long long score;
	time_t when;
} Score;

static Score *scores;
static int scoreCount;

void social_scores_add(int provider, const char *board, long long score, int pending)
{
	Score *s;
	scores = realloc(scores, (scoreCount + 1) * sizeof *scores);
	if (!scores)
		abort();
	s = &scores[scoreCount++];
	s->provider = provider;
	s->pending = pending;
	s->board = strdup(board);
	s->score = score;
	s->when = time(NULL);
}

void social_scores_submit(int provider)
{
	int i;
	for (i = 0; i < scoreCount; i++)
		if (scores[i].provider == provider && scores[i].pending) {
			scores[i].pending = 0;
			scores[i].when = time(NULL);
		}
}

int social_scores_best(int provider, const char *board, int timeScope, long long *best)
{
	time_t since = timeScope == 0 ? time(NULL) - 86400 : timeScope == 1 ? time(NULL) - 7 * 86400 : 0;
	int i, found = 0;
	for (i = 0; i < scoreCount; i++) {
		Score *s = &scores[i];
		if (s->provider != provider || s->pending || s->when < since || strcmp(s->board, board))
			continue;
		if (!found || s->score > *best)
			*best = s->score;
		found = 1;
	}
	if (!found)
		*best = 0;
	return found;
}

void social_answer_leaderboard(Answer *a, int provider, const char *board, int timeScope, int inRange)
{
	DeviceBuf t = { 0 };
	long long best;
	device_add(&t, "[", 1);
	if (social_scores_best(provider, board, timeScope, &best) && inRange) {
		device_add(&t, "{\"1\":", 5);
		device_add_json(&t, social_me(provider)->id);
		device_addf(&t, ",\"2\":%lld}", best);
	}
	device_add(&t, "]", 1);
	social_answer_text(a, &t);
}

Answer *social_answer_new(int shape, void *callback, void *handle)
{
	Answer *a = calloc(1, sizeof *a);
	if (!a)
		abort();
	a->shape = shape;
	a->callback = callback;
	a->handle = handle;
	return a;
}

void social_answer_fail(Answer *a, int code, const char *message)
{
	a->failed = 1;
	a->code = code;
	free(a->message);
	a->message = strdup(message);
}

void social_answer_text(Answer *a, DeviceBuf *t)
{
	a->data = t->data;
	a->length = (int)t->len;
	t->data = NULL;
	t->len = t->cap = 0;
}

int social_key_or_fail(Answer *a, const char *key, int code)
{
	if (key && *key)
		return 1;
	social_answer_fail(a, code, "no key given");
	return 0;
}

static void *deliver(void *arg)
{
	Answer *a = arg;
	PlatformErrorInternal error = { a->code, a->message }, *e = a->failed ? &error : NULL;
	switch (a->shape) {
	case ANSWER_ERROR:
		((void (*)(void *, PlatformErrorInternal *))a->callback)(a->handle, e);
		break;
	case ANSWER_BYTES:
		((void (*)(void *, int, const char *, PlatformErrorInternal *))a->callback)(a->handle, a->length, a->data, e);
		break;
	case ANSWER_LONG:
		((void (*)(void *, long long, PlatformErrorInternal *))a->callback)(a->handle, a->value, e);
		break;
	case ANSWER_PHOTO:
		((void (*)(void *, const char *, const char *, int, const char *, PlatformErrorInternal *))a->callback)(
			a->handle, a->person, a->provider, a->length, a->data, e);
		break;
	case ANSWER_TWO_BYTES:
		((void (*)(void *, int, const char *, int, const char *, PlatformErrorInternal *))a->callback)(
			a->handle, a->length, a->data, a->length2, a->data2, e);
		break;
	}
	free(a->message);
	free(a->data);
	free(a->data2);
	free(a->person);
	free(a->provider);
	free(a);
	return NULL;
}

void social_answer_later(Answer *a)
{
	pthread_t thread;
	if (pthread_create(&thread, NULL, deliver, a) != 0) {
		deliver(a); /* no thread to be had: answer now */
		return;
	}
	pthread_detach(thread);
}
