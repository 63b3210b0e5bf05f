/*
 * Holds a list of StackFrame entries and, for exception-based traces, that exception's
 * ExceptionData. Frames come either from a System.Diagnostics.StackTrace read frame by frame, or
 * from a newline-separated block of stack text. GetTopExceptionStrackFrameDescriptions turns them
 * into strings through StackFrame.ToString.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Newtonsoft.Json;

namespace Dalrovik.Platform.ErrorReporting.Internal
{
    internal class StackTrace
    {
        public StackTrace(Exception exception)
        {
            this.ExceptionData = new ExceptionData(exception);

            // Passing true asks for file names and line numbers, which StackFrame records when
            // debug information exists.
            var trace = new System.Diagnostics.StackTrace(exception, true);
            SetFrames(trace);
        }

        /// <summary>
        /// Used for context traces, so ExceptionData stays null and exception_data is left out of
        /// the JSON.
        /// </summary>
        public StackTrace(System.Diagnostics.StackTrace stackTrace)
        {
            SetFrames(stackTrace);
        }

        public StackTrace(string condition, string stackTrace)
        {
            this.ExceptionData = new ExceptionData(condition);

            Frames = new List<StackFrame>();

            var frames = stackTrace.Split('\n');
            if (frames != null)
            {
                foreach (string f in frames)
                {
                    // Empty lines, such as the one after a trailing newline, are skipped rather
                    // than turned into "<unknown>" frames.
                    if (!string.IsNullOrEmpty(f))
                    {
                        Frames.Add(new ErrorReporting.Internal.StackFrame(f));
                    }
                }
            }
        }

        [JsonProperty ("frames")]
        public List<StackFrame> Frames { get; private set; }

        [JsonProperty ("exception_data", NullValueHandling=NullValueHandling.Ignore)]
        public ExceptionData ExceptionData { get; private set; }

        /// <summary>
        /// Sets the frames.
        /// </summary>
        /// 
        /// <param name='stackTrace'>
        /// Stack trace.
        /// </param>
        private void SetFrames(System.Diagnostics.StackTrace stackTrace)
        {
            // A null trace leaves Frames null, and GetTopExceptionStrackFrameDescriptions then
            // returns null instead of an empty list.
            if (stackTrace != null)
            {
                Frames = new List<StackFrame>();
                for (int i=0; i<stackTrace.FrameCount; i++)
                {
                    Frames.Add(new ErrorReporting.Internal.StackFrame(stackTrace.GetFrame(i)));
                }
            }
        }

        /// <summary>
        /// Returns the list of exception's stack frame descriptions as strings or null
        /// </summary>
        public List<String> GetTopExceptionStrackFrameDescriptions()
        {
            List<String> stackFramesDescriptions = null;

            if ( Frames != null ) 
            {
                stackFramesDescriptions = new List<String>();

                foreach (StackFrame stackFrame in Frames)
                {
                    stackFramesDescriptions.Add(stackFrame.ToString());
                }
            }

            return stackFramesDescriptions;
        }
    }
}
