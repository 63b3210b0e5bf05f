// Stand-in for the BestHTTP HTTP client library (an asset-store product with no package), written for this project:
// only the members the project calls.

using System.Collections.Concurrent;
using System.Net.Http;
using System.Threading.Tasks;

namespace BestHTTP
{
    /// <summary>
    /// Runs requests on one shared HttpClient and hands finished ones back on the thread that
    /// calls OnUpdate (the caller's frame loop).
    /// </summary>
    public static class HTTPManager
    {
        public static void Setup()
        {
            lock (sync)
            {
                if (client == null)
                {
                    client = new HttpClient();
                }
            }
        }

        /// <summary>Calls the callbacks of the requests that finished since the last call.</summary>
        public static void OnUpdate()
        {
            HTTPRequest request;
            while (finished.TryDequeue(out request))
            {
                if (request.Callback != null)
                {
                    request.Callback(request, request.Response);
                }
            }
        }

        internal static void SendRequest(HTTPRequest request)
        {
            Setup();
            HttpClient c = client;
            Task.Run(() => request.Run(c));
        }

        internal static void Finished(HTTPRequest request)
        {
            finished.Enqueue(request);
        }

        static readonly object sync = new object();
        static HttpClient client;
        static readonly ConcurrentQueue<HTTPRequest> finished = new ConcurrentQueue<HTTPRequest>();
    }
}
