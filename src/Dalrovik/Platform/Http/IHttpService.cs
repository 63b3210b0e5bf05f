/*
 * Declares the HTTP operations that HttpService implements: asynchronous POST, GET and download
 * calls that return a ServiceResponse, and blocking POST and GET calls that return an error and
 * hand back the response through an out parameter.
 */
using Dalrovik.Platform.Core;

using System.Collections.Generic;

namespace Dalrovik.Platform.Http {
	public interface IHttpService {
		ServiceResponse<HttpResponseCode, HttpResponse>
		PostWithBody( string url,
		              string contentType,
		              byte[] requestBody,
		              Dictionary<string, string> headers );

		/// <summary>
		/// maxWaitSeconds defaults to float.MaxValue, which HttpService sends to native code as a
		/// wait of 0.
		/// </summary>
		PlatformError<HttpResponseCode>
		SynchronousPostWithBody( out HttpResponse outResponse,
		                         string url,
		                         string contentType,
		                         byte[] requestBody,
		                         Dictionary<string, string> headers,
		                         float maxWaitSeconds = float.MaxValue );

		ServiceResponse<HttpResponseCode, HttpResponse>
		Get( string url,
		     Dictionary<string, string> headers,
		     Dictionary<string, string> queryParams );

		ServiceResponse<HttpResponseCode, HttpResponse>
		Download( string url,
				  Dictionary<string, string> headers,
				  Dictionary<string, string> queryParams );

		PlatformError<HttpResponseCode>
		SynchronousGet( out HttpResponse outResponse,
		                string url,
		                Dictionary<string, string> headers,
		                Dictionary<string, string> queryParams,
		                float maxWaitSeconds = float.MaxValue );
	}
}
