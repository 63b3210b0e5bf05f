/*
 * Runs one POST to the server through BestHTTP and exposes the outcome as an IServerResponse
 * routine. Send builds the headers and body and starts the request. All results arrive in the
 * onRequestFinished callback, which sets Status, Error, Data and Extra and marks the routine
 * Completed. Kill aborts a request that has not finished, and the callback then ignores it. Step
 * does nothing, so progress depends on whatever pumps BestHTTP, such as the connection's update
 * methods.
 */
using System;
using System.Collections.Generic;

using Dalrovik.Platform.Coroutines;
using Dalrovik.Beast.Core;
using Dalrovik.Beast.Internal;

namespace Dalrovik.Beast
{
    using BestHTTP;

    /// <summary>
    /// Holds the HTTP details of a finished request, exposed through Extra. After a connection
    /// failure only requestState is set, so StatusCode reads 0 and Headers and ServerMessage read
    /// null.
    /// </summary>
    struct BestHttpServerRequestExtra : IServerResponseExtraHttp
    {
        public int statusCode;
        public string serverMessage;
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
            get { return this.serverMessage; }
        }
        #endregion
    }

    class BestHttpServerRequest : BasicRoutine, IServerResponse
    {
        public BestHttpServerRequest(IServerRequest serverRequest, Uri endpoint, IEnvironment environment, IDeviceInfoProvider deviceInfo, string clientVersion)
        {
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

        /// <summary>
        /// Once the routine is done this returns at once. Otherwise it aborts any BestHTTP request
        /// still in flight and marks the routine Killed, so Done is true and a later callback for
        /// it is ignored.
        /// </summary>
        public override void Kill()
        {
            if (Done) {
                return;
            }

            if (request != null) {
                request.Abort();
                request = null;
            }

            this.request = null;
            this.serverRequest = null;

            this.state = RoutineState.Killed;
        }

        /// <summary>
        /// This is empty because all progress comes from the BestHTTP callback. The routine's state
        /// changes only in onRequestFinished or Kill.
        /// </summary>
        public override void Step()
        {
        }

        /// <summary>
        /// Send can run only once per object, because the request field set below makes a second
        /// call throw. The headers carry the session, API version and client identity. The device
        /// name is added only when debug headers are enabled.
        /// </summary>
        internal void Send()
        {
			if (request != null) {
                throw new System.InvalidOperationException("already have outstanding request");
            }

            request = new BestHTTP.HTTPRequest(endpoint, BestHTTP.HTTPMethods.Post, onRequestFinished);
            request.DisableCache = true;
            request.IsKeepAlive = true;

            request.AddHeader("AnonSessionId", environment.SessionID);
            request.AddHeader("ApiVersion", string.Format("{0}", coreConstants.API_VERSION));
            request.AddHeader("ClientVersion", clientVersion);
            request.AddHeader("ClientBuild", environment.ClientBuildVersion);

            if (environment.SendDebugHeaders)
            {
                request.AddHeader("DeviceName", deviceInfo.DeviceName);
            }

            // Each payload format maps to a Content-Type and optional Iproto/Oproto headers. A
            // format not listed here throws before anything is sent.
            switch (serverRequest.PayloadFormat) 
            {
                case PayloadFormat.BINARY: 
                    request.AddHeader("Content-Type", "application/octet-stream");
                    break;
                case PayloadFormat.BINARY_UNTRUSTED:
                    request.AddHeader("Content-Type", "application/octet-stream");
                    request.AddHeader("Iproto", "binary-untrusted");
                    break;
                case PayloadFormat.JSON: 
                    request.AddHeader("Content-Type", "application/json");
                    request.AddHeader("Iproto", "json");
                    request.AddHeader("Oproto", "json");
                    break;
                default:
                    throw new InvalidOperationException(string.Format("unsupported protocol {0}", serverRequest.PayloadFormat.ToString()));
            }
            
            // The body is not the raw payload but what the XOR helper returns for the session ID
            // and that payload.
            request.RawData = Obfuscation.XOR(environment.SessionID, serverRequest.Data);

            request.Send();

            // drop the reference since we don't use it again
            serverRequest = null;
        }

        /// <summary>
        /// The callback sets Completed before building Extra, so requestState always reads as
        /// Completed in both branches.
        /// </summary>
        private void onRequestFinished(HTTPRequest request, HTTPResponse response)
        {
            if (Done)
            {
                return;
            }

            state = RoutineState.Completed;

            // Check for a NULL response which signifies failure to connect.
            if (response == null) 
            {
            	// A null response means no HTTP exchange took place. The status becomes
            	// NoConnection, and the error is BestHTTP's recorded exception, or an
            	// UnrecoverableError when none was recorded.
            	this.Extra = new BestHttpServerRequestExtra() { requestState = State.ToString() };

                if (request.Exception != null)
                {
                    environment.Logger.Warning("Beast.BestHTTPServerRequest - error connecting: {0}",
                               request.Exception.Message);
                }
                else
                {
                    environment.Logger.Warning("Beast.BestHTTPServerRequest - unknown error connecting");
                }

                this.responseCode = ServerResponseStatus.NoConnection;
                
                if (request.Exception != null) 
                {
                    this.error = request.Exception;
                }
                else 
                {
                    this.error = new UnrecoverableError(ErrorCode.Unknown, "unknown error connecting to the server");
                }
                
                request = null;
                return;
            }
            
            // Fill in the various standard fields, saving the content on it.
            this.responseData = response.Data;
            this.Extra = new BestHttpServerRequestExtra() { 
            	statusCode = response.StatusCode,
                serverMessage = response.Message,
                headers = response.Headers,
            	requestState = State.ToString()
            };
            
            // The following calculates how we want to cook up the fields of a response.
            switch (response.StatusCode) {
                // Only 200, 400 and 503 map to their own statuses and leave Error null. Any other
                // code, such as 404 or 500, is reported as NoConnection with an exception naming
                // that code. Data and Extra are filled in for every code.
                case 200:
                    this.responseCode = ServerResponseStatus.Success;
                    break;
                case 400: 
                    this.responseCode = ServerResponseStatus.BadRequest;
                    break;
                case 503:
                    this.responseCode = ServerResponseStatus.Unavailable;
                    break;
                default:
                    this.responseCode = ServerResponseStatus.NoConnection;
                    this.error = new Exception(string.Format( "received response code {0}, treating as no connection", response.StatusCode));
                    break;
            }
            
            request = null;
        }

        IServerRequest    serverRequest;
        Uri               endpoint;
        HTTPRequest       request;
        IEnvironment      environment;

        byte[]            responseData;
        ServerResponseStatus    responseCode;
        Exception         error;

        IDeviceInfoProvider deviceInfo;
        string clientVersion;
    };
}
