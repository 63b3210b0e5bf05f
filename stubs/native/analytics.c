/* Stand-in for the device's native library "game" (the C library the C# code reaches through
   [DllImport("game")]), written for this project: analytics. This device has no analytics
   back end; it counts the events it is sent. */
#include "game.h"

static int events_sent;

void BFAnalyticsSendEventParams(const char *name, int count, const char **keys, const char **values)
{
	(void)name; (void)count; (void)keys; (void)values;
	__sync_fetch_and_add(&events_sent, 1);
}
