/* Stand-in for the device's native library "game" (the C library the C# code reaches through
   [DllImport("game")]), written for this project: the social caches (used by
   Dalrovik.Platform.Social.SocialPersonCacheService, PhotoCacheService and ScoreCacheService).
   The providers are Facebook, Game Center and Google Play Games ("facebook", "gamecenter",
   "google_game"); the game activates those it uses. A refresh copies from a signed-in provider
   its player (the owner) and the player's friends, the queries read the copies; photos are the
   provider's blank placeholder, kept per person and size; scores are the owner's and the
   friends' best on a leaderboard (Facebook: the one score), kept per provider and leaderboard. */
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#include "social.h"

/* Dalrovik.Platform.Social.SocialPersonCacheResponseCode, PhotoCacheResponseCode and
   ScoreCacheResponseCode */
enum { PersonFailed = 3 };
enum { PhotoInvalidProvider = 2, PhotoProviderNotActive = 3, RefreshPhotoFailed = 4, RefreshPhotosFailed = 5,
       RefreshPhotosPartialFailure = 6 };
enum { ScoreProviderNotActive = 2, RefreshScoresFailed = 4 };

/* Dalrovik.Platform.Social.SocialPersonCacheQuerySortOptions */
enum { Ascending = 1, Descending = 2 };

typedef void (*OnNames)(void *handle, int count, const char **names);
typedef void (*OnQuery)(void *handle, int length, const char *json);
typedef void (*OnJsonOrError)(void *handle, int length, const char *json, PlatformErrorInternal *error);
typedef void (*OnResponse)(void *handle, PlatformErrorInternal *error);

static int active[PROVIDERS], refreshes[PROVIDERS];

/* A cached person: the provider's player when refreshed (the owner of what was cached with it).
   The players have no friends on this device, so the owners are all there is to cache. */
typedef struct {
	int provider;
	Player person;
} Cached;

static Cached *people;
static int peopleCount;

typedef struct {
	int provider, size;
	char *person;
} CachedPhoto;

static CachedPhoto *photos;
static int photoCount;

typedef struct {
	int provider;
	char *board;
	char *json;
} CachedScores;

static CachedScores *scoreLists;
static int scoreListCount;

static void grow(void **array, int count, size_t size)
{
	*array = realloc(*array, (count + 1) * size);
	if (!*array)
		abort();
}

/* Answers now with the providers' ids (the active ones only, if asked); their count. */
static int names(OnNames callback, void *handle, int onlyActive)
{
	const char *list[PROVIDERS];
	int p, n = 0;
	pthread_mutex_lock(&social_lock);
	for (p = 0; p < PROVIDERS; p++)
		if (!onlyActive || active[p])
			list[n++] = social_providers[p];
	pthread_mutex_unlock(&social_lock);
	callback(handle, n, list);
	return n;
}

int BFSocialPersonCacheGetProviders(OnNames callback, void *handle)
{
	return names(callback, handle, 0);
}

int BFSocialPersonCacheGetActiveProviders(OnNames callback, void *handle)
{
	return names(callback, handle, 1);
}

static void set_active(const char *providerId, int on)
{
	int p = social_provider(providerId);
	pthread_mutex_lock(&social_lock);
	if (p >= 0)
		active[p] = on;
	pthread_mutex_unlock(&social_lock);
}

void BFSocialPersonCacheActivateProvider(const char *providerId)
{
	set_active(providerId, 1);
}

void BFSocialPersonCacheDeactivateProvider(const char *providerId)
{
	set_active(providerId, 0);
}

/* Drops the cached people of a provider (-1: every provider), of its signed-in owner only or of
   all owners. */
static void clear_people(int provider, int allOwners)
{
	int i, kept = 0;
	pthread_mutex_lock(&social_lock);
	for (i = 0; i < peopleCount; i++) {
		Cached *c = &people[i];
		const Player *me = social_me(c->provider);
		int drop = (provider < 0 || c->provider == provider) && (allOwners || (me && !strcmp(me->id, c->person.id)));
		if (!drop)
			people[kept++] = *c;
	}
	peopleCount = kept;
	pthread_mutex_unlock(&social_lock);
}

void BFSocialPersonCacheClear(void)
{
	clear_people(-1, 0);
}

void BFSocialPersonCacheClearForProvider(const char *providerId)
{
	int p = social_provider(providerId);
	if (p >= 0)
		clear_people(p, 0);
}

