// Stand-in for the BestHTTP HTTP client library (an asset-store product with no package), written for this project:
// only the members the project calls. Real HTTP through System.Net.Http.HttpClient.

using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace BestHTTP
{
    /// <summary>
    /// One HTTP request. Send starts it in the background; the callback runs later, on the thread
    /// that calls HTTPManager.OnUpdate. A request that got no response (no connection, aborted)
    /// finishes with a null response and Exception set.
    /// </summary>
    public class HTTPRequest
    {
        public HTTPRequest(Uri uri, HTTPMethods methodType)
            : this(uri, methodType, null)
        {
        }

        public HTTPRequest(Uri uri, HTTPMethods methodType, OnRequestFinishedDelegate callback)
        {
            Uri = uri;
            MethodType = methodType;
            Callback = callback;
            IsKeepAlive = true;
        }

        public Uri Uri { get; private set; }
        public HTTPMethods MethodType { get; private set; }
        public OnRequestFinishedDelegate Callback { get; set; }

        /// <summary>This stand-in keeps no cache, so the flag changes nothing.</summary>
        public bool DisableCache { get; set; }
        public bool IsKeepAlive { get; set; }
        public byte[] RawData { get; set; }

        public HTTPResponse Response { get; private set; }
        public Exception Exception { get; private set; }

        public void AddHeader(string name, string value)
        {
            headers.Add(new KeyValuePair<string, string>(name, value));
        }

        public HTTPRequest Send()
        {
            HTTPManager.SendRequest(this);
            return this;
        }

        /// <summary>Cancels the request; the callback still runs, with a null response.</summary>
        public void Abort()
        {
            cancel.Cancel();
        }

        internal async Task Run(HttpClient client)
        {
            try
            {
                using (var message = BuildMessage())
                using (var reply = await client.SendAsync(message, cancel.Token).ConfigureAwait(false))
                {
                    byte[] data = await reply.Content.ReadAsByteArrayAsync(cancel.Token).ConfigureAwait(false);
                    Response = new HTTPResponse(reply, data);
                }
            }
            catch (Exception ex)
            {
                Exception = ex;
            }

            if (cancel.IsCancellationRequested)
            {
                Response = null;
                if (!(Exception is OperationCanceledException))
                {
                    Exception = new OperationCanceledException("request aborted");
                }
            }

            HTTPManager.Finished(this);
        }

        HttpRequestMessage BuildMessage()
        {
            var message = new HttpRequestMessage(new HttpMethod(MethodType.ToString().ToUpperInvariant()), Uri);
            message.Headers.ConnectionClose = !IsKeepAlive;
            if (RawData != null)
            {
                message.Content = new ByteArrayContent(RawData);
            }

            foreach (var header in headers)
            {
                // Content headers (Content-Type and the like) are refused on the request; they go on the content.
                if (!message.Headers.TryAddWithoutValidation(header.Key, header.Value))
                {
                    if (message.Content == null)
                    {
                        message.Content = new ByteArrayContent(new byte[0]);
                    }
                    message.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }
            }
            return message;
        }

        readonly List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>();
        readonly CancellationTokenSource cancel = new CancellationTokenSource();
    }
}
