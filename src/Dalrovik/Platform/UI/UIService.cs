/*
 * Wraps native dialog, mail, date-picker, text-input, web-view and URL functions from the "game"
 * library behind a ServiceResponse API. Each asynchronous method creates a ServiceResponseHandle,
 * passes the native function a static callback together with the handle's GCHandleAsIntPtr, and
 * returns the handle's ServiceResponse straight away. When the native side finishes, it calls that
 * callback with the same pointer. The callback recovers the handle through
 * ServiceResponseHandleFromIntPtr and fulfills it with a PlatformError built from the native
 * error, plus a typed result where the call has one.
 */
using System;
using System.Runtime.InteropServices;
using Dalrovik.Platform.Coroutines;
using Dalrovik.Platform.Core;
using Dalrovik.Platform.Extensions;
using UnityEngine;
using AOT;

namespace Dalrovik.Platform.UI
{
	/// <summary>
	/// Keeps no instance state; a pending result lives only in its response handle until the
	/// matching native callback fulfills it.
	/// </summary>
	public class UIService : IUIService
	{
		public static string ServiceId { get { return "platform_ui"; } }

		/// <summary>
		/// The ratings prompt reuses the alert callback type, so its result arrives as an
		/// AlertResponse, as with ShowAlert.
		/// </summary>
		[DllImport("game", EntryPoint="BFPlatformUIShowRatingsDialog")]
		static extern void BFPlatformUIShowRatingsDialog(OnShowAlertDelegate callback, IntPtr handle,
			[MarshalAs(UnmanagedType.LPWStr)] string title, int titleLength,
			[MarshalAs(UnmanagedType.LPWStr)] string message, int messageLength,
            [MarshalAs(UnmanagedType.LPWStr)] string yesText, int yesLength,
            [MarshalAs(UnmanagedType.LPWStr)] string noText, int noLength);

		/// <summary>
		/// A synchronous query. The returned int is cast straight to MailCompseAvailabilityState,
		/// so native values must stay in step with that enum.
		/// </summary>
		[DllImport("game", EntryPoint="BFPlatformUIGetComposeMailAvailabilitySate")]
		static extern int BFPlatformUIGetComposeMailAvailabilitySate();

		/// <summary>
		/// Subject and body are marked LPWStr, but the recipient arrays, MIME type, file name and
		/// attachment bytes use default marshalling. isBodyHtml is an int flag.
		/// </summary>
		[DllImport("game", EntryPoint="BFPlatformUIShowComposeMailDialog")]
		static extern void BFPlatformUIShowComposeMailDialog(OnComposeMailDelegate callback, IntPtr handle,
			string[] recipients, int receipientsLength,
			string[] ccRecipients, int ccRecipientsLength,
			string[] bccRecipients, int bccRecipientsLength,
			[MarshalAs(UnmanagedType.LPWStr)] string subject, int subjectLength,
			[MarshalAs(UnmanagedType.LPWStr)] string body, int bodyLength,
			string attachementMime, string attachmentFileName, byte[] attachmentData, int attachmentDataLength,
			int isBodyHtml);

		/// <summary>
		/// All three ShowAlert overloads share this entry point; an unwanted button is sent as a
		/// null string with length 0.
		/// </summary>
		[DllImport("game", EntryPoint="BFPlatformUIShowAlert")]
		static extern void BFPlatformUIShowAlert(OnShowAlertDelegate callback, IntPtr handle,
			[MarshalAs(UnmanagedType.LPWStr)] string title, int titleLength,
	        [MarshalAs(UnmanagedType.LPWStr)] string message, int messageLength,
			[MarshalAs(UnmanagedType.LPWStr)] string yesButton, int yesLength,
			[MarshalAs(UnmanagedType.LPWStr)] string noButton, int noLength,
			[MarshalAs(UnmanagedType.LPWStr)] string neutralButton, int neutralLength,
			int cancelable);

		/// <summary>
		/// Dates cross the boundary as double Unix times, both going in and coming back in the
		/// callback.
		/// </summary>
		[DllImport("game", EntryPoint="BFPlatformUIShowDatePicker")]
		static extern void BFPlatformUIShowDatePicker(OnDatePickerDelegate callback, IntPtr handle, double minimumDateEpochTime,
			double maximumDateEpochTime, double selectedDateEpochTime,
			[MarshalAs(UnmanagedType.LPWStr)] string buttonText,
			int buttonLength);