void BFSocialPersonCacheClearAllOwnerCaches(void)
{
	clear_people(-1, 1);
}

void BFSocialPersonCacheClearAllOwnerCachesForProvider(const char *providerId)
{
	int p = social_provider(providerId);
	if (p >= 0)
		clear_people(p, 1);
}

int BFSocialPersonCacheGetProviderRefreshToken(const char *providerId)
{
	int p = social_provider(providerId), token;
	pthread_mutex_lock(&social_lock);
	token = p >= 0 ? refreshes[p] : 0;
	pthread_mutex_unlock(&social_lock);
	return token;
}

/* Copies the provider's player and friends (none) into the cache, in place of what that owner
   had there. 0 if no player is signed in. */
static int refresh(int p)
{
	const Player *me = social_me(p);
	int i, kept = 0;
	if (!me)
		return 0;
	for (i = 0; i < peopleCount; i++)
		if (people[i].provider != p || strcmp(people[i].person.id, me->id))
			people[kept++] = people[i];
	peopleCount = kept;
	grow((void **)&people, peopleCount, sizeof *people);
	people[peopleCount].provider = p;
	people[peopleCount++].person = *me;
	refreshes[p]++;
	return 1;
}

/* Both answer with the friends refreshed: none. */
void BFSocialPersonCacheRefresh(OnJsonOrError callback, void *handle)
{
	Answer *a = social_answer_new(ANSWER_BYTES, callback, handle);
	int p;
	pthread_mutex_lock(&social_lock);
	for (p = 0; p < PROVIDERS; p++)
		if (active[p] && !refresh(p))
			social_answer_fail(a, PersonFailed, "an active provider has no player signed in");
	pthread_mutex_unlock(&social_lock);
	a->data = strdup("[]");
	a->length = 2;
	social_answer_later(a);
}

void BFSocialPersonCacheRefreshForProvider(OnJsonOrError callback, void *handle, const char *providerId)
{
	Answer *a = social_answer_new(ANSWER_BYTES, callback, handle);
	int p = social_provider(providerId);
	pthread_mutex_lock(&social_lock);
	if (p < 0 || !active[p])
		social_answer_fail(a, PersonFailed, "the provider is not active");
	else if (!refresh(p))
		social_answer_fail(a, PersonFailed, "the provider has no player signed in");
	pthread_mutex_unlock(&social_lock);
	if (!a->failed) {
		a->data = strdup("[]");
		a->length = 2;
	}
	social_answer_later(a);
}

static int by_alias(const void *x, const void *y)
{
	const Cached *a = *(Cached *const *)x, *b = *(Cached *const *)y;
	int c = strcasecmp(a->person.alias, b->person.alias);
	return c ? c : strcmp(a->person.id, b->person.id);
}

/* Answers a query now with the cached people that match (NULL: any), sorted by alias when asked;
   a query of friends only (owners 0) finds none. */
static void query(OnQuery callback, void *handle, const char *ownerId, const char *personId,
                  const char *providerId, int owners, int sortOptions)
{
	DeviceBuf t = { 0 };
	Cached **found;
	int i, n = 0, p = providerId ? social_provider(providerId) : -1;
	pthread_mutex_lock(&social_lock);
	found = malloc((peopleCount + 1) * sizeof *found);
	if (!found)
		abort();
	for (i = 0; i < peopleCount; i++) {
		Cached *c = &people[i];
		if (owners && (!ownerId || !strcmp(ownerId, c->person.id)) &&
		    (!personId || !strcmp(personId, c->person.id)) && (!providerId || c->provider == p))
			found[n++] = c;
	}
	if (sortOptions == Ascending || sortOptions == Descending)
		qsort(found, n, sizeof *found, by_alias);
	device_add(&t, "[", 1);
	for (i = 0; i < n; i++) {
		Cached *c = found[sortOptions == Descending ? n - 1 - i : i];
		if (i)
			device_add(&t, ",", 1);
		social_add_person(&t, c->provider, &c->person, 1);
	}
	device_add(&t, "]", 1);
	pthread_mutex_unlock(&social_lock);
	free(found);
	callback(handle, (int)t.len, t.data);
	free(t.data);
}

