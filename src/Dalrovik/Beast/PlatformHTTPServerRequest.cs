/*
 * Runs one server request through the platform IHttpService as a routine. Send builds the headers,
 * picks the content type, transforms the payload and posts it, then wraps the returned
 * ServiceResponse in an EventWaitHandleRoutine. Step polls that routine and, once it is done,
 * turns the outcome into Status, Error, Data and Extra. Three outcomes are checked in order: an
 * exception from the wait routine, a platform error code, and an HTTP response whose status code
 * is mapped. Step must not be called before Send, since it steps the routine that Send creates.
 */
using System;
using System.Collections.Generic;

using Dalrovik.Platform.Coroutines;
using Dalrovik.Platform.Http;
using Dalrovik.Platform.Core;
using Dalrovik.Beast.Core;
using Dalrovik.Beast.Internal;


namespace Dalrovik.Beast
{
    /// <summary>
    /// ServerMessage is always empty here. StatusCode and Headers are set only when an HTTP
    /// response arrived; otherwise only requestState is filled.
    /// </summary>
    struct PlatformHttpServerRequestExtra : IServerResponseExtraHttp
    {
        public int statusCode;
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> headers;
        public string requestState;

        #region IServerResponseExtraHttp implementation

        public int StatusCode
        {
            get { return this.statusCode; }
        }
        
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> Headers
        {
            get { return this.headers; }
        }
        
        public string ServerMessage
        {
            get { return string.Empty; }
        }
        #endregion
    }
    class PlatformHttpServerRequest : BasicRoutine, IServerResponse
    {
        public PlatformHttpServerRequest(IHttpService service, IServerRequest serverRequest, Uri endpoint, IEnvironment environment, IDeviceInfoProvider deviceInfo, string clientVersion)
        {
            this.service = service;
            this.serverRequest = serverRequest;
            this.endpoint = endpoint;
            this.environment = environment;
            this.deviceInfo = deviceInfo;
            this.clientVersion = clientVersion;
        }

        public byte[] Data { get { return responseData; } }
        public ServerResponseStatus Status { get { return responseCode; } }
        public System.Exception Error { get { return error; } }
        public object Extra { get; private set; }

        internal void Send()
        {
            // Setup up headers.
            var headers = new Dictionary<string, string>();  
            headers ["AnonSessionId"] = environment.SessionID;
            headers ["ApiVersion"] = string.Format("{0}", coreConstants.API_VERSION);
            headers ["ClientVersion"] = clientVersion;
            headers ["ClientBuild"] = environment.ClientBuildVersion;
            
            if (environment.SendDebugHeaders) {
                headers ["DeviceName"] = deviceInfo.DeviceName;
            }

            // Both binary formats keep the default octet-stream type and only JSON changes it. An
            // unknown format throws before anything is posted.
            string contentType = "application/octet-stream";
            switch (serverRequest.PayloadFormat) {
            case PayloadFormat.BINARY:
                break;

            case PayloadFormat.BINARY_UNTRUSTED:
                headers ["Iproto"] = "binary-untrusted";
                break;

            case PayloadFormat.JSON:
                contentType = "application/json";
                headers ["Iproto"] = "json";
                headers ["Oproto"] = "json";
                break;
                 
            default:                
                throw new InvalidOperationException(string.Format("unsupported protocol {0}", serverRequest.PayloadFormat.ToString()));
            }

            byte[] obfuscatedData = Obfuscation.XOR(environment.SessionID, serverRequest.Data);

            // This writes the transformed bytes back into the caller's request object, so after
            // Send its Data no longer holds the original payload.
            serverRequest.Data = obfuscatedData;
            platformResponse = service.PostWithBody(endpoint.ToString(), contentType, obfuscatedData, headers);
            platformResponseRoutine = new EventWaitHandleRoutine(platformResponse);
        }

        /// <summary>
        /// Once the routine is done this has no effect. Otherwise it kills the wait routine, if one
        /// was created, and marks this routine Killed.
        /// </summary>
        public override void Kill()
        {
            if (Done) {
                return;
            }

            if (platformResponseRoutine != null) {
                platformResponseRoutine.Kill();
            }

            this.state = RoutineState.Killed;
        }

