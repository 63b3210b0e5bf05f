/* Stand-in for the device's native library "game" (the C library the C# code reaches through
   [DllImport("game")]), written for this project: error reports
   (Dalrovik.Platform.ErrorReporting.ErrorReportingService). Each report is handed to the device's
   HTTP client (BFHttpDo): POSTed as JSON, with its timestamp and uuid in the query, to the
   collector this device is set up with (the environment variable GAME_ERROR_REPORT_URL, an http://
   URL); a device set up with none logs that it sent nothing. */
#include <stdlib.h>
#include <string.h>
#include <zlib.h>

#include "device.h"

/* The sign-ins (social.c) and the HTTP client (http.c) of this library. */
int BFFacebookIsLoggedIn(void);
int BFGameCenterIsLoggedIn(void);
int BFGoogleGameIsLoggedIn(void);
typedef void (*OnHttpResponse)(void *handle, int statusCode, int responseDataLength, const char *responseData,
                               int headersLength, const char *headers, const char *temporaryFilePath,
                               PlatformErrorInternal *error);
void BFHttpDo(OnHttpResponse callback, void *handle, const char *url, const char *method,
              const char *contentTypeIfPostMethod, int downloadToTempFile, int headerLength, const char **headersKeys,
              const char **headerValues, int queryLength, const char **queryKeys, const char **queryValues,
              int requestBodyLength, const char *requestBody, int synchronous, int synchronousWait);

typedef void (*OnShortIds)(int arrayCount, const char **shortIds, void *handle);

char *BFErrorReportingGetApplicationId(void)
{
	return device_strdup(DEVICE_APP_ID);
}

/* The short ids of the social services signed in on this device. */
void BFErrorReportingGetAuthenticatedSocialServicesShortIds(OnShortIds callback, void *handle)
{
	const char *ids[3];
	int n = 0;
	if (BFFacebookIsLoggedIn())
		ids[n++] = "fb";
	if (BFGameCenterIsLoggedIn())
		ids[n++] = "gc";
	if (BFGoogleGameIsLoggedIn())
		ids[n++] = "gg";
	callback(n, ids, handle);
}

/* A new id for each report. */
char *BFErrorReportingGetUuid(void)
{
	return device_uuid();
}

static void sent(void *uuid, int statusCode, int responseDataLength, const char *responseData, int headersLength,
                 const char *headers, const char *temporaryFilePath, PlatformErrorInternal *error)
{
	if (error)
		device_log("error report %s not sent: %s", (char *)uuid, error->message ? error->message : "");
	else
		device_log("error report %s sent: HTTP %d", (char *)uuid, statusCode);
	free(uuid);
}

void BFErrorReportingReportError(const char *utcUnixTimestampSeconds, const char *uuid, const char *report)
{
	const char *url = getenv("GAME_ERROR_REPORT_URL");
	const char *keys[] = { "timestamp", "uuid" };
	const char *values[] = { utcUnixTimestampSeconds ? utcUnixTimestampSeconds : "", uuid ? uuid : "" };
	if (!url || !*url) {
		device_log("error report %s not sent: no collector set up (GAME_ERROR_REPORT_URL)", values[1]);
		return;
	}
	BFHttpDo(sent, device_strdup(values[1]), url, "POST", "application/json", 0, 0, NULL, NULL, 2, keys, values,
	         report ? (int)strlen(report) : 0, report, 0, 0);
}

/* zlib-compressed, then base64. dataLength counts the managed string's UTF-16 units while data
   arrives as UTF-8, so the data's own length is used. */
char *BFErrorReportingCompressAndBase64EncodeData(const char *data, int dataLength)
{
	static const char digits[] = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";
	uLong length = data ? strlen(data) : 0;
	uLongf size = compressBound(length);
	unsigned char *packed = malloc(size);
	char *out, *o;
	uLongf i;
	if (!packed || compress2(packed, &size, (const Bytef *)(data ? data : ""), length, Z_BEST_COMPRESSION) != Z_OK)
		abort();
	out = o = malloc((size + 2) / 3 * 4 + 1);
	if (!out)
		abort();
	for (i = 0; i < size; i += 3) {
		unsigned long v = (unsigned long)packed[i] << 16;
		if (i + 1 < size)
			v |= (unsigned long)packed[i + 1] << 8;
		if (i + 2 < size)
			v |= packed[i + 2];
		*o++ = digits[(v >> 18) & 63];
		*o++ = digits[(v >> 12) & 63];
		*o++ = i + 1 < size ? digits[(v >> 6) & 63] : '=';
		*o++ = i + 2 < size ? digits[v & 63] : '=';
	}
	*o = 0;
	free(packed);
	return out;
}
