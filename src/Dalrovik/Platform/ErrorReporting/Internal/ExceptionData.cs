/*
 * Captures an exception's type name, message and Data dictionary, either from an Exception or by
 * splitting a logged condition string at its colons.
 */
using System;
using System.Collections;
using System.Text;
using Newtonsoft.Json;

namespace Dalrovik.Platform.ErrorReporting.Internal
{
    internal class ExceptionData
    {
        public ExceptionData(Exception exception)
        {
            this.Type = exception.GetType().ToString();
            this.Message = exception.Message;
            this.Data = exception.Data;
        }

        public ExceptionData(string condition)
        {
            if (condition == null)
            {
                return;
            }

            var c = condition.Split(':');
            if (c == null)
            {
                return;
            }

            // Example: "NullReferenceException: Object reference" splits into two parts, giving
            // Type "NullReferenceException" and Message "Object reference"; with no colon only
            // Type is set and Message stays null.
            if (c.Length >= 1)
            {
                this.Type = c[0].Trim();
            }

            if (c.Length == 2)
            {
                this.Message = c[1].Trim();
            }
            else if (c.Length > 2)
            {
                // With more than one colon, the pieces after the first are joined untrimmed, each
                // followed by a space: "A: b: c" gives Message " b  c ".
                StringBuilder messageBuilder = new StringBuilder();
                for (int i = 1; i < c.Length; i++)
                {
                    messageBuilder.Append(c[i]);
                    messageBuilder.Append(" ");
                }
                this.Message = messageBuilder.ToString();
            }
        }

        [JsonProperty ("type")]
        public string Type { get; private set; }

        [JsonProperty ("message")]
        public string Message { get; private set; }

        [JsonProperty ("data")]
        public IDictionary Data { get; private set; }
    }
}
