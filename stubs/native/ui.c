/* Stand-in for the device's native library "game" (the C library the C# code reaches through
   [DllImport("game")]), written for this project: native dialogs (Dalrovik.Platform.UI.UIService).
   Each dialog is shown in the device's log and answered before the call returns, as a user who
   takes its cancel button (or its only or first button when it has none): an alert gets "no" when
   it has one, a button list its first button, a text prompt no text, a date picker the date it
   offers, a mail form is cancelled, a web view or update prompt is closed. */
#include <stdlib.h>

#include "device.h"

/* Dalrovik.Platform.UI: AlertResponse, MailCompseAvailabilityState, MailComposeResult,
   UIResponseCode */
enum { Yes = 0, No = 1 };
enum { Available = 0 };
enum { Cancelled = 0 };
enum { InvalidParameters = 9 };

typedef void (*OnShowAlert)(int alertResponse, void *handle, PlatformErrorInternal *error);
typedef void (*OnDialogButtonSelected)(void *handle, int buttonIndex, PlatformErrorInternal *error);
typedef void (*OnComposeMail)(void *handle, int composeMailResult, PlatformErrorInternal *error);
typedef void (*OnDatePicker)(void *handle, double dateEpochTime, PlatformErrorInternal *error);
typedef void (*OnTextInput)(void *handle, int inputStringBytesLength, const char *inputStringBytes,
                            PlatformErrorInternal *error);
typedef void (*OnUIResponse)(void *handle, PlatformErrorInternal *error);

static void show(const char *what, const uint16_t *title, int titleLength, const char *answer)
{
	char *t = device_utf8(title, titleLength);
	device_log("ui %s \"%s\": %s", what, t ? t : "", answer);
	free(t);
}

static void alert(OnShowAlert callback, void *handle, const char *what, const uint16_t *title, int titleLength,
                  const uint16_t *noText)
{
	int answer = noText ? No : Yes;
	show(what, title, titleLength, answer == No ? "no" : "yes");
	callback(answer, handle, NULL);
}

void BFPlatformUIShowRatingsDialog(OnShowAlert callback, void *handle, const uint16_t *title, int titleLength,
                                   const uint16_t *message, int messageLength, const uint16_t *yesText, int yesLength,
                                   const uint16_t *noText, int noLength)
{
	alert(callback, handle, "ratings dialog", title, titleLength, noText);
}

void BFPlatformUIShowAlert(OnShowAlert callback, void *handle, const uint16_t *title, int titleLength,
                           const uint16_t *message, int messageLength, const uint16_t *yesButton, int yesLength,
                           const uint16_t *noButton, int noLength, const uint16_t *neutralButton, int neutralLength,
                           int cancelable)
{
	alert(callback, handle, "alert", title, titleLength, noButton);
}

void BFPlatformUIShowDialogMultiButton(OnDialogButtonSelected callback, void *handle, const uint16_t *title,
                                       int titleLength, const uint16_t *message, int messageLength,
                                       const uint16_t **buttonLabels, int buttonLabelsLength,
                                       const int *buttonLabelLengths)
{
	PlatformErrorInternal error = { InvalidParameters, "a dialog needs a button" };
	char *label;
	if (buttonLabelsLength < 1 || !buttonLabels) {
		callback(handle, 0, &error);
		return;
	}
	label = device_utf8(buttonLabels[0], buttonLabelLengths ? buttonLabelLengths[0] : 0);
	show("dialog", title, titleLength, label ? label : "");
	free(label);
	callback(handle, 0, NULL);
}

void BFPromptForTextInput(OnTextInput callback, void *handle, const uint16_t *startingText, int startingTextLength,
                          const uint16_t *placeholderText, int placeholderTextLength, const uint16_t *confirmText,
                          int confirmTextLength, const uint16_t *cancelText, int cancelTextLength)
{
	show("text prompt", placeholderText, placeholderTextLength, "no text");
	callback(handle, 0, NULL, NULL);
}

void BFPlatformUIShowDatePicker(OnDatePicker callback, void *handle, double minimumDateEpochTime,
                                double maximumDateEpochTime, double selectedDateEpochTime, const uint16_t *buttonText,
                                int buttonLength)
{
	show("date picker", buttonText, buttonLength, "the date offered");
	callback(handle, selectedDateEpochTime, NULL);
}

int BFPlatformUIGetComposeMailAvailabilitySate(void)
{
	return Available;
}

void BFPlatformUIShowComposeMailDialog(OnComposeMail callback, void *handle, const char **recipients,
                                       int receipientsLength, const char **ccRecipients, int ccRecipientsLength,
                                       const char **bccRecipients, int bccRecipientsLength, const uint16_t *subject,
                                       int subjectLength, const uint16_t *body, int bodyLength,
                                       const char *attachementMime, const char *attachmentFileName,
                                       const unsigned char *attachmentData, int attachmentDataLength, int isBodyHtml)
{
	show("mail form", subject, subjectLength, "cancelled");
	callback(handle, Cancelled, NULL);
}

void BFPromptForApplicationUpdate(OnUIResponse callback, void *handle, const uint16_t *title, int titleLength,
                                  const uint16_t *message, int messageLength, const uint16_t *yesText, int yesLength,
                                  const uint16_t *noText, int noLength, const uint16_t *laterText, int laterLength)
{
	show("update prompt", title, titleLength, "closed");
	callback(handle, NULL);
}

void BFPlatformUIShowWebView(OnUIResponse callback, void *handle, const char *url, int orientation)
{
	device_log("ui web view %s: closed", url ? url : "");
	callback(handle, NULL);
}

void BFPlatformUIShowWebViewWithJavascript(OnUIResponse callback, void *handle, const char *url,
                                           const char *onLoadJavascript, int orientation)
{
	BFPlatformUIShowWebView(callback, handle, url, orientation);
}

/* No ratings page is configured for this application. */
char *BFGetAppRatingURL(void)
{
	return NULL;
}

void BFLaunchExternalUrl(const char *url)
{
	device_log("ui external url %s", url ? url : "");
}
