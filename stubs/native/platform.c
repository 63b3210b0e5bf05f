/* Stand-in for the device's native library "game" (the C library the C# code reaches through
   [DllImport("game")]), written for this project: the platform-wide functions. */
#include "game.h"

/* Called from the game loop (Beast.FlushSynchronous) so that the platform can deliver what it
   has queued for the main thread. Nothing is queued yet: HTTP calls back from its own threads. */
void BFPlatformUpdate(void)
{
}