        /// <summary>
        /// Each call advances the wait routine and returns early until that routine reports done.
        /// Only then are the result fields filled.
        /// </summary>
        public override void Step()
        {
            platformResponseRoutine.Step();

            // Still working, return early.
            if (platformResponseRoutine.Done == false) {
                return;
            }

            // State is copied from the wait routine, so requestState in Extra shows the state that
            // routine ended in.
            this.state = platformResponseRoutine.State;
            
            // Handle exceptions.
            if (platformResponseRoutine.Exception != null)
            {
                this.Extra = new PlatformHttpServerRequestExtra() { 
                    requestState = State.ToString()
                };

                environment.Logger.Warning("Beast.PlatformHTTPServerRequest - internal error: {0}",
                                           platformResponseRoutine.Exception.Message);
                // An exception from the wait routine becomes InternalError, with that exception
                // stored as Error and no Data.
                this.responseCode = ServerResponseStatus.InternalError;
                this.error = platformResponseRoutine.Exception;
                
                return;
            }
            
            // Handle errors
            if (platformResponse.Error != null)
            {
                // Save extra data
                this.Extra = new PlatformHttpServerRequestExtra() { 
                    requestState = State.ToString()
                };

                // Status starts as Unknown, and only the listed platform codes change it. For
                // example, TimedOut gives NoConnection with ErrorCode.NoConnection, PlatformError
                // gives InternalError, and any other code keeps Unknown with ErrorCode.Unknown.
                // Error is always an UnrecoverableError carrying the platform error's text.
                this.responseCode = ServerResponseStatus.Unknown;
                var err = ErrorCode.Unknown;
                switch (platformResponse.Error.Code) 
                {
                case HttpResponseCode.NullHttpRequest:
                case HttpResponseCode.ServiceNotIntialized:
                case HttpResponseCode.InternalError:
                case HttpResponseCode.PlatformError:
                    err = ErrorCode.InternalError;
                    this.responseCode = ServerResponseStatus.InternalError;
                    break;
                case HttpResponseCode.TimedOut:
                case HttpResponseCode.CannotConnectToHost:
                case HttpResponseCode.NoConnection:
                    err = ErrorCode.NoConnection;
                    this.responseCode = ServerResponseStatus.NoConnection;
                    break;
                }
                
                environment.Logger.Warning("Beast.PlatformHTTPServerRequest - platform error while connecting: {0}",
                                                             platformResponse.Error.ToString());
                this.error = new UnrecoverableError(err, platformResponse.Error.ToString());

                return;
            }
            
            // Fill in the various standard fields, saving the content on it.
            HttpResponse result = platformResponse.Value;
            
            this.responseData = result.Data;
            this.Extra = new PlatformHttpServerRequestExtra() { 
                statusCode = result.StatusCode,
                headers = result.Headers,
                requestState = State.ToString()
            };
            
            // The following calculates how we want to cook up the fields of a response.
            switch (result.StatusCode) {
                // This uses the same mapping as the BestHTTP request: 200, 400 and 503 get their
                // own status. Anything else becomes NoConnection with an exception naming the
                // code.
                case 200: this.responseCode = ServerResponseStatus.Success;
                    break;
                case 400: 
                    this.responseCode = ServerResponseStatus.BadRequest;
                    break;
                case 503:
                    this.responseCode = ServerResponseStatus.Unavailable;
                    break;
                default: 
                    this.responseCode = ServerResponseStatus.NoConnection;
                    this.error = new Exception(string.Format("received response code {0}, treating as no connection", result.StatusCode));
                    break;
            }
        }

        private IHttpService service;
	    private IServerRequest serverRequest;
        private Uri endpoint;
        private IEnvironment environment;
        
        private byte[] responseData;
        private ServerResponseStatus responseCode;
        private System.Exception error;

        private IDeviceInfoProvider deviceInfo;
        private string clientVersion;

        /// <summary>
        /// Holds the pending result of the post. Step reads its Error and Value only after the wait
        /// routine reports done.
        /// </summary>
        private ServiceResponse<HttpResponseCode, HttpResponse> platformResponse;
        private EventWaitHandleRoutine platformResponseRoutine;
    };
}
