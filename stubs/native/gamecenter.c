/* Stand-in for the device's native library "game" (the C library the C# code reaches through
   [DllImport("game")]), written for this project: Game Center (used by
   Dalrovik.Platform.GameCenter.GameCenterService). A login signs in the local test player of
   this machine, an adult with no friends and no challenges; scores and achievement progress are
   kept in memory, the local player being the only one on the leaderboards; the Game Center
   screens are closed by the user at once. */
#include <stdlib.h>
#include <string.h>

#include "social.h"

/* Dalrovik.Platform.GameCenter.GameCenterResponseCode */
enum { NotLoggedIn = 4, InvalidLeaderboardKey = 8, InvalidAchievementKey = 9, InvalidParameter = 10,
       FeatureUnavailable = 11 };

#define NOT_LOGGED_IN "no Game Center player is signed in on this device"

typedef void (*OnResponse)(void *handle, PlatformErrorInternal *error);

typedef struct {
	char *key;
	double percent;
} Achievement;

static Achievement *achievements;
static int achievementCount;

static Achievement *find_achievement(const char *key)
{
	int i;
	for (i = 0; i < achievementCount; i++)
		if (!strcmp(achievements[i].key, key))
			return &achievements[i];
	return NULL;
}

/* Fails a with NotLoggedIn when no player is signed in; whether one is. */
static int signed_in_or_fail(Answer *a)
{
	if (social_me(GAMECENTER))
		return 1;
	social_answer_fail(a, NotLoggedIn, NOT_LOGGED_IN);
	return 0;
}

static void respond(OnResponse callback, void *handle)
{
	Answer *a = social_answer_new(ANSWER_ERROR, callback, handle);
	pthread_mutex_lock(&social_lock);
	signed_in_or_fail(a);
	pthread_mutex_unlock(&social_lock);
	social_answer_later(a);
}

void BFGameCenterLogin(OnResponse callback, void *handle, int allowUI)
{
	(void)allowUI;
	pthread_mutex_lock(&social_lock);
	social_sign_in(GAMECENTER);
	pthread_mutex_unlock(&social_lock);
	social_answer_later(social_answer_new(ANSWER_ERROR, callback, handle));
}

/* Not called by the library: an app cannot sign the player out of Game Center, the player does
   it in the device's settings. The tests call it to leave this device as they found it. */
void BFGameCenterLogout(void)
{
	pthread_mutex_lock(&social_lock);
	social_sign_out(GAMECENTER);
	pthread_mutex_unlock(&social_lock);
}

void BFGameCenterGetMe(void (*callback)(void *, int, const char *), void *handle)
{
	DeviceBuf t = { 0 };
	const Player *me;
	pthread_mutex_lock(&social_lock);
	if ((me = social_me(GAMECENTER)))
		social_add_person(&t, GAMECENTER, me, 0);
	pthread_mutex_unlock(&social_lock);
	callback(handle, (int)t.len, t.data);
	free(t.data);
}

PlatformErrorInternal *BFGameCenterIsUserUnderage(int *isUserUnderage)
{
	int in;
	pthread_mutex_lock(&social_lock);
	in = social_me(GAMECENTER) != NULL;
	pthread_mutex_unlock(&social_lock);
	*isUserUnderage = 0;
	return in ? NULL : device_error(NotLoggedIn, NOT_LOGGED_IN);
}

/* Posted while signed out, a score waits for BFGameCenterReportAllLeaderboards. */
void BFGameCenterPostScore(long long score, const char *leaderboardKey)
{
	if (!leaderboardKey || !*leaderboardKey)
		return;
	pthread_mutex_lock(&social_lock);
	social_scores_add(GAMECENTER, leaderboardKey, score, social_me(GAMECENTER) == NULL);
	pthread_mutex_unlock(&social_lock);
}

void BFGameCenterReportAllLeaderboards(void)
{
	pthread_mutex_lock(&social_lock);
	if (social_me(GAMECENTER))
		social_scores_submit(GAMECENTER);
	pthread_mutex_unlock(&social_lock);
}

/* The local player's best score is rank 1; the range starts at rank rangeLocation (from 1). */
void BFGameCenterGetLeaderboardScores(void (*callback)(void *, int, const char *, PlatformErrorInternal *),
                                      void *handle, int timeScope, int playerScope, unsigned rangeLocation,
                                      unsigned rangeLength, const char *leaderboardKey)
{
	Answer *a = social_answer_new(ANSWER_BYTES, callback, handle);
	(void)playerScope; /* the player's friends (none) add no scores */
	pthread_mutex_lock(&social_lock);
	if (!signed_in_or_fail(a) || !social_key_or_fail(a, leaderboardKey, InvalidLeaderboardKey)) {
	} else if (rangeLocation < 1 || rangeLength < 1) {
		social_answer_fail(a, InvalidParameter, "the range starts at rank 1 and holds at least one score");
	} else {
		social_answer_leaderboard(a, GAMECENTER, leaderboardKey, timeScope, rangeLocation == 1);
	}
	pthread_mutex_unlock(&social_lock);
	social_answer_later(a);
}

