/* Stand-in for the device's native library "game" (the C library the C# code reaches through
   [DllImport("game")]), written for this project: what the social files (social.c, facebook.c,
   gamecenter.c, googlegame.c, socialcache.c) share. */
#ifndef SOCIAL_H
#define SOCIAL_H

#include <pthread.h>
#include <stddef.h>

#include "device.h"

/* The social networks of this device, by the ids the managed side names them with. */
enum { FACEBOOK, GAMECENTER, GOOGLEGAME, PROVIDERS };
extern const char *const social_providers[PROVIDERS];

/* The local test player of this machine, as a provider knows it. */
typedef struct {
	char id[64], alias[128], first[64], last[64];
} Player;

/* Every social call holds this while it reads or writes the device's state. */
extern pthread_mutex_t social_lock;

/* Signs in (as the local test player) and out; the player, or NULL when not signed in. */
void social_sign_in(int provider);
void social_sign_out(int provider);
const Player *social_me(int provider);
/* The provider with this id, or -1. */
int social_provider(const char *id);

/* A Social.Person ({"1":id,"2":alias,"3":provider}, Facebook adding "4" and "5"), with the
   "$type" the person cache reads when typed. */
void social_add_person(DeviceBuf *t, int provider, const Player *p, int typed);
/* device_utf8, but "" for NULL. */
char *social_utf8(const unsigned short *s, int length);

/* Keeps a line of what the device was asked to do (shares, requests, logged events). */
void social_record(const char *format, ...);

/* A blank placeholder photo: a PNG of the size the PhotoSize/FacebookPhotoSize value names. */
char *social_photo(int size, int *length);

/* Scores reported to a leaderboard (Game Center, Google Play Games), kept in memory. A pending
   score was posted while signed out and waits for social_scores_submit. */
void social_scores_add(int provider, const char *board, long long score, int pending);
void social_scores_submit(int provider);
/* The player's best submitted score in the time scope (0 today, 1 this week, 2 all time);
   0 if there is none. */
int social_scores_best(int provider, const char *board, int timeScope, long long *best);

/* Facebook's one score of the player, if posted. */
int social_facebook_score(long long *score);

/* An answer delivered later, from a thread of its own, in the shape of its callback. */
enum { ANSWER_ERROR, ANSWER_BYTES, ANSWER_LONG, ANSWER_PHOTO, ANSWER_TWO_BYTES };
typedef struct {
	int shape;
	void *callback, *handle;
	int failed, code;
	char *message;
	long long value;
	char *data, *data2; /* heap, handed over */
	int length, length2;
	char *person, *provider; /* for ANSWER_PHOTO */
} Answer;

Answer *social_answer_new(int shape, void *callback, void *handle);
void social_answer_fail(Answer *a, int code, const char *message);
void social_answer_text(Answer *a, DeviceBuf *t); /* takes over t's data */
void social_answer_later(Answer *a);
/* Answers a with the leaderboard, [{"1":player id,"2":best score}], the player being its only
   one; [] when the player has no score in the time scope or inRange is 0. */
void social_answer_leaderboard(Answer *a, int provider, const char *board, int timeScope, int inRange);
/* Fails a with code when the leaderboard or achievement key is missing; whether it is there. */
int social_key_or_fail(Answer *a, const char *key, int code);

#endif
