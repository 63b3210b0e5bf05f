/* Stand-in for the device's native library "game" (the C library the C# code reaches through
   [DllImport("game")]), written for this project: Google Play Games (used by
   Dalrovik.Platform.GoogleGame.GoogleGameService). A login signs in the local test player of
   this machine; scores and achievements are kept in memory, the local player being the only one
   on the leaderboards; the Play Games screens are closed by the user at once. The device has no
   definitions of the game's achievements: it knows those the game has touched, by id, with no
   name, description, images or step total. */
#include <stdlib.h>
#include <string.h>
#include <sys/time.h>

#include "social.h"

/* Dalrovik.Platform.GoogleGame.GoogleGameResponseCode */
enum { NotLoggedIn = 7, InvalidLeaderboardKey = 9, InvalidAchievementKey = 10 };

/* Dalrovik.Platform.GoogleGame.Achievement.AchievementState and AchievementType */
enum { Unlocked = 0, Revealed = 1 };
enum { Standard = 0, Incremental = 1 };

typedef void (*OnResponse)(void *handle, PlatformErrorInternal *error);

typedef struct {
	char *id;
	int state, type, steps;
	long long updated; /* ms since 1970 */
} Achievement;

static Achievement *achievements;
static int achievementCount;

static int signed_in_or_fail(Answer *a)
{
	if (social_me(GOOGLEGAME))
		return 1;
	social_answer_fail(a, NotLoggedIn, "no Google Play Games player is signed in on this device");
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

void BFGoogleGameLogin(OnResponse callback, void *handle, int silent)
{
	(void)silent;
	pthread_mutex_lock(&social_lock);
	social_sign_in(GOOGLEGAME);
	pthread_mutex_unlock(&social_lock);
	social_answer_later(social_answer_new(ANSWER_ERROR, callback, handle));
}

void BFGoogleGameLogout(void)
{
	pthread_mutex_lock(&social_lock);
	social_sign_out(GOOGLEGAME);
	pthread_mutex_unlock(&social_lock);
}

void BFGoogleGameGetMe(void (*callback)(void *, int, const char *), void *handle)
{
	DeviceBuf t = { 0 };
	const Player *me;
	pthread_mutex_lock(&social_lock);
	if ((me = social_me(GOOGLEGAME)))
		social_add_person(&t, GOOGLEGAME, me, 0);
	pthread_mutex_unlock(&social_lock);
	callback(handle, (int)t.len, t.data);
	free(t.data);
}

void BFGoogleGamePostScore(OnResponse callback, void *handle, long long score, const char *leaderboardKey)
{
	Answer *a = social_answer_new(ANSWER_ERROR, callback, handle);
	pthread_mutex_lock(&social_lock);
	if (signed_in_or_fail(a) && social_key_or_fail(a, leaderboardKey, InvalidLeaderboardKey))
		social_scores_add(GOOGLEGAME, leaderboardKey, score, 0);
	pthread_mutex_unlock(&social_lock);
	social_answer_later(a);
}

void BFGoogleGameGetLeaderboardScores(void (*callback)(void *, int, const char *, PlatformErrorInternal *),
                                      void *handle, int timeScope, int playerScope, unsigned maxResults,
                                      const char *leaderboardKey)
{
	Answer *a = social_answer_new(ANSWER_BYTES, callback, handle);
	(void)playerScope; /* the player's friends (none) add no scores */
	pthread_mutex_lock(&social_lock);
	if (signed_in_or_fail(a) && social_key_or_fail(a, leaderboardKey, InvalidLeaderboardKey))
		social_answer_leaderboard(a, GOOGLEGAME, leaderboardKey, timeScope, maxResults > 0);
	pthread_mutex_unlock(&social_lock);
	social_answer_later(a);
}

/* 0 when the player has no score in the time scope. */
void BFGoogleGameGetMyScore(void (*callback)(void *, long long, PlatformErrorInternal *), void *handle,
                            int timeScope, const char *leaderboardKey)
{
	Answer *a = social_answer_new(ANSWER_LONG, callback, handle);
	pthread_mutex_lock(&social_lock);
	if (signed_in_or_fail(a) && social_key_or_fail(a, leaderboardKey, InvalidLeaderboardKey))
		social_scores_best(GOOGLEGAME, leaderboardKey, timeScope, &a->value);
	pthread_mutex_unlock(&social_lock);
	social_answer_later(a);
}

void BFGoogleGameDisplayLeaderboardsUI(OnResponse callback, void *handle, const char *leaderboardKey)
{
	(void)leaderboardKey;
	respond(callback, handle);
}

void BFGoogleGameDisplayAllLeaderboardsUI(OnResponse callback, void *handle)
{
	respond(callback, handle);
}

void BFGoogleGameDisplayAchievementsUI(OnResponse callback, void *handle)
{
	respond(callback, handle);
}

/* The achievement with this id, made (revealed) on first touch; NULL when a fails. */
static Achievement *touch(Answer *a, const char *id)
{
	struct timeval now;
	Achievement *found = NULL;
	int i;
	if (!signed_in_or_fail(a) || !social_key_or_fail(a, id, InvalidAchievementKey))
		return NULL;
	for (i = 0; i < achievementCount && !found; i++)
		if (!strcmp(achievements[i].id, id))
			found = &achievements[i];
	if (!found) {
		achievements = realloc(achievements, (achievementCount + 1) * sizeof *achievements);
		if (!achievements)
			abort();
		found = &achievements[achievementCount++];
		memset(found, 0, sizeof *found);
		found->id = strdup(id);
		found->state = Revealed;
		found->type = Standard;
	}
	gettimeofday(&now, NULL);
	found->updated = (long long)now.tv_sec * 1000 + now.tv_usec / 1000;
	return found;
}

void BFGoogleGameUnlockAchievement(OnResponse callback, void *handle, const char *achievementKey)
{
	Answer *a = social_answer_new(ANSWER_ERROR, callback, handle);
	Achievement *found;
	pthread_mutex_lock(&social_lock);
	if ((found = touch(a, achievementKey)))
		found->state = Unlocked;
	pthread_mutex_unlock(&social_lock);
	social_answer_later(a);
}

void BFGoogleGameRevealAchievement(OnResponse callback, void *handle, const char *achievementKey)
{
	Answer *a = social_answer_new(ANSWER_ERROR, callback, handle);
	pthread_mutex_lock(&social_lock);
	touch(a, achievementKey);
	pthread_mutex_unlock(&social_lock);
	social_answer_later(a);
}

/* Steps only grow: setting fewer than the player has leaves them. */
void BFGoogleGameSetAchievementProgress(OnResponse callback, void *handle, const char *achievementKey, int progress)
{
	Answer *a = social_answer_new(ANSWER_ERROR, callback, handle);
	Achievement *found;
	pthread_mutex_lock(&social_lock);
	if ((found = touch(a, achievementKey))) {
		found->type = Incremental;
		if (progress > found->steps)
			found->steps = progress;
	}
	pthread_mutex_unlock(&social_lock);
	social_answer_later(a);
}

void BFGoogleGameIncrementAchievementProgress(OnResponse callback, void *handle, const char *achievementKey, int steps)
{
	Answer *a = social_answer_new(ANSWER_ERROR, callback, handle);
	Achievement *found;
	pthread_mutex_lock(&social_lock);
	if ((found = touch(a, achievementKey))) {
		found->type = Incremental;
		found->steps += steps;
	}
	pthread_mutex_unlock(&social_lock);
	social_answer_later(a);
}

/* [{"3":id,"4":last update,"7":state,"8":type,"10":current steps}, ...] */
void BFGoogleGameLoadAchievements(void (*callback)(void *, int, const char *, PlatformErrorInternal *), void *handle)
{
	Answer *a = social_answer_new(ANSWER_BYTES, callback, handle);
	DeviceBuf t = { 0 };
	int i;
	pthread_mutex_lock(&social_lock);
	if (signed_in_or_fail(a)) {
		device_add(&t, "[", 1);
		for (i = 0; i < achievementCount; i++) {
			Achievement *e = &achievements[i];
			device_addf(&t, "%s{\"3\":", i ? "," : "");
			device_add_json(&t, e->id);
			device_addf(&t, ",\"4\":%lld,\"7\":%d,\"8\":%d,\"10\":%d}", e->updated, e->state, e->type, e->steps);
		}
		device_add(&t, "]", 1);
		social_answer_text(a, &t);
	}
	pthread_mutex_unlock(&social_lock);
	social_answer_later(a);
}