void BFSocialPersonCacheQueryAll(OnQuery callback, void *handle, int sortOptions)
{
	query(callback, handle, NULL, NULL, NULL, 0, sortOptions);
}

void BFSocialPersonCacheQueryAllForOwner(OnQuery callback, void *handle, const char *ownerId, int sortOptions)
{
	query(callback, handle, ownerId ? ownerId : "", NULL, NULL, 0, sortOptions);
}

void BFSocialPersonCacheQueryById(OnQuery callback, void *handle, const char *personId, int sortOptions)
{
	query(callback, handle, NULL, personId ? personId : "", NULL, 1, sortOptions);
}

void BFSocialPersonCacheQueryByIdForOwner(OnQuery callback, void *handle, const char *ownerId, const char *personId,
                                          int sortOptions)
{
	query(callback, handle, ownerId ? ownerId : "", personId ? personId : "", NULL, 1, sortOptions);
}

void BFSocialPersonCacheQueryByIdAndProvider(OnQuery callback, void *handle, const char *personId,
                                             const char *providerId, int sortOptions)
{
	query(callback, handle, NULL, personId ? personId : "", providerId ? providerId : "", 1, sortOptions);
}

void BFSocialPersonCacheQueryByIdAndProviderAndOwner(OnQuery callback, void *handle, const char *ownerId,
                                                     const char *personId, const char *providerId, int sortOptions)
{
	query(callback, handle, ownerId ? ownerId : "", personId ? personId : "", providerId ? providerId : "", 1,
	      sortOptions);
}

void BFSocialPersonCacheQueryAllForProvider(OnQuery callback, void *handle, const char *providerId, int sortOptions)
{
	query(callback, handle, NULL, NULL, providerId ? providerId : "", 0, sortOptions);
}

void BFSocialPersonCacheQueryAllForProviderAndOwner(OnQuery callback, void *handle, const char *ownerId,
                                                    const char *providerId, int sortOptions)
{
	query(callback, handle, ownerId ? ownerId : "", NULL, providerId ? providerId : "", 0, sortOptions);
}

void BFSocialPersonCacheQueryOwners(OnQuery callback, void *handle, int sortOptions)
{
	query(callback, handle, NULL, NULL, NULL, 1, sortOptions);
}

void BFSocialPersonCacheQueryOwnersForProvider(OnQuery callback, void *handle, const char *providerId,
                                               int sortOptions)
{
	query(callback, handle, NULL, NULL, providerId ? providerId : "", 1, sortOptions);
}

int BFPhotoCacheIsValidProvider(const char *providerId)
{
	return social_provider(providerId) >= 0;
}

int BFPhotoCacheGetProviders(OnNames callback, void *handle)
{
	return names(callback, handle, 0);
}

static void clear_photos(int provider)
{
	int i, kept = 0;
	pthread_mutex_lock(&social_lock);
	for (i = 0; i < photoCount; i++)
		if (provider < 0 || photos[i].provider == provider)
			free(photos[i].person);
		else
			photos[kept++] = photos[i];
	photoCount = kept;
	pthread_mutex_unlock(&social_lock);
}

void BFPhotoCacheClearCache(void)
{
	clear_photos(-1);
}

void BFPhotoCacheClearCacheForProvider(const char *providerId)
{
	int p = social_provider(providerId);
	if (p >= 0)
		clear_photos(p);
}

/* Whether the provider's photos can be fetched now; if not, a fails with the code for that. */
static int can_fetch(Answer *a, int p, int notSignedIn)
{
	if (p < 0)
		social_answer_fail(a, PhotoInvalidProvider, "no such provider");
	else if (!active[p])
		social_answer_fail(a, PhotoProviderNotActive, "the provider is not active");
	else if (!social_me(p))
		social_answer_fail(a, notSignedIn, "the provider has no player signed in");
	return !a->failed;
}

/* Every active provider must have its player signed in to fetch its cached photos again. */
void BFPhotoCacheRefreshAllPhotos(OnResponse callback, void *handle)
{
	Answer *a = social_answer_new(ANSWER_ERROR, callback, handle);
	int p, fetched = 0, failed = 0;
	pthread_mutex_lock(&social_lock);
	for (p = 0; p < PROVIDERS; p++)
		if (active[p] && social_me(p))
			fetched++;
		else if (active[p])
			failed++;
	pthread_mutex_unlock(&social_lock);
	if (failed)
		social_answer_fail(a, fetched ? RefreshPhotosPartialFailure : RefreshPhotosFailed,
		                   "an active provider has no player signed in");
	social_answer_later(a);
}