		/// <summary>
		/// Labels travel as an LPWStr array together with a parallel int array that holds one
		/// length per label.
		/// </summary>
		[DllImport("game", EntryPoint="BFPlatformUIShowDialogMultiButton")]
		static extern void BFPlatformUIShowDialogMultiButton(OnDialogButtonSelectedDelegate callback, IntPtr handle,
			[MarshalAs(UnmanagedType.LPWStr)] string title, int titleLength,
			[MarshalAs(UnmanagedType.LPWStr)] string message, int messageLength,
			[MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr)] string[] buttonLabels, int buttonLabelsLength,
			int[] buttonLabelLengths);

		[DllImport("game", EntryPoint="BFPromptForTextInput")]
		static extern void BFPromptForTextInput(OnTextInputDelegate callback, IntPtr handle,
			[MarshalAs(UnmanagedType.LPWStr)] string startingText, int startingTextLength,
			[MarshalAs(UnmanagedType.LPWStr)] string placeholderText, int placeholderTextLength,
			[MarshalAs(UnmanagedType.LPWStr)] string confirmText, int confirmTextLength,
			[MarshalAs(UnmanagedType.LPWStr)] string cancelText, int cancelTextLength);

		/// <summary>
		/// The callback reports only an error value; no chosen button comes back.
		/// </summary>
		[DllImport("game", EntryPoint="BFPromptForApplicationUpdate")]
        static extern void BFPromptForApplicationUpdate(OnUIResponseDelegate callback, IntPtr handle,
			[MarshalAs(UnmanagedType.LPWStr)] string title, int titleLength,
			[MarshalAs(UnmanagedType.LPWStr)] string message, int messageLength,
			[MarshalAs(UnmanagedType.LPWStr)] string yesText, int yesLength,
			[MarshalAs(UnmanagedType.LPWStr)] string noText, int noLength,
			[MarshalAs(UnmanagedType.LPWStr)] string laterText, int laterLength);

		/// <summary>
		/// The url has no explicit length, and orientation is passed as the int value of
		/// WebViewOrientation.
		/// </summary>
		[DllImport("game", EntryPoint="BFPlatformUIShowWebView")]
        static extern void BFPlatformUIShowWebView(OnUIResponseDelegate callback, IntPtr handle, string url, int orientation);
 
		[DllImport ("game", EntryPoint="BFPlatformUIShowWebViewWithJavascript")]
        static extern void BFPlatformUIShowWebViewWithJavascript (OnUIResponseDelegate callback, IntPtr handle, string url, string onLoadJavascript, int orientation);

		[DllImport("game", EntryPoint="BFGetAppRatingURL")]
		static extern string BFGetAppRatingURL();

        /// <summary>
        /// No callback or response handle is involved, so nothing is returned to the caller.
        /// </summary>
        [DllImport("game", EntryPoint="BFLaunchExternalUrl")]
        static extern void BFLaunchExternalUrl(string url);

		/// <summary>
		/// Each delegate signature must match what the native code calls back with, and each
		/// carries the handle pointer that was passed in. In this delegate the alert response comes
		/// before the handle, unlike the others, so native code must call it in that order.
		/// </summary>
		private delegate void OnShowAlertDelegate(Int32 alertResponse, IntPtr handle, PlatformErrorInternal error);
		private delegate void OnDialogButtonSelectedDelegate(IntPtr handle, int buttonIndex, PlatformErrorInternal err);
		private delegate void OnComposeMailDelegate(IntPtr handle, int composeMailResult, PlatformErrorInternal err);
		private delegate void OnDatePickerDelegate (IntPtr handle, double dateEpochTime, PlatformErrorInternal error);
		/// <summary>
		/// The input arrives as a byte pointer and a byte count, not as a marshalled string;
		/// OnTextInputCallback decodes it.
		/// </summary>
		private delegate void OnTextInputDelegate(IntPtr handle, int inputStringBytesLength, IntPtr inputStringBytes, PlatformErrorInternal err);
		private delegate void OnUIResponseDelegate(IntPtr handle, PlatformErrorInternal err);

        /// <summary>
        /// This is the only constructor and it is private, so no code outside the class can create
        /// an instance.
        /// </summary>
        private UIService() {}

		#region AOT Callbacks

