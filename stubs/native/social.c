/* Stand-in for the device's native library "game" (the C library the C# code reaches through
   [DllImport("game")]), written for this project: the social sign-ins. This device has no
   account signed in. */
#include "game.h"

int BFFacebookIsLoggedIn(void)
{
	return 0;
}

int BFGameCenterIsLoggedIn(void)
{
	return 0;
}

int BFGoogleGameIsLoggedIn(void)
{
	return 0;
}
