/* Stand-in for the device's native library "game" (the C library the C# code reaches through
   [DllImport("game")]), written for this project: declarations its files share. */
#ifndef GAME_H
#define GAME_H

/* An error as the managed side reads it (Dalrovik.Platform.Core.PlatformErrorInternal); a NULL
   pointer means success. code is a value of the calling service's *ResponseCode enum. */
typedef struct {
	int code;
	char *message;
} PlatformErrorInternal;

#endif
