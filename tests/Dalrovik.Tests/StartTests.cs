/*
 * Checks how the client starts and how its calls reach the server. Settings come from a file in
 * the current directory, a local default, or an error. Calls started in the same frame go out
 * together as one batch. Server errors are either retried or shut the client down. The server
 * time, the lifecycle events, device info and analytics reports are checked against the harness
 * server. The platform HTTP service is tested directly against LocalHttp, a loopback listener that
 * echoes each request. Small subclasses swap the connection, either to inject a failure or to use
 * a different HTTP transport.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using Dalrovik.Beast;
using Dalrovik.Beast.Core;
using Dalrovik.Platform.Coroutines;
using Dalrovik.Platform.Core;
using Dalrovik.Platform.Http;
using UnityEngine;
using Xunit;
using CoreService = Dalrovik.Beast.CoreService;
using ServiceRegistry = Dalrovik.Platform.Core.ServiceRegistry;

namespace Dalrovik.Tests
{
    /// <summary>
    /// The program starts, and every call travels through the request worker.
    /// </summary>
    public class StartTests
    {
        /// <summary>
        /// A local HTTP server that answers each request with 201, the request's method, query
        /// and body, and records what it was sent.
        /// </summary>
        sealed class LocalHttp : IDisposable
        {
            /// <summary>
            /// Serves the chosen loopback URL from a background thread until Dispose closes it.
            /// </summary>
            readonly HttpListener listener = new HttpListener();
            /// <summary>
            /// Each request body in the order it arrived; it is filled from the listener thread, so
            /// writes take a lock and readers poll it.
            /// </summary>
            public readonly List<string> Bodies = new List<string>();
            public readonly string Url;

            public LocalHttp()
            {
                // Binding port 0 makes the OS hand out a free port; the probe is then stopped so
                // the HTTP listener can claim that port.
                var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
                probe.Stop();
                listener.Prefixes.Add(Url);
                listener.Start();
                // A background thread keeps the process from waiting on it at exit, and the loop
                // ends once Close stops listening.
                new Thread(() =>
                {
                    while (listener.IsListening)
                    {
                        try
                        {
                            // GetContext blocks; after Close it throws, the catch swallows that,
                            // and the loop then exits.
                            var context = listener.GetContext();
                            string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                            lock (Bodies) Bodies.Add(body);
                            // The answer is the method, a space, the query, a space and the body,
                            // so a GET with ?q=1 and no body returns "GET ?q=1 ".
                            byte[] answer = Encoding.UTF8.GetBytes(context.Request.HttpMethod + " " + context.Request.Url.Query + " " + body);
                            context.Response.StatusCode = 201;
                            // Echoes the X-Test request header back as X-Seen, or an empty value
                            // when the header is absent.
                            context.Response.AddHeader("X-Seen", context.Request.Headers["X-Test"] ?? "");
                            context.Response.OutputStream.Write(answer, 0, answer.Length);
                            context.Response.Close();
                        }
                        catch (Exception) { }
                    }
                }) { IsBackground = true }.Start();
            }

            public void Dispose() { listener.Close(); }
        }

        class RecordingAnalytics : IAnalyticsProvider
        {
            /// <summary>
            /// Keeps every service-request report for the tests to inspect and ignores timing
            /// reports.
            /// </summary>
            public readonly List<ServiceRequestsAnalytic> Reports = new List<ServiceRequestsAnalytic>();
            public void ReportServiceRequests(ServiceRequestsAnalytic analytic) { Reports.Add(analytic); }
            public void ReportSubsystemTiming(SubsystemTimingAnalytic analytic) { }
        }

        class FailingConnectionBehavior : TestBeastBehavior
        {
            public TestServerConnection Connection;
            public override IServerConnection GetServerConnection(IEnvironment environ, IDeviceInfoProvider deviceInfo)
            {
                // Wraps the default connection and keeps the wrapper in a field, so a test can
                // make the next request fail.
                return Connection = new TestServerConnection(base.GetServerConnection(environ, deviceInfo));
            }
        }

        class BestHttpBehavior : TestBeastBehavior
        {
            public override IServerConnection GetServerConnection(IEnvironment environ, IDeviceInfoProvider deviceInfo)
            {
                // Replaces the default connection with the one built on the other HTTP library.
                return new BestHttpServerConnection(environ, deviceInfo);
            }

            // The BestHTTP plug-in's own per-frame update, which the engine runs beside the game.
            public override void Update()
            {
                base.Update();
                BestHTTP.HTTPManager.OnUpdate();
            }
        }

        static string Console(System.Action action)
        {
            // Captures console output during the action and restores the previous writer even if
            // the action throws.
            var output = new StringWriter();
            TextWriter old = System.Console.Out;
            System.Console.SetOut(output);
            try { action(); }
            finally { System.Console.SetOut(old); }
            return output.ToString();
        }

        static void WriteSettings(string folder, string environment, string url)
        {
            Directory.CreateDirectory(Path.Combine(folder, "Assets", "Settings"));
            // The file holds a single environment, under the given name, that points at the URL
            // over http.
            File.WriteAllText(Path.Combine(folder, "Assets", "Settings", "readonly_settings.json"),
                "{\"BeastConfig\":{\"Environments\":{\"" + environment + "\":{\"Proto\":\"http\",\"Url\":\"" + url + "\"}}}}");
        }

        [Fact]
        public void StartReadsTheSettingsFileOrFallsBackToLocalhost()
        {
            // The settings are cached in a private static field, which is cleared by reflection
            // before each Start so the file is read again, and in finally so later tests are
            // unaffected.
            FieldInfo cache = typeof(BeastBehavior).GetField("s_cachedBeastConfig", BindingFlags.NonPublic | BindingFlags.Static);
            string working = Environment.CurrentDirectory;
            using (var h = new BeastHarness())
            {
                try
                {
                    string folder = BeastHarness.NewFolder();
                    // Start looks for the settings relative to the current directory, so each case
                    // switches to its own folder.
                    Environment.CurrentDirectory = folder;
                    WriteSettings(folder, "localhost", h.Server.Url);
                    cache.SetValue(null, null);
                    var behaviour = new GameObject("game").AddComponent<BeastBehavior>();
                    string lines = Console(behaviour.Start);
                    Assert.Contains("at URL: http://" + h.Server.Url + "/service", lines);
                    Assert.Contains("Account Provider Status - [DeviceAccount (enabled=True), FacebookAccount (enabled=False)", lines);
                    // The behaviour is added to the harness before a call is run through it.
                    h.Behaviours.Add(behaviour);
                    Assert.Equal("up", h.Run(behaviour.Beast.GetService<CoreService>().PingMessage("up")));

                    Environment.CurrentDirectory = BeastHarness.NewFolder();
                    cache.SetValue(null, null);
                    lines = Console(new GameObject("game").AddComponent<BeastBehavior>().Start);
                    Assert.Contains("at URL: http://127.0.0.1:8080/service", lines);

                    folder = BeastHarness.NewFolder();
                    Environment.CurrentDirectory = folder;
                    // This file has only a "production" entry, and Start throws for it.
                    WriteSettings(folder, "production", h.Server.Url);
                    cache.SetValue(null, null);
                    Assert.Throws<InvalidOperationException>(() => new GameObject("game").AddComponent<BeastBehavior>().Start());
                }
                finally
                {
                    Environment.CurrentDirectory = working;
                    cache.SetValue(null, null);
                }
            }
        }

        [Fact]
        public void CoreCallsAnswer()
        {
            using (var h = new BeastHarness())
            {
                CoreService core = h.Start().Beast.GetService<CoreService>();
                h.Run(core.Ping());
                Assert.Equal("x", h.Run(core.PingMessage("x")));

                // An echoed service error comes back as an UnrecoverableError with
                // InvalidOperation that carries the same ServiceError.
                var error = new ServiceError(ServiceErrorCode.ServiceRequestError, "fake error", "", "", "");
                var thrown = Assert.Throws<UnrecoverableError>(() => h.Run(core.EchoError(error)));
                Assert.Equal(ErrorCode.InvalidOperation, thrown.Reason);
                Assert.Equal(error, thrown.ServiceError);
            }
        }

        [Fact]
        public void CallsOfOneFrameTravelInOneRequest()
        {
            using (var h = new BeastHarness())
            {
                TestBeastBehavior behaviour = h.Start();
                CoreService core = behaviour.Beast.GetService<CoreService>();
                // Three calls started together in one routine travel in a single batch, so the
                // count is 1.
                h.Run(new SplitRoutine(core.Ping(), core.PingMessage("a"), core.Ping()));
                Assert.Equal(1, h.Server.BatchCount);

                // Flush sends the queued Ping as its own batch, so the count becomes 2.
                var flushed = new SplitRoutine(core.Ping(), behaviour.Beast.Flush());
                h.Run(flushed);
                Assert.Equal(2, h.Server.BatchCount);

                // Queued, then the game quits: the synchronous flush sends it.
                var routines = new Routines();
                routines.Add(core.Ping());
                // One update queues the Ping without sending it; quitting flushes it
                // synchronously, so the count becomes 3.
                routines.Update();
                behaviour.OnApplicationQuit();
                Assert.Equal(3, h.Server.BatchCount);
            }
        }

        [Fact]
        public void UnavailableIsRetriedAndABadRequestShutsTheBeastDown()
        {
            using (var h = new BeastHarness())
            {
                Beast.Beast beast = h.Start().Beast;
                CoreService core = beast.GetService<CoreService>();
                h.Server.FailNextBatches(503);
                // After one 503 the call is retried and still completes, with the count at 1.
                h.Run(core.Ping());
                Assert.Equal(1, h.Server.BatchCount);

                var failing = h.Start<FailingConnectionBehavior>();
                // An Unavailable failure injected in the connection of a second client is also
                // retried, and the count becomes 2.
                failing.Connection.MakeNextRequestFail(ServerResponseStatus.Unavailable);
                h.Run(failing.Beast.GetService<CoreService>().Ping());
                Assert.Equal(2, h.Server.BatchCount);

                Exception root = null;
                beast.RootLevelExceptionHandler = e => root = e;
                h.Server.FailNextBatches(400);
                // A 400 cancels the pending call; the shutdown only shows after one more frame, so
                // Frame runs before IsShutdown is checked.
                Assert.Throws<CancelledException>(() => h.Run(core.Ping()));
                h.Frame();
                Assert.True(beast.IsShutdown);
                Assert.Equal(ErrorCode.InvalidOperation, Assert.IsType<UnrecoverableError>(root).Reason);
            }
        }

        [Fact]
        public void ServerTimeFollowsTheServer()
        {
            using (var h = new BeastHarness())
            {
                Beast.Beast beast = h.Start().Beast;
                IServerTimeChangedRequest change = beast.WaitForServerTimeChange();
                // The waiter runs beside a Ping, whose response carries the server time that
                // completes it.
                h.Run(new SplitRoutine(change, beast.GetService<CoreService>().Ping()));
                Assert.True(change.NewTime > change.LastTime);
                Assert.Equal(change.NewTime, beast.CurrentServerTime);
                // The server time must lie within -1 to 10 seconds of the local UTC clock.
                Assert.InRange((DateTime.UtcNow - beast.CurrentServerTime).TotalSeconds, -1, 10);
            }
        }

        [Fact]
        public void PauseUnpauseAndQuitReachTheListeners()
        {
            using (var h = new BeastHarness())
            {
                TestBeastBehavior behaviour = h.Start();
                var heard = new List<string>();
                Beast.Beast beast = behaviour.Beast;
                beast.OnApplicationWillPause += () => heard.Add("will pause");
                beast.OnApplicationPause += () => heard.Add("pause");
                beast.OnApplicationUnpause += () => heard.Add("unpause");
                beast.OnApplicationWillQuit += () => heard.Add("will quit");
                beast.OnApplicationQuit += () => heard.Add("quit");

                // OnApplicationPause returns an enumerator; stepping it to its end runs it as a
                // coroutine would.
                for (IEnumerator pause = behaviour.OnApplicationPause(true); pause.MoveNext();) { }
                for (IEnumerator unpause = behaviour.OnApplicationPause(false); unpause.MoveNext();) { }
                behaviour.OnApplicationQuit();
                Assert.Equal(new[] { "will pause", "pause", "unpause", "will quit", "quit" }, heard);
            }
        }

        [Fact]
        public void PlatformHttpTalksToALocalServer()
        {
            // Uses the platform HTTP service from the registry directly, with no harness.
            var http = ServiceRegistry.GetService<IHttpService>();
            using (var local = new LocalHttp())
            {
                var headers = new Dictionary<string, string> { { "X-Test", "yes" } };
                var query = new Dictionary<string, string> { { "q", "1" } };

                var get = http.Get(local.Url, headers, query);
                // Each asynchronous request is given up to ten seconds to finish.
                get.WaitOne(10000);
                Assert.Null(get.Error);
                Assert.Equal(201, get.Value.StatusCode);
                Assert.Equal("GET ?q=1 ", Encoding.UTF8.GetString(get.Value.Data));
                Assert.Equal("yes", get.Value.Headers["X-Seen"][0]);

                var post = http.PostWithBody(local.Url, "text/plain", Encoding.UTF8.GetBytes("body"), headers);
                post.WaitOne(10000);
                Assert.Equal("POST  body", Encoding.UTF8.GetString(post.Value.Data));

                var download = http.Download(local.Url, null, null);
                download.WaitOne(10000);
                // Download writes the response to a temporary file, here a GET with no query and
                // no body.
                Assert.Equal("GET  ", File.ReadAllText(download.Value.TemporaryFilePath));

                HttpResponse response;
                // The synchronous calls return a null error on success and hand the response back
                // through the out parameter.
                Assert.Null(http.SynchronousGet(out response, local.Url, null, query));
                Assert.Equal("GET ?q=1 ", Encoding.UTF8.GetString(response.Data));
                Assert.Null(http.SynchronousPostWithBody(out response, local.Url, "text/plain", Encoding.UTF8.GetBytes("b"), null));
                Assert.Equal("POST  b", Encoding.UTF8.GetString(response.Data));
            }

            // The test treats port 1 as closed, and expects the request to fail with
            // CannotConnectToHost.
            var unreachable = http.Get("http://127.0.0.1:1/", null, null);
            unreachable.WaitOne(10000);
            Assert.Equal(HttpResponseCode.CannotConnectToHost, unreachable.Error.Code);
        }

        [Fact]
        public void BestHttpCarriesTheSameCalls()
        {
            using (var h = new BeastHarness())
            {
                CoreService core = h.Start<BestHttpBehavior>().Beast.GetService<CoreService>();
                Assert.Equal("best", h.Run(core.PingMessage("best")));
            }
        }

        [Fact]
        public void TheDeviceInfoProviderDescribesThisMachine()
        {
            // A fresh data folder is set first; a second provider then reports the same install id
            // as the first.
            Application.persistentDataPath = BeastHarness.NewFolder();
            IDeviceInfoProvider device = BeastBehavior.GetDefaultDeviceInfoProvider();
            string installId = device.InstallId;
            Assert.False(string.IsNullOrEmpty(installId));
            Assert.Equal(installId, BeastBehavior.GetDefaultDeviceInfoProvider().InstallId);
            Assert.Equal(DevicePlatform.Android, device.Platform);
            Assert.Equal(SystemInfo.deviceModel, device.DeviceModel);

            var metadata = device.CreateMetadata();
            Assert.Equal(DevicePlatform.Android, metadata.DeviceInfo.Platform);
            Assert.Equal(SystemInfo.deviceModel, metadata.DeviceInfo.Model);
            // The Idfa in the metadata reads "0".
            Assert.Equal("0", metadata.DeviceInfo.Idfa);
            Assert.False(string.IsNullOrEmpty(metadata.LocaleInfo.TimeZone));

            // The device login carries the metadata to the server.
            using (var h = new BeastHarness())
            {
                TestBeastBehavior behaviour = h.Start();
                h.Run(behaviour.Beast.RawAccountProviders.OfType<DeviceAccountProvider>().Single().Login());
                var account = h.Server.Get<BeastServer.AccountsHandler>().Accounts.Values.Single();
                // The server's account stores the same device info that the client builds as
                // metadata.
                Assert.Equal(behaviour.Beast.DeviceInfo.CreateMetadata().DeviceInfo, account.DeviceInfo);
            }
        }

        [Fact]
        public void EachBatchIsReportedToTheAnalyticsProviders()
        {
            using (var h = new BeastHarness())
            using (var local = new LocalHttp())
            {
                TestBeastBehavior behaviour = h.Start();
                Beast.Beast beast = behaviour.Beast;
                CoreService core = beast.GetService<CoreService>();
                var recording = new RecordingAnalytics();

                beast.Analytics = recording;
                h.Run(core.Ping());
                // One batch gives exactly one report, and that report names Ping among its service
                // methods.
                Assert.Single(recording.Reports);
                Assert.Contains("Ping", recording.Reports[0].serviceMethods);

                var filtered = new FilteredAnalyticsProvider(recording) { EnableReportingServiceRequests = false };
                beast.Analytics = filtered;
                h.Run(core.Ping());
                // With service-request reporting switched off, the filter passes nothing on and no
                // report is added.
                Assert.Single(recording.Reports);

                beast.Analytics = new LoggerAnalyticsProvider(behaviour.Environ);
                Assert.Contains("[Beast] sent: [", Console(() => h.Run(core.Ping())));

                // This provider posts to LocalHttp asynchronously, so the loop polls for up to 500
                // × 10 ms, about five seconds, for a body to arrive.
                beast.Analytics = new RawHTTPAnalyticsProvider(new Uri(local.Url), beast.RawAccountProviders[0]);
                h.Run(core.Ping());
                for (int i = 0; i < 500 && local.Bodies.Count == 0; ++i) Thread.Sleep(10);
                // The posted body carries the first account provider's ServiceId as installId.
                Assert.Contains("\"installId\": \"" + beast.RawAccountProviders[0].Ref.ServiceId + "\"", local.Bodies.Single());
            }
        }
    }
}