		/// <summary>
		/// Under AOT, native code can call into managed code only through static methods marked
		/// MonoPInvokeCallback. That is why these callbacks are static and find their state through
		/// the handle pointer rather than through captured variables.
		/// </summary>
		[MonoPInvokeCallback (typeof (OnUIResponseDelegate))]
		private static void OnUIResponseCallback(IntPtr handle, PlatformErrorInternal err) {
			// The generic arguments must match the handle type the caller created, here the one
			// from ShowWebView and PromptForApplicationUpdate, so that the pointer resolves to the
			// right handle.
			var responseHandle = ServiceResponseHandle<UIResponseCode>.ServiceResponseHandleFromIntPtr (handle);
			// In every callback, if no handle is recovered the result is dropped and nothing is
			// fulfilled.
			if (responseHandle != null) {
				responseHandle.Fulfill(PlatformError<UIResponseCode>.MakeFromInternal(err));
			}
		}

		[MonoPInvokeCallback (typeof (OnComposeMailDelegate))]
		private static void OnComposeMailCallback(IntPtr handle, int composeMailResult, PlatformErrorInternal err) {
			// Matches ShowComposeMailDialog's handle. The native int is cast directly to
			// MailComposeResult.
			var responseHandle = ServiceResponseHandle<UIResponseCode, MailComposeResult>.ServiceResponseHandleFromIntPtr (handle);
			if (responseHandle != null) {
				responseHandle.Fulfill(PlatformError<UIResponseCode>.MakeFromInternal(err), (MailComposeResult)composeMailResult);
			}
		}

		[MonoPInvokeCallback (typeof (OnTextInputDelegate))]
		private static void OnTextInputCallback(IntPtr handle, int inputStringBytesLength, IntPtr inputStringBytes, PlatformErrorInternal err) {
			var responseHandle = ServiceResponseHandle<UIResponseCode, string>.ServiceResponseHandleFromIntPtr (handle);
			if (responseHandle != null) {
				string inputString = null;

				// A length of 0 or less leaves inputString null, so the caller gets null rather
				// than an empty string. A length of 5 decodes exactly those 5 bytes.
				if (inputStringBytesLength > 0) {
					inputString = inputStringBytes.IntPtrByteArrayToString (inputStringBytesLength);
				}

				responseHandle.Fulfill(PlatformError<UIResponseCode>.MakeFromInternal(err), inputString);
			}
		}
		[MonoPInvokeCallback (typeof (OnShowAlertDelegate))]
		private static void OnShowAlertCallback(Int32 alertResponse, IntPtr handle, PlatformErrorInternal error) {
			// Shared by ShowRatingsDialog and every ShowAlert overload. The Int32 response is cast
			// directly to AlertResponse.
			var responseHandle = ServiceResponseHandle<UIResponseCode, AlertResponse>.ServiceResponseHandleFromIntPtr (handle);
			if (responseHandle != null) {
				responseHandle.Fulfill (PlatformError<UIResponseCode>.MakeFromInternal (error), (AlertResponse)alertResponse);
			}
		}

		[MonoPInvokeCallback (typeof (OnDialogButtonSelectedDelegate))]
		private static void OnDialogButtonSelectedCallback(IntPtr handle, int buttonIndex, PlatformErrorInternal err) {
			// Matches ShowDialog's handle; buttonIndex is passed on unchanged as the result.
			var responseHandle = ServiceResponseHandle<UIResponseCode, int>.ServiceResponseHandleFromIntPtr (handle);
			if (responseHandle != null) {
				responseHandle.Fulfill(PlatformError<UIResponseCode>.MakeFromInternal(err), buttonIndex);
			}
		}

		[MonoPInvokeCallback (typeof (OnDatePickerDelegate))]
		private static void OnDatePickerDelegateCallback (IntPtr handle, double dateEpochTime, PlatformErrorInternal error) {
		    var responseHandle = ServiceResponseHandle<UIResponseCode, DateTime>.ServiceResponseHandleFromIntPtr (handle);
		    if (responseHandle != null) {
				var unixime = dateEpochTime.FromUnixTime ();
				// Only year, month and day are kept, so a converted value at 14:30 becomes
				// midnight of that same day, with DateTimeKind Unspecified.
				var localTime = new DateTime (unixime.Year, unixime.Month, unixime.Day);
				responseHandle.Fulfill(PlatformError<UIResponseCode>.MakeFromInternal(error), localTime);
		    }
		}

		#endregion AOT Callbacks