/* 0 when the player has no score in the time scope. */
void BFGameCenterGetMyScore(void (*callback)(void *, long long, PlatformErrorInternal *), void *handle,
                            int timeScope, const char *leaderboardKey)
{
	Answer *a = social_answer_new(ANSWER_LONG, callback, handle);
	pthread_mutex_lock(&social_lock);
	if (signed_in_or_fail(a) && social_key_or_fail(a, leaderboardKey, InvalidLeaderboardKey))
		social_scores_best(GAMECENTER, leaderboardKey, timeScope, &a->value);
	pthread_mutex_unlock(&social_lock);
	social_answer_later(a);
}

void BFGameCenterDisplayLeaderboardUI(OnResponse callback, void *handle, const char *leaderboardKey)
{
	(void)leaderboardKey;
	respond(callback, handle);
}

/* Progress only grows, up to 100 percent. */
void BFGameCenterReportCompletion(OnResponse callback, void *handle, double percentComplete,
                                  const char *achievementKey)
{
	Answer *a = social_answer_new(ANSWER_ERROR, callback, handle);
	Achievement *found;
	pthread_mutex_lock(&social_lock);
	if (signed_in_or_fail(a) && social_key_or_fail(a, achievementKey, InvalidAchievementKey)) {
		if (!(found = find_achievement(achievementKey))) {
			achievements = realloc(achievements, (achievementCount + 1) * sizeof *achievements);
			if (!achievements)
				abort();
			found = &achievements[achievementCount++];
			found->key = strdup(achievementKey);
			found->percent = 0;
		}
		if (percentComplete > found->percent)
			found->percent = percentComplete > 100 ? 100 : percentComplete;
	}
	pthread_mutex_unlock(&social_lock);
	social_answer_later(a);
}

int BFGameCenterGetCompletion(double *percentComplete, const char *achievementKey)
{
	Achievement *found = NULL;
	pthread_mutex_lock(&social_lock);
	if (social_me(GAMECENTER) && achievementKey)
		found = find_achievement(achievementKey);
	*percentComplete = found ? found->percent : 0;
	pthread_mutex_unlock(&social_lock);
	return found != NULL;
}

/* Each report is sent when it is made, so none waits here. */
void BFGameCenterReportAllAchievements(void)
{
}

void BFGameCenterDisplayAchievementsUI(OnResponse callback, void *handle)
{
	respond(callback, handle);
}

void BFGameCenterResetAllAchievementProgress(void)
{
	int i;
	pthread_mutex_lock(&social_lock);
	if (social_me(GAMECENTER)) {
		for (i = 0; i < achievementCount; i++)
			free(achievements[i].key);
		achievementCount = 0;
	}
	pthread_mutex_unlock(&social_lock);
}

void BFGameCenterGetFriends(void (*callback)(void *, int, const char *, PlatformErrorInternal *), void *handle)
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

void BFGameCenterDisplayChallengesUI(OnResponse callback, void *handle)
{
	respond(callback, handle);
}

/* No friends, so no achievement or score challenges. */
void BFGameCenterGetChallenges(void (*callback)(void *, int, const char *, int, const char *, PlatformErrorInternal *),
                               void *handle)
{
	Answer *a = social_answer_new(ANSWER_TWO_BYTES, callback, handle);
	pthread_mutex_lock(&social_lock);
	if (signed_in_or_fail(a)) {
		a->data = strdup("[]");
		a->data2 = strdup("[]");
		a->length = a->length2 = 2;
	}
	pthread_mutex_unlock(&social_lock);
	social_answer_later(a);
}

/* The signature vouching for the player comes from Game Center's servers, which this device,
   having no network, cannot reach. */
void BFGameCenterGetIdentityVerificationJsonData(void (*callback)(void *, int, const char *, PlatformErrorInternal *),
                                                 void *handle)
{
	Answer *a = social_answer_new(ANSWER_BYTES, callback, handle);
	pthread_mutex_lock(&social_lock);
	if (signed_in_or_fail(a))
		social_answer_fail(a, FeatureUnavailable, "identity verification needs Game Center's servers, out of reach of this device");
	pthread_mutex_unlock(&social_lock);
	social_answer_later(a);
}
