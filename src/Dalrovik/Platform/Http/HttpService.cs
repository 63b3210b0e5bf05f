/*
 * Sends HTTP requests through a native library named "game" and turns its callback into a managed
 * response. Each public method creates a ServiceResponseHandle, passes its pointer and the shared
 * static callback to BFHttpDo, and lets OnResponseCallback resolve that pointer back to the handle
 * and fulfill it with an HttpResponse or an error. The asynchronous methods return the handle's
 * ServiceResponse straight away. The synchronous ones pass a flag and a wait limit, then read
 * Error and Value from the same handle as soon as BFHttpDo returns, so they depend on the callback
 * having already run by then. GET, POST and download differ only in the arguments they give the
 * one native function.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

using Dalrovik.Platform.Core;
using Dalrovik.Platform.Http;
using Dalrovik.Platform.Extensions;

using Newtonsoft.Json;

using AOT;

using UnityEngine;

namespace Dalrovik.Platform.Http {
	/// <summary>
	/// Implements IHttpService, offering both a ServiceResponse that completes later and an
	/// out-parameter result with a PlatformError return.
	/// </summary>
	public class HttpService : IHttpService {
		/// <summary>
		/// Fixed key for this service; the other services in this document expose the same static
		/// property with their own values.
		/// </summary>
		public static string ServiceId { get { return "http"; } }
		/// <summary>
		/// Private, so code outside the class cannot construct it with new.
		/// </summary>
		private HttpService() {}

		/// <summary>
		/// Single native entry point for every request. Headers and query parameters travel as
		/// parallel key and value arrays with a separate count. The flags are ints built with
		/// ToInt32 rather than bools, and synchronousWait is in whole milliseconds.
		/// </summary>
		[DllImport( "game" )]
		private static extern void
		BFHttpDo( OnResponseDelegate callback,
				  System.IntPtr handle,
		          string url,
		          string method,
		          string contentTypeIfPostMethod,
		          int downloadToTempFile,
		          int headerLength,
		          string[] headersKeys,
		          string[] headerValues,
		          int queryLength,
		          string[] queryKeys,
		          string[] queryValues,
		          int requestBodyLength,
		          byte[] requestBody,
		          int synchronous,
				  int synchronousWait );

		/// <summary>
		/// Shape of the native callback: the handle passed to BFHttpDo identifies the request,
		/// followed by the status, a pointer and length for the body bytes, a pointer and length
		/// for the header JSON, a temporary file path, and an error that is null on success.
		/// </summary>
		private delegate void OnResponseDelegate( System.IntPtr handle,
		                                          int statusCode,
		                                          int responseDataLength,
		                                          System.IntPtr responseData,
		                                          int headersLength,
		                                          IntPtr headers,
		                                          string temporaryFilePath,
		                                          PlatformErrorInternal error );


		// Native code calls back after BFHttpDo returns, so the delegate must outlive the call.
		private static readonly OnResponseDelegate onResponse = OnResponseCallback;

		/// <summary>
		/// MonoPInvokeCallback marks this static method so it can be invoked from native code under
		/// AOT compilation, where callbacks must be static methods.
		/// </summary>
		[MonoPInvokeCallback( typeof( OnResponseDelegate ) )]
		private static void OnResponseCallback( System.IntPtr handle,
												  int statusCode,
		                                          int responseDataLength,
		                                          System.IntPtr responseData,
		                                          int headersLength,
		                                          IntPtr headers,
		                                          string temporaryFilePath,
		                                          PlatformErrorInternal error ) {

			// Turns the raw pointer back into the handle created by the calling method; if that
			// yields null, the result is dropped and nothing is fulfilled.
			ServiceResponseHandle<HttpResponseCode, HttpResponse> serviceResponseHandle = ServiceResponseHandle<HttpResponseCode, HttpResponse>.ServiceResponseHandleFromIntPtr( handle );
			if ( serviceResponseHandle != null ) {
				HttpResponse response = null;
				// A non-null error means no response object is built, so Fulfill receives the
				// error together with a null response.
				if ( error == null ) {
					response = new HttpResponse();
					response.StatusCode = statusCode;
					// The body lives in native memory, so it is copied into a managed array of
					// exactly responseDataLength bytes; for an empty body, Data is left unset.
					if ( responseDataLength > 0 ) {
						byte[] outputBuffer = new byte[ responseDataLength ];
						System.Runtime.InteropServices.Marshal.Copy( responseData,
																	 outputBuffer,
																	 0,
																	 responseDataLength );
						response.Data = outputBuffer;
					}
					if ( headersLength > 0 ) {
						// Headers arrive as a JSON object whose values are lists, e.g.
						// {"Set-Cookie":["a=1","b=2"]}, because one header name may repeat.
						string jsonString = MarshalExtensions.IntPtrByteArrayToString( headers, headersLength );
						try {
							response.Headers = JsonConvert.DeserializeObject<Dictionary<string, List<string>>>( jsonString );
						}
						catch ( System.Exception e ) {
							UnityEngine.Debug.LogErrorFormat( "Exception deserializing headers for HTTP request: {0}", e.ToString() );
							response.Headers = new Dictionary<string, List<string>>();
						}
					} else {
						// With no header bytes, Headers is an empty dictionary rather than left
						// unset.
						response.Headers = new Dictionary<string, List<string>>();
					}
					// Copied for every successful response; only Download sets the flag asking
					// native code to write the body to a temporary file.
					response.TemporaryFilePath = temporaryFilePath;
				}

				// MakeFromInternal converts the internal error, or its absence, into the public
				// error type before both results are handed to the handle together.
				serviceResponseHandle.Fulfill( PlatformError<HttpResponseCode>.MakeFromInternal( error ), response );
			}
		}

		/// <summary>
		/// Starts an asynchronous POST with no query parameters. A null requestBody is sent with
		/// length 0, and the content type is passed as given.
		/// </summary>
		public ServiceResponse<HttpResponseCode, HttpResponse> PostWithBody( string url,
		                                                                     string contentType,
		                                                                     byte[] requestBody,
		                                                                     Dictionary<string, string> headers ) {
			// A new handle for each request; its pointer is what lets the shared static callback
			// find this request's response.
			ServiceResponseHandle<HttpResponseCode, HttpResponse> handle = new ServiceResponseHandle<HttpResponseCode, HttpResponse>();

			// A null or empty header dictionary sends a count of 0 and null arrays. Keys and
			// Values of one Dictionary enumerate in matching order, so index i of both arrays
			// forms one header.
			BFHttpDo( onResponse,
					  handle.GCHandleAsIntPtr,
					  url,
					  "POST",
					  contentType,
					  false.ToInt32(),
					  headers == null ? 0 : headers.Count,
			          ( headers != null && headers.Count > 0 ) ? headers.Keys.ToArray() : null,
			          ( headers != null && headers.Count > 0 ) ? headers.Values.ToArray() : null,
			          0,
					  null,
					  null,
					  requestBody == null ? 0 : requestBody.Length,
					  requestBody,
		              false.ToInt32(),
					  0 );

			// Returned before the request completes; callers observe the outcome through this
			// ServiceResponse.
			return handle.ServiceResponse;
		}

		/// <summary>
		/// Blocking POST: on success it fills outResponse and returns null; on failure it returns
		/// the error and leaves outResponse null.
		/// </summary>
		public PlatformError<HttpResponseCode>
		SynchronousPostWithBody( out HttpResponse outResponse,
		                         string url,
		                         string contentType,
		                         byte[] requestBody,
		                         Dictionary<string, string> headers,
		                         float maxWaitSeconds = float.MaxValue ) {
			// Cleared first so outResponse is null on every error path.
			outResponse = null;
			ServiceResponseHandle<HttpResponseCode, HttpResponse> handle = new ServiceResponseHandle<HttpResponseCode, HttpResponse>();

			// Same arguments as PostWithBody except the synchronous flag and the wait. The wait is
			// whole milliseconds rounded down: 2.5 seconds becomes 2500, and 0.0019 becomes 1. The
			// default float.MaxValue is sent as 0, the same value the asynchronous calls pass.
			BFHttpDo( onResponse,
					  handle.GCHandleAsIntPtr,
					  url,
					  "POST",
					  contentType,
					  false.ToInt32(),
					  headers == null ? 0 : headers.Count,
			          ( headers != null && headers.Count > 0 ) ? headers.Keys.ToArray() : null,
			          ( headers != null && headers.Count > 0 ) ? headers.Values.ToArray() : null,
					  0,
					  null,
					  null,
					  requestBody == null ? 0 : requestBody.Length,
					  requestBody,
		              true.ToInt32(),
					  maxWaitSeconds == float.MaxValue ? 0 : (int)Math.Floor( maxWaitSeconds * 1000.0 ) );

			// Read immediately after the native call. This is where the synchronous flag matters,
			// since the callback must already have fulfilled the handle.
			if ( handle.ServiceResponse.Error != null ) {
				return handle.ServiceResponse.Error;
			}

			outResponse = handle.ServiceResponse.Value;
			return null;
		}

		/// <summary>
		/// Asynchronous GET with no body and an empty content type. Query parameters are sent as
		/// separate key and value arrays, built the same way as headers.
		/// </summary>
		public ServiceResponse<HttpResponseCode, HttpResponse>
		Get( string url,
		     Dictionary<string, string> headers,
		     Dictionary<string, string> queryParams ) {

			ServiceResponseHandle<HttpResponseCode, HttpResponse> handle = new ServiceResponseHandle<HttpResponseCode, HttpResponse>();

			BFHttpDo( onResponse,
					  handle.GCHandleAsIntPtr,
					  url,
					  "GET",
					  string.Empty,
					  false.ToInt32(),
					  headers == null ? 0 : headers.Count,
			          ( headers != null && headers.Count > 0 ) ? headers.Keys.ToArray() : null,
			          ( headers != null && headers.Count > 0 ) ? headers.Values.ToArray() : null,
					  queryParams == null ? 0 : queryParams.Count,
			          ( queryParams != null && queryParams.Count > 0 ) ? queryParams.Keys.ToArray() : null,
			          ( queryParams != null && queryParams.Count > 0 ) ? queryParams.Values.ToArray() : null,
					  0,
					  null,
		              false.ToInt32(),
					  0 );

			return handle.ServiceResponse;
		}

		/// <summary>
		/// Like Get, but sets downloadToTempFile so native code can write the body to a file; the
		/// path comes back as HttpResponse.TemporaryFilePath.
		/// </summary>
		public ServiceResponse<HttpResponseCode, HttpResponse>
		Download( string url,
				  Dictionary<string, string> headers,
				  Dictionary<string, string> queryParams ) {

			ServiceResponseHandle<HttpResponseCode, HttpResponse> handle = new ServiceResponseHandle<HttpResponseCode, HttpResponse>();

			BFHttpDo( onResponse,
					  handle.GCHandleAsIntPtr,
					  url,
					  "GET",
			          string.Empty,
			          true.ToInt32(),
					  headers == null ? 0 : headers.Count,
			          ( headers != null && headers.Count > 0 ) ? headers.Keys.ToArray() : null,
			          ( headers != null && headers.Count > 0 ) ? headers.Values.ToArray() : null,
					  queryParams == null ? 0 : queryParams.Count,
			          ( queryParams != null && queryParams.Count > 0 ) ? queryParams.Keys.ToArray() : null,
			          ( queryParams != null && queryParams.Count > 0 ) ? queryParams.Values.ToArray() : null,
					  0,
					  null,
		              false.ToInt32(),
					  0 );

			return handle.ServiceResponse;
		}

		/// <summary>
		/// Blocking GET with the same outResponse and return rules as SynchronousPostWithBody.
		/// </summary>
		public PlatformError<HttpResponseCode>
		SynchronousGet( out HttpResponse outResponse,
		                string url,
		                Dictionary<string, string> headers,
		                Dictionary<string, string> queryParams,
		                float maxWaitSeconds = float.MaxValue ) {
			outResponse = null;
			ServiceResponseHandle<HttpResponseCode, HttpResponse> handle = new ServiceResponseHandle<HttpResponseCode, HttpResponse>();

			// The wait limit is converted exactly as in SynchronousPostWithBody, and
			// downloadToTempFile stays 0.
			BFHttpDo( onResponse,
					  handle.GCHandleAsIntPtr,
					  url,
					  "GET",
					  string.Empty,
					  false.ToInt32(),
					  headers == null ? 0 : headers.Count,
			          ( headers != null && headers.Count > 0 ) ? headers.Keys.ToArray() : null,
			          ( headers != null && headers.Count > 0 ) ? headers.Values.ToArray() : null,
					  queryParams == null ? 0 : queryParams.Count,
			          ( queryParams != null && queryParams.Count > 0 ) ? queryParams.Keys.ToArray() : null,
			          ( queryParams != null && queryParams.Count > 0 ) ? queryParams.Values.ToArray() : null,
					  0,
					  null,
		              true.ToInt32(),
					  maxWaitSeconds == float.MaxValue ? 0 : (int)Math.Floor( maxWaitSeconds * 1000.0 ) );

			if ( handle.ServiceResponse.Error != null ) {
				return handle.ServiceResponse.Error;
			}

			outResponse = handle.ServiceResponse.Value;
			return null;
		}
	}
}