		#region Public API

		public ServiceResponse<UIResponseCode, AlertResponse> ShowRatingsDialog(string title, string message, string yesText, string noText) {
            var responseHandle = new ServiceResponseHandle<UIResponseCode, AlertResponse>();
			BFPlatformUIShowRatingsDialog(OnShowAlertCallback, responseHandle.GCHandleAsIntPtr, title, title.NullSafeLength(), message, message.NullSafeLength(), 
                yesText, yesText.NullSafeLength(), noText, noText.NullSafeLength());
            // Returned before the native UI completes; the outcome arrives later through the
            // callback.
            return responseHandle.ServiceResponse;
		}

		// Ask native layer whether the no ui space is available to display mail compose popup-box.
		public MailCompseAvailabilityState GetComposeMailAvailabilityState() {
			return (MailCompseAvailabilityState)BFPlatformUIGetComposeMailAvailabilitySate();
		}

		// invoke the native layer to pop-up mail compose dialog
		// the UI should confirm the server availability using GetComposeMailAvailibilityState() before invoking this method
		public ServiceResponse<UIResponseCode, MailComposeResult> ShowComposeMailDialog(ComposeMailParams composeParams) {
            var responseHandle = new ServiceResponseHandle<UIResponseCode, MailComposeResult>();

			// Every list in composeParams is dereferenced, so the recipient, cc and bcc lists and
			// the attachment data must be non-null. An empty list sends a zero-length array with a
			// count of 0.
			BFPlatformUIShowComposeMailDialog(
				OnComposeMailCallback, responseHandle.GCHandleAsIntPtr,
				composeParams.m_recipients.ToArray(), composeParams.m_recipients.Count,
				composeParams.m_ccRecipients.ToArray(), composeParams.m_ccRecipients.Count,
				composeParams.m_bccRecipients.ToArray(), composeParams.m_bccRecipients.Count,
				composeParams.m_subject, composeParams.m_subject.NullSafeLength(),
				composeParams.m_body, composeParams.m_body.NullSafeLength(),
				composeParams.m_attachmentMime, composeParams.m_attachmentFileName, composeParams.m_attachmentData.ToArray(), composeParams.m_attachmentData.Count,
				composeParams.m_isBodyHtml ? 1 : 0);

            return responseHandle.ServiceResponse;
		}

		public ServiceResponse<UIResponseCode, AlertResponse> ShowAlert(string title, string message, string yesButton, bool cancelable) {
      		// Single-button form: the no and neutral buttons go as null with length 0, and
      		// cancelable is converted through ToInt32 for the native int parameter.
      		var responseHandle = new ServiceResponseHandle<UIResponseCode, AlertResponse>();
            BFPlatformUIShowAlert(OnShowAlertCallback, responseHandle.GCHandleAsIntPtr, 
				title, title.NullSafeLength(), message, message.NullSafeLength(),
				yesButton, yesButton.NullSafeLength(), 
				null, 0, null, 0, cancelable.ToInt32 ());
            return responseHandle.ServiceResponse;
		}

		public ServiceResponse<UIResponseCode, AlertResponse> ShowAlert(string title, string message, string yesButton, string noButton, bool cancelable) {
			var responseHandle = new ServiceResponseHandle<UIResponseCode, AlertResponse>();
			// Two-button form: only the neutral button is left out, sent as null with length 0.
			BFPlatformUIShowAlert(OnShowAlertCallback, responseHandle.GCHandleAsIntPtr, 
				title, title.NullSafeLength(), message, message.NullSafeLength(), 
				yesButton, yesButton.NullSafeLength(), 
				noButton, noButton.NullSafeLength(), 
				null, 0, cancelable.ToInt32 ());
			return responseHandle.ServiceResponse;
		}
	
		public ServiceResponse<UIResponseCode, AlertResponse> ShowAlert(string title, string message, string yesButton, string noButton, string neutralButton, bool cancelable) {
			var responseHandle = new ServiceResponseHandle<UIResponseCode, AlertResponse>();
			BFPlatformUIShowAlert(OnShowAlertCallback, responseHandle.GCHandleAsIntPtr, 
				title, title.NullSafeLength(), message, message.NullSafeLength(), 
				yesButton, yesButton.NullSafeLength(), 
				noButton, noButton.NullSafeLength(), 
				neutralButton, neutralButton.NullSafeLength (), cancelable.ToInt32 ());
			return responseHandle.ServiceResponse;
		}

