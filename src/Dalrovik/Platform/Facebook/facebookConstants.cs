namespace Dalrovik.Platform.Facebook
{
	public enum FacebookResponseCode
	{
		/// <summary>
		/// Invalid = -1 marks an unset code. There is no success value here.
		/// </summary>
		Invalid = -1,
		ServiceNotIntialized = 1,
		NotAuthenticated = 2,
		PermissionDenied = 3,
		Cancelled = 4,
		RequestInFlight = 5,
		NotSupported = 6,
        NotConnectedToNetwork = 7,
		UsageError = 8,
		InternalError = 9,
		PlatformError = 10,
	}
	
	public enum FacebookPhotoSize
	{
		/// <summary>
		/// Values start at 0, with Square first.
		/// </summary>
		Square = 0,
		Small = 1,
		Normal = 2,
		Large = 3,
	}
	
	// on Android this maps to ShareDialog#Mode
	// All mode are supported on iOS 6.x and up
	// https://developers.facebook.com/docs/android/share-dialog#advanced
	public enum FacebookAndroidShareDialogMode
	{
		Native,
		Web,
		Feed
	}

	public enum FacebookiOSShareDialogMode
	{
		ShareSheet,
		Web,
		FeedWeb
	}
	
	public enum FacebookShareLinkContentMode
	{
		ShareDialog,
		MessageDialog,	// Android only, maps to ShareDialog.Mode.MESSAGE_DIALOG
		/// <summary>
		/// On iOS NoUI falls back to ShareDialog, so it has no distinct behavior there.
		/// </summary>
		NoUI,	// Android only, iOS falls back to ShareDialog
	}
	
	public enum AppRequestFilter
	{
		/// <summary>
		/// None means the request is sent to users with no filter applied.
		/// </summary>
		None,
		RecognizedUsers,
		NonRecognizedUsers,
	}
}
