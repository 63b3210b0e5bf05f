namespace BestHTTP.Forms
{
    /// <summary>
    /// Form usage options for HTTPRequest.
    /// </summary>
    public enum HTTPFormUsage
    {
        /// <summary>
        /// UrlEncoded(if there's no stream or binary data in the request), otherwise Multipart.
        /// </summary>
        Automatic,

        /// <summary>
        /// Url encoded form. Added data are encoded to the url for a GET request or to the request body for POST methods.
        /// </summary>
        UrlEncoded,

        /// <summary>
        /// Multipart form encoding. Works with all request types, but not all http(s) server-side implementations understand it.
        /// </summary>
        Multipart,

        /// <summary>
        /// Unity3D's WWWForm object.
        /// </summary>
        Unity
    }
}