void BFPhotoCacheRefreshPhotosForProvider(OnResponse callback, void *handle, const char *providerId)
{
	Answer *a = social_answer_new(ANSWER_ERROR, callback, handle);
	pthread_mutex_lock(&social_lock);
	can_fetch(a, social_provider(providerId), RefreshPhotosFailed);
	pthread_mutex_unlock(&social_lock);
	social_answer_later(a);
}

/* Answers with the person's photo: the cached one, or (fetch, or none cached) a fresh one. */
static void photo(void *callback, void *handle, const char *personId, int size, const char *providerId, int fetch)
{
	Answer *a = social_answer_new(ANSWER_PHOTO, callback, handle);
	int i, p = social_provider(providerId), cached = 0;
	a->person = strdup(personId ? personId : "");
	a->provider = strdup(providerId ? providerId : "");
	pthread_mutex_lock(&social_lock);
	for (i = 0; i < photoCount; i++)
		if (photos[i].provider == p && photos[i].size == size && !strcmp(photos[i].person, a->person))
			cached = 1;
	if ((cached && !fetch) || can_fetch(a, p, RefreshPhotoFailed)) {
		if (!cached) {
			grow((void **)&photos, photoCount, sizeof *photos);
			photos[photoCount].provider = p;
			photos[photoCount].size = size;
			photos[photoCount++].person = strdup(a->person);
		}
		a->data = social_photo(size, &a->length);
	}
	pthread_mutex_unlock(&social_lock);
	social_answer_later(a);
}

void BFPhotoCacheRefreshPhoto(void *callback, void *handle, const char *personId, int size, const char *providerId)
{
	photo(callback, handle, personId, size, providerId, 1);
}

void BFPhotoCacheGetPhoto(void *callback, void *handle, const char *personId, int size, const char *providerId)
{
	photo(callback, handle, personId, size, providerId, 0);
}

static CachedScores *find_scores(int p, const char *board)
{
	int i;
	for (i = 0; i < scoreListCount; i++)
		if (scoreLists[i].provider == p && !strcmp(scoreLists[i].board, board))
			return &scoreLists[i];
	return NULL;
}

void BFScoreCacheRefreshScoresForProvider(OnResponse callback, void *handle, const char *providerId,
                                          const char *leaderboardId)
{
	Answer *a = social_answer_new(ANSWER_ERROR, callback, handle);
	int p = social_provider(providerId), has;
	const char *board = leaderboardId ? leaderboardId : "";
	const Player *me;
	CachedScores *list;
	long long best;
	DeviceBuf t = { 0 };
	pthread_mutex_lock(&social_lock);
	if (p < 0 || !active[p]) {
		social_answer_fail(a, ScoreProviderNotActive, "the provider is not active");
	} else if (!(me = social_me(p))) {
		social_answer_fail(a, RefreshScoresFailed, "the provider has no player signed in");
	} else {
		has = p == FACEBOOK ? social_facebook_score(&best) : social_scores_best(p, board, 2, &best);
		device_add(&t, "[", 1);
		if (has) {
			device_add(&t, "{\"1\":", 5);
			device_add_json(&t, me->id);
			device_addf(&t, ",\"2\":%lld}", best);
		}
		device_add(&t, "]", 1);
		if (!(list = find_scores(p, board))) {
			grow((void **)&scoreLists, scoreListCount, sizeof *scoreLists);
			list = &scoreLists[scoreListCount++];
			list->provider = p;
			list->board = strdup(board);
		} else {
			free(list->json);
		}
		list->json = t.data;
	}
	pthread_mutex_unlock(&social_lock);
	social_answer_later(a);
}

/* Nothing (an empty list) until the scores have been refreshed. */
void BFScoreCacheGetScores(OnQuery callback, void *handle, const char *providerId, const char *leaderboardId)
{
	CachedScores *list;
	char *json = NULL;
	pthread_mutex_lock(&social_lock);
	list = find_scores(social_provider(providerId), leaderboardId ? leaderboardId : "");
	if (list)
		json = strdup(list->json);
	pthread_mutex_unlock(&social_lock);
	callback(handle, json ? (int)strlen(json) : 0, json);
	free(json);
}
