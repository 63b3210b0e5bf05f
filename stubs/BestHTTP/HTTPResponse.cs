// Stand-in for the BestHTTP HTTP client library (an asset-store product with no package), written for this project:
// only the members the project calls.

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;

namespace BestHTTP
{
    /// <summary>
    /// The server's answer to an HTTPRequest: status, reason phrase, headers (names matched
    /// without regard to case) and the whole body.
    /// </summary>
    public class HTTPResponse
    {
        internal HTTPResponse(HttpResponseMessage reply, byte[] data)
        {
            StatusCode = (int)reply.StatusCode;
            Message = reply.ReasonPhrase;
            Data = data;
            Headers = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
            foreach (var header in reply.Headers.Concat(reply.Content.Headers))
            {
                List<string> values;
                if (!Headers.TryGetValue(header.Key, out values))
                {
                    values = new List<string>();
                    Headers.Add(header.Key, values);
                }
                values.AddRange(header.Value);
            }
        }

        public int StatusCode { get; private set; }
        public string Message { get; private set; }
        public Dictionary<string, List<string>> Headers { get; private set; }
        public byte[] Data { get; private set; }
    }
}
