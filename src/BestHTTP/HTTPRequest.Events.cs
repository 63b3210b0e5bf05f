namespace BestHTTP
{
    #region Delegates

	/// <summary>
	/// Delegate to track the upload progress of a request.
	/// </summary>
	public delegate void OnUploadProgressDelegate(HTTPRequest originalRequest, long uploaded, long uploadLength);
	/// <summary>
	/// Delegate to track the download progress of a request.
	/// </summary>
    public delegate void OnDownloadProgressDelegate(HTTPRequest originalRequest, int downloaded, int downloadLength);
	/// <summary>
	/// Delegate to query on redirect request event.
	/// </summary>
    public delegate bool OnBeforeRedirectionDelegate(HTTPRequest originalRequest, HTTPResponse response, System.Uri redirectUri);
	/// <summary>
	/// Delegate called when the request finished processing
	/// </summary>
    public delegate void OnRequestFinishedDelegate(HTTPRequest originalRequest, HTTPResponse response);
	/// <summary>
	/// Delegate called for every header value. To enumerate all values of a header iterating the values is a must, otherwise only one value will be returned.
	/// </summary>
    public delegate void OnHeaderEnumerationDelegate(string header, System.Collections.Generic.List<string> values);

    #endregion
}