		public ServiceResponse<UIResponseCode, int> ShowDialog(string title, string message, string[] buttonLabels) {
			var responseHandle = new ServiceResponseHandle<UIResponseCode, int>();

			// Builds the parallel lengths array; buttonLabels must be non-null because its Length
			// is read. Three labels send three lengths, with entry i matching buttonLabels[i], and
			// an empty array sends none.
			var buttonLabelLengths = new int[buttonLabels.Length];
			for (var i = 0; i < buttonLabels.Length; i++) {
				buttonLabelLengths [i] = buttonLabels [i].NullSafeLength ();
			}

			BFPlatformUIShowDialogMultiButton(OnDialogButtonSelectedCallback, responseHandle.GCHandleAsIntPtr, 
				title, title.NullSafeLength(), message, message.NullSafeLength(), 
				buttonLabels, buttonLabels.Length, buttonLabelLengths);
			return responseHandle.ServiceResponse;            
		}

		public ServiceResponse<UIResponseCode, DateTime> ShowDatePicker (DateTime minimumDate, DateTime maximumDate, DateTime selectedDate, string buttonText) {
			var responseHandle = new ServiceResponseHandle<UIResponseCode, DateTime>();
			// Each bound goes through ToUnixTime to fit the native double parameters. The picked
			// date comes back truncated to a day by OnDatePickerDelegateCallback.
			BFPlatformUIShowDatePicker (OnDatePickerDelegateCallback, responseHandle.GCHandleAsIntPtr, 
				minimumDate.ToUnixTime (), maximumDate.ToUnixTime (), selectedDate.ToUnixTime (), 
				buttonText, buttonText.NullSafeLength ());
			return responseHandle.ServiceResponse;
		}

		public ServiceResponse<UIResponseCode, string> PromptForTextInput(
			string startingText,
			string placeholderText,
			string confirmButton,
			string cancelButton) {

			// The resulting string is null when native code reports a zero-length input.
			var responseHandle = new ServiceResponseHandle<UIResponseCode, string>();

			BFPromptForTextInput(OnTextInputCallback, responseHandle.GCHandleAsIntPtr, 
				startingText, startingText.NullSafeLength(), 
				placeholderText, placeholderText.NullSafeLength(),
				confirmButton, confirmButton.NullSafeLength(), 
				cancelButton, cancelButton.NullSafeLength());
			return responseHandle.ServiceResponse;
		}

		public ServiceResponse<UIResponseCode> PromptForApplicationUpdate (string title, string message, string yesText, string noText, string laterText) {
			// Uses the plain UIResponseCode handle, so the response carries only the PlatformError
			// and no chosen-button value.
			var responseHandle = new ServiceResponseHandle<UIResponseCode>();
			BFPromptForApplicationUpdate(OnUIResponseCallback, responseHandle.GCHandleAsIntPtr, 
				title, title.NullSafeLength (), message, message.NullSafeLength (), 
				yesText, yesText.NullSafeLength (), noText, noText.NullSafeLength(), 
				laterText, laterText.NullSafeLength ());
			return responseHandle.ServiceResponse;
		}

		public ServiceResponse<UIResponseCode> ShowWebView(string url, WebViewOrientation orientation) {
            var responseHandle = new ServiceResponseHandle<UIResponseCode>();
			BFPlatformUIShowWebView(OnUIResponseCallback, responseHandle.GCHandleAsIntPtr, url, (int)orientation);
            return responseHandle.ServiceResponse;
        }

        public ServiceResponse<UIResponseCode> ShowWebView(string url, string onLoadJavascript, WebViewOrientation orientation) {
            var responseHandle = new ServiceResponseHandle<UIResponseCode>();
			// Same as the other overload, but also forwards onLoadJavascript to the native web
			// view.
			BFPlatformUIShowWebViewWithJavascript(OnUIResponseCallback,  responseHandle.GCHandleAsIntPtr, url, onLoadJavascript, (int)orientation);
            return responseHandle.ServiceResponse;
        }
		
		public string GetAppRatingURL() {
			return BFGetAppRatingURL();
		}
		
		public void LaunchExternalUrl(string url) {
			// Fire-and-forget: no response handle is created, so the caller learns nothing about
			// the outcome.
			BFLaunchExternalUrl(url);
		}

		#endregion Public API
	}
}
