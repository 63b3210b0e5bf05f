/*
 * HTTP access: Get, Download and PostWithBody return a ServiceResponse that carries an
 * HttpResponse, while the Synchronous variants hand back the HttpResponse through an out parameter
 * and return a PlatformError.
 */
using System.Collections.Generic;
using Dalrovik.Platform.Core;

namespace Dalrovik.Platform.Http
{
	public interface IHttpService
	{
		ServiceResponse<HttpResponseCode, HttpResponse> Get(string url, Dictionary<string, string> headers, Dictionary<string, string> queryParams);
		
		ServiceResponse<HttpResponseCode, HttpResponse> Download(string url, Dictionary<string, string> headers, Dictionary<string, string> queryParams);

        /// <summary>
        /// maxWaitSeconds defaults to float.MaxValue when the caller leaves it out.
        /// </summary>
        PlatformError<HttpResponseCode> SynchronousGet(out HttpResponse response, string url, Dictionary<string, string> headers, Dictionary<string, string> queryParams, float maxWaitSeconds = float.MaxValue);
			
		/// <summary>
		/// Posts take the content type and the raw body as bytes.
		/// </summary>
		ServiceResponse<HttpResponseCode, HttpResponse> PostWithBody(string url, string contentType, byte[] requestBody, Dictionary<string, string> headers);

        PlatformError<HttpResponseCode> SynchronousPostWithBody(out HttpResponse response, string url, string contentType, byte[] requestBody, Dictionary<string, string> headers, float maxWaitSeconds = float.MaxValue);
	}
}
