using System;
using System.Collections.Generic;
using System.Diagnostics;
using Dalrovik.Platform.ErrorReporting.Internal;

namespace Dalrovik.Platform.ErrorReporting
{
    /// <summary>
    /// Public wrapper around ErrorPayload. Each constructor builds a payload, which consumes a
    /// rate-limit token and throws RateLimitException once the limit is reached. The limit applies
    /// when the report is constructed, not when Send is called.
    /// </summary>
    public class ExceptionReport
    {
        public ExceptionReport(Exception exception, ErrorLevel errorLevel)
        {
            ErrorPayload = new ErrorPayload ();
            ErrorPayload.SetException(exception);
            ErrorPayload.ErrorLevel = errorLevel;
        }

        /// <summary>
        /// Used for engine log messages, where only the text of the condition and the trace is
        /// available. The payload's Exception stays null, so data providers receive a null
        /// exception.
        /// </summary>
        public ExceptionReport(string condition, string stackTrace, ErrorLevel errorLevel)
        {
            ErrorPayload = new ErrorPayload ();
            ErrorPayload.ErrorLevel = errorLevel;
            ErrorPayload.SetException (condition, stackTrace);
        }

        // We want this to be private until the server JSON class is defined.
        ErrorPayload ErrorPayload { get; set; }

        /// <summary>
        /// Gets topmost exception type if previously set
        /// </summary>
        public string GetTopExceptionType()
        {
            return ErrorPayload.GetTopExceptionType();
        }

        /// <summary>
        /// Gets topmost exception message if previously set
        /// </summary>
        public string GetTopExceptionMessage()
        {
            return ErrorPayload.GetTopExceptionMessage();
        }

        /// <summary>
        /// Gets topmost exception stack trace or null if not set
        /// </summary>
        public List<String> GetTopExceptionStrackFrameDescriptions()
        {
            return ErrorPayload.GetTopExceptionStrackFrameDescriptions();
        }

        /// <summary>
        /// Add a stack trace to include additional trace information.
        /// </summary>
        /// 
        /// <param name="trace">Trace to include</param>
        public void SetContextTrace(System.Diagnostics.StackTrace trace)
        {
            ErrorPayload.SetContextTrace(trace);
        }

        /// <summary>
        /// Add stask traces to include additional trace information
        /// </summary>
        /// 
        /// <param name="traces">List traces to include</param>
        public void SetContextTraces(List<System.Diagnostics.StackTrace> traces)
        {
            ErrorPayload.SetContextTraces(traces);
        }

        /// <summary>
        /// Report the error.
        /// </summary>
        /// 
        /// <remarks>
        /// <para>The exception that you want to report should already be set prior to calling Send().</para>
        /// </remarks>
        public void Send()
        {
            ErrorPayload.Send ();
        }
    }
}
