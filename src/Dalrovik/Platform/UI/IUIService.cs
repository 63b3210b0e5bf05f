/*
 * Declares platform UI calls: a ratings dialog, mail composition, alerts with one to three
 * buttons, generic button dialogs, a date picker, a text prompt, an update prompt and web views,
 * plus an app rating URL lookup and an external URL launch. Most calls return a ServiceResponse
 * that pairs a UIResponseCode with the user's choice where one exists: an AlertResponse,
 * MailComposeResult, int, DateTime or string. The enums below define those values.
 */
namespace Dalrovik.Platform.UI
{
	using System;

	using Dalrovik.Platform.Core;

	/// <summary>
	/// Choice returned by the ratings dialog and the ShowAlert overloads.
	/// </summary>
	public enum AlertResponse
	{
		Yes,
		No,
		Neutral
	}

	public interface IUIService
	{
		ServiceResponse<UIResponseCode, AlertResponse> ShowRatingsDialog (
			string title, string message, string yesText, string noText);

		MailCompseAvailabilityState GetComposeMailAvailabilityState ();

		ServiceResponse<UIResponseCode, MailComposeResult> ShowComposeMailDialog (
			ComposeMailParams composeParams);

		ServiceResponse<UIResponseCode, AlertResponse> ShowAlert(
			string title, string message, string yesButton, bool cancelable);

		ServiceResponse<UIResponseCode, AlertResponse> ShowAlert (
			string title, string message, string yesButton, string noButton, bool cancelable);

		ServiceResponse<UIResponseCode, AlertResponse> ShowAlert (
			string title, string message, string yesButton, string noButton, string neutralButton, bool cancelable);

		ServiceResponse<UIResponseCode, int> ShowDialog (
			string title, string message, string[] buttons);

		ServiceResponse<UIResponseCode, DateTime> ShowDatePicker (
			DateTime minimumDate, DateTime maximumDate, DateTime selectedDate, string buttonText);

		ServiceResponse<UIResponseCode, string> PromptForTextInput (
			string startingText, string placeholderText, string confirmButton, string cancelButton);

		ServiceResponse<UIResponseCode> PromptForApplicationUpdate (
			string title, string message, string yesText, string noText, string laterText);

		ServiceResponse<UIResponseCode> ShowWebView (
			string url, WebViewOrientation orientation);

		ServiceResponse<UIResponseCode> ShowWebView (
			string url, string onLoadJavascript, WebViewOrientation orientation);

		string GetAppRatingURL ();
		void LaunchExternalUrl (string url);
	}

	/// <summary>
	/// Explicit values start at Invalid -1, with Cancelled at 0 and Sent at 2.
	/// </summary>
	public enum MailComposeResult
	{
		Invalid   = -1,
		Cancelled = 0,
		Saved     = 1,
		Sent      = 2
	}

	/// <summary>
	/// Explicit values start at Invalid -1, with Available at 0.
	/// </summary>
	public enum MailCompseAvailabilityState
	{
		Invalid     = -1,
		Available   = 0,
		Unavailable = 1,
		Uknown      = 2
	}

	public enum UIResponseCode
	{
		/// <summary>
		/// Invalid is -1, so Success is 0 and the last code, PlatformError, is 12.
		/// </summary>
		Invalid = -1,
		Success,
		ServiceNotInitialized,
		Canceled,
		RatingsDialogNotConfigured,
		RatingsDialogExpired,
		MailNotConfigured,
		NoApplicationUpdateAvailable,
		ApplicationPromptExpired,
		NoImplementation,
		InvalidParameters,
		RequestInFlight,
		InternalError,
		PlatformError
	};

	public enum WebViewOrientation
	{
		Portrait,
		Landscape,
		Any
	};
};
