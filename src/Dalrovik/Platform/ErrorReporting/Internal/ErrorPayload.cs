/*
 * Holds everything sent in one error report and serializes it to JSON through Newtonsoft
 * attributes. Construction draws from a TokenBucket shared by all instances and gathers
 * ClientInfo. The exception is set through SetException and optional context traces through
 * SetContextTrace(s). Send stamps the time and passes the payload to the registered
 * IErrorReportingService, which fills app_id, uuid and product before calling ToJson.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Dalrovik.Platform.Core;
using Dalrovik.Platform.Extensions;
using Dalrovik.Platform.Utility;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Dalrovik.Platform.ErrorReporting.Internal
{
    internal class ErrorPayload : IErrorReport
    {
        /// <summary>
        /// Static, so every payload in the process draws from the same bucket; the constructor
        /// takes one token per payload.
        /// </summary>
        static private TokenBucket m_reportRateLimit = new TokenBucket (20.0 / 120.0, 3.0, 3.0);

        [JsonIgnore]
        public Exception Exception { get; set; }

        [JsonProperty ("app_id")]
        public string ApplicationId { get; set; }

        [JsonProperty ("uuid")]
        public string Uuid { get; set; }

        [JsonProperty ("error_level")]
        [JsonConverter (typeof(StringEnumConverter))]
        public ErrorLevel ErrorLevel { get; set; }

        [JsonProperty("product", NullValueHandling = NullValueHandling.Ignore)]
        public IDictionary ProductData { get; set; }

        /// <summary>
        /// JsonIgnore because the value lives in ClientInfo and is serialized there.
        /// </summary>
        [JsonIgnore]
        public List<string> ActiveSocialServices
        {
            get 
            {
                return ClientInfo.ActiveSocialServices;
            }
            set
            {
                ClientInfo.ActiveSocialServices = value;
            }
        }

        /* the version of the json API this payload follows. This will let readers
         * properly understand payloads even if the protocol evolves. */
        [JsonProperty ("api")]
        public int ApiVersion {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Stays 0 until Send runs; the reporting service reads it to build the native timestamp
        /// argument.
        /// </summary>
        [JsonProperty ("timestamp")]
        public long UtcTimeStampUnixSeconds { get; private set; }

        [JsonProperty ("language")]
        public string Language {
            get {
                return "c#";
            }
        }

        [JsonProperty ("client_info")]
        public ClientInfo ClientInfo { get; private set; }

        [JsonProperty ("exception_payload", NullValueHandling=NullValueHandling.Ignore)]
        public ExceptionError ExceptionError { get; private set; }

        [JsonProperty ("context_traces", NullValueHandling=NullValueHandling.Ignore)]
        public List<StackTrace> ContextTraces { get; private set; }

        public ErrorPayload ()
        {
            // When no token is left, the constructor throws RateLimitException before any
            // ClientInfo is gathered, so whoever creates a report must be ready for it.
            if (m_reportRateLimit.ConsumeTokens(1)== false) 
            {
                throw new RateLimitException ("The rate limit for error reports has been reached.");
            } 
            else
            {
                this.ClientInfo = new ClientInfo();
            }
        }

        public string GetTopExceptionType()
        {
            string retVal = null;
            if ( ExceptionError != null )
            {
                retVal = ExceptionError.GetTopExceptionType();
            }
            return retVal;
        }

        public string GetTopExceptionMessage()
        {
            string retVal = null;
            if ( ExceptionError != null )
            {
                retVal = ExceptionError.GetTopExceptionMessage();
            }
            return retVal;
        }

        public List<String> GetTopExceptionStrackFrameDescriptions()
        {
            List<String> retVal = null;
            if ( ExceptionError != null )
            {
                retVal = ExceptionError.GetTopExceptionStrackFrameDescriptions();
            }
            return retVal;
        }

        public void SetContextTrace(System.Diagnostics.StackTrace stackTrace)
        {
            // Replaces any earlier context traces, so calling it twice keeps only the second
            // trace; traces built this way carry no exception_data.
            ContextTraces = new List<StackTrace>();
            ContextTraces.Add(new StackTrace(stackTrace));
        }

        public void SetContextTraces(List<System.Diagnostics.StackTrace> stackTraces)
        {
            ContextTraces = new List<StackTrace>();
            foreach (System.Diagnostics.StackTrace stackTrace in stackTraces)
            {
                ContextTraces.Add(new StackTrace(stackTrace));
            }
        }

        public void SetException(Exception exception)
        {
            Exception = exception;
            ExceptionError = new ExceptionError (exception);
        }

        public void SetException(string condition, string stackTrace)
        {
            // Only text is known here, so Exception is cleared and data providers receive a null
            // exception from GetProductData.
            Exception = null;
            ExceptionError = new ExceptionError( condition, stackTrace);
        }

        public void Send()
        {
            var errorReportingService = ServiceRegistry.GetService<IErrorReportingService> ();
            // With no IErrorReportingService registered, Send does nothing and the payload is
            // dropped.
            if (errorReportingService != null) {
                UtcTimeStampUnixSeconds = Convert.ToInt64 ((DateTime.UtcNow).ToUnixTime ());

                errorReportingService.ReportError (this);
            }
        }

        public string ToJson()
        {
            // ProductData, ExceptionError and ContextTraces are omitted when null; ApiVersion and
            // Language are computed and always written.
            return JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.None);
        }
    }
}
