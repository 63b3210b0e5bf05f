/*
 * Turns an exception chain into serialized traces: the outermost exception becomes top_trace, the
 * innermost becomes base_trace and any in between go to inner_traces. The text constructor builds
 * only a top trace from a condition and a stack trace string. The getters read the top trace's
 * exception data and frames, and return null when it is missing.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Dalrovik.Platform.ErrorReporting.Internal
{
    internal class ExceptionError
    {
        public ExceptionError(Exception e)
        {
            this.TopTrace = new StackTrace(e);
            
            var inner = e.InnerException;
            // InnerTraces is created only when the chain holds at least three exceptions, since
            // only then does one sit between top and base; with exactly two it stays null and is
            // omitted from the JSON.
            if (inner != null && inner.InnerException != null)
            {
                this.InnerTraces = new List<StackTrace>();
            }

            // Example: e → A → B; A has an inner exception, so it goes into InnerTraces, and B has
            // none, so it becomes BaseTrace.
            while (inner != null)
            {
                if (inner.InnerException == null)
                {
                    this.BaseTrace = new StackTrace(inner);
                }
                else
                {
                    this.InnerTraces.Add(new StackTrace(inner));
                }

                inner = inner.InnerException;
            }
        }

        public ExceptionError(string condition, string stackTrace)
        {
            this.TopTrace = new StackTrace(condition, stackTrace);
        }

        [JsonProperty ("top_trace")]
        public StackTrace TopTrace { get; private set; }

        [JsonProperty ("base_trace", NullValueHandling=NullValueHandling.Ignore)]
        public StackTrace BaseTrace { get; private set; }

        [JsonProperty ("inner_traces", NullValueHandling=NullValueHandling.Ignore)]
        public List<StackTrace> InnerTraces { get; private set; }

        /// <summary>
        /// Returns topmost exception type or null
        /// </summary>
        public string GetTopExceptionType()
        {
            string retVal = null;
            if ( TopTrace != null )
            {
                retVal = TopTrace.ExceptionData.Type;
            }
            return retVal;
        }

        /// <summary>
        /// Returns topmost exception message or null
        /// </summary>
        public string GetTopExceptionMessage()
        {
            string retVal = null;
            if ( TopTrace != null )
            {
                retVal = TopTrace.ExceptionData.Message;
            }
            return retVal;
        }

        /// <summary>
        /// Returns topmost exception stack frame descriptions or null
        /// </summary>
        public List<String> GetTopExceptionStrackFrameDescriptions()
        {
            List<String> retVal = null;
            if ( TopTrace != null )
            {
                retVal = TopTrace.GetTopExceptionStrackFrameDescriptions();
            }
            return retVal;
        }
    }
}
