namespace BestHTTP
{
	/// <summary>
	/// Methods defines that can be sent with a request.
	/// </summary>
    public enum HTTPMethods : byte
    {
		/// <summary>
		/// A Get request. Typical way of fetching resources from a http(s) server.
		/// </summary>
        Get, 
        
		/// <summary>
		/// Get request without the response's body. Fetch only the headers for the request.
		/// </summary>
        Head, 
        
		/// <summary>
		/// A Post request. Typical way of uploading small amount of data, or submit forms.
		/// </summary>
        Post,
        
		/// <summary>
		/// Put is designed for large data uploads.
		/// </summary>
        Put, 
        
		/// <summary>
		/// Deletes the resource that is specified in the Uri.
		/// </summary>
        Delete,
        
		/// <summary>
		/// Patch. See: http://tools.ietf.org/html/rfc5789
		/// </summary>
        Patch
    }; 
}
