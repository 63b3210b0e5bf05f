/*
 * Drives the device platform services through ServiceRegistry and checks what each one answers:
 * store products and purchases, local notifications, dialogs, analytics sessions, error reports,
 * downloads, Swrve resources, Kochava, ads and AgeCheq. Most calls return a WaitHandle-based
 * response, and Answered waits on it before its Error or Value is read. The services are shared
 * process-wide, so tests clear state first or restore it in finally blocks. Collector serves a
 * local HTTP endpoint that records requests on a background thread and hands them to the test
 * thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Dalrovik.Platform.Ads;
using Dalrovik.Platform.AgeCheq;
using Dalrovik.Platform.Analytics;
using Dalrovik.Platform.Core;
using Dalrovik.Platform.ErrorReporting;
using Dalrovik.Platform.GoogleVideoAds;
using Dalrovik.Platform.Http;
using Dalrovik.Platform.IAP;
using Dalrovik.Platform.Kochava;
using Dalrovik.Platform.Notification;
using Dalrovik.Platform.Swrve;
using Dalrovik.Platform.UI;
using Newtonsoft.Json.Linq;
using Xunit;
using ServiceRegistry = Dalrovik.Platform.Core.ServiceRegistry;

namespace Dalrovik.Tests
{
    /// <summary>
    /// The device's own platform services (store, notifications, dialogs, analytics, error
    /// reports, marketing SDKs, ads) on the native stand-in.
    /// </summary>
    public class PlatformDeviceTests
    {
        /// <summary>
        /// Blocks up to ten seconds for the response to be signalled and fails with "no answer"
        /// otherwise. It then returns the response so the caller can read its result inline.
        /// </summary>
        static T Answered<T>(T response) where T : WaitHandle
        {
            Assert.True(response.WaitOne(TimeSpan.FromSeconds(10)), "no answer");
            return response;
        }

        [Fact]
        public void StoreReadsProductsAndPurchasesAndRefusesAnUnpaidPurchase()
        {
            var iap = ServiceRegistry.GetService<IIAPService>();
            var gems = new ProductDescription("gems", "com.example.gems", ProductType.Consumable);
            var noAds = new ProductDescription("no_ads", "com.example.noads", ProductType.Durable);
            // Descriptions are set and products refreshed before reading, and GetProducts returns
            // them in the order they were given.
            Assert.Null(Answered(iap.SetPlatformProductDescription(new List<ProductDescription> { gems, noAds })).Error);
            Assert.Null(Answered(iap.RefreshProducts()).Error);
            // Clears earlier purchases, so the single consumed purchase below can only be this
            // test's.
            iap.ClearPurcahseHistory();
            Assert.Equal(new[] { "gems:com.example.gems", "no_ads:com.example.noads" },
                iap.GetProducts().Select(p => p.ProductName + ":" + p.ProductId));
            Assert.Equal("com.example.noads", iap.GetProduct("no_ads").ProductId);

            // In Production mode no purchase is possible: CanPurchase is false, the purchase
            // answers PurchasingUnavailable, and nothing is left to consume.
            Assert.False(iap.CanPurchase());
            Assert.Equal(IAPResponseCode.PurchasingUnavailable, Answered(iap.PurchaseProduct("gems")).Error.Code);
            Assert.Empty(iap.GetUnconsumedPurchases(ProductState.VerificationSuccess));

            // SetPurchaseMode returns null on success. The finally block puts Production back, so
            // later tests on this shared service start from the refusing mode.
            Assert.Null(iap.SetPurchaseMode(IAPPurchaseMode.SuccessSandbox));
            try
            {
                Assert.Null(Answered(iap.PurchaseProduct("gems")).Error);
                // Consuming returns exactly one sandbox purchase, and its JSON receipt names the
                // product id.
                var bought = Assert.Single(iap.ConsumeOutstandingPurchases(ProductState.VerificationSuccess));
                Assert.Equal("gems", bought.ProductName);
                Assert.True(bought.IsSandbox);
                Assert.Equal("com.example.gems", (string)JObject.Parse(bought.JsonReceiptData)["productId"]);
            }
            finally
            {
                iap.SetPurchaseMode(IAPPurchaseMode.Production);
            }
        }

        [Fact]
        public void ScheduledNotificationIsReadBackAndCancelled()
        {
            var notifications = ServiceRegistry.GetService<INotificationService>();
            // Clears anything scheduled earlier, since the service is shared and Assert.Single
            // below needs exactly this one.
            notifications.CancelScheduledLocalNotifications();
            Assert.Null(Answered(notifications.RegisterForNotifications(NotificationRegistrationType.Local)).Error);
            var lives = new LocalNotificationDescription { Message = "Your lives are full — play!" };
            // Parameters travel with the notification and come back under the same key.
            lives.Parameters["screen"] = "map";
            Assert.Null(notifications.ScheduleLocalNotificationIn(TimeSpan.FromHours(1), lives));

            var scheduled = Assert.Single(notifications.GetScheduledLocalNotifications());
            Assert.Equal("Your lives are full — play!", scheduled.Message);
            Assert.Equal("map", scheduled.Parameters["screen"]);
            Assert.Equal(NotificationType.Local, scheduled.Type);
            // Cancelling the object that was read back removes it, leaving nothing scheduled.
            notifications.CancelScheduledLocalNotification(scheduled);
            Assert.Empty(notifications.GetScheduledLocalNotifications());
        }

        [Fact]
        public void DialogAnswersAreReadBack()
        {
            var ui = ServiceRegistry.GetService<IUIService>();
            // The expected answers are fixed: the alert gives No, the text prompt gives no error
            // and a null value, the date picker returns the initial date it was passed, and mail
            // composing reports Cancelled.
            Assert.Equal(AlertResponse.No, Answered(ui.ShowAlert("Quit?", "Leave the game?", "Yes", "No", true)).Value);
            var text = Answered(ui.PromptForTextInput("Ann", "Your name", "OK", "Cancel"));
            Assert.Null(text.Error);
            Assert.Null(text.Value);
            var birthday = new DateTime(2001, 5, 17);
            Assert.Equal(birthday, Answered(ui.ShowDatePicker(new DateTime(1900, 1, 1), DateTime.Today, birthday, "Done")).Value);
            var mail = new ComposeMailParams { m_subject = "Help", m_body = "It broke." };
            mail.m_recipients.Add("support@example.com");
            Assert.Equal(MailComposeResult.Cancelled, Answered(ui.ShowComposeMailDialog(mail)).Value);
        }

        [Fact]
        public void AnalyticsSessionStateIsReadBack()
        {
            var analytics = ServiceRegistry.GetService<IAnalyticsService>();
            // Session state follows start and stop directly, with no response to wait for.
            analytics.StartSession();
            Assert.True(analytics.IsSessionActive());
            analytics.StopSession();
            Assert.False(analytics.IsSessionActive());
        }

        /// <summary>
        /// Binds libc's setenv, so this test runs only where libc.so.6 can be loaded. The call
        /// returns 0 on success.
        /// </summary>
        [DllImport("libc.so.6")]
        static extern int setenv(string name, string value, int overwrite);

        [Fact]
        public void ExceptionReportGoesToTheCollectorWithClientInfoAndTheFourthInABurstIsRefused()
        {
            using (var collector = new Collector("ok"))
            {
                // The device's error reports go to the collector it is set up with.
                Assert.Equal(0, setenv("GAME_ERROR_REPORT_URL", collector.Url + "reports", 1));
                try
                {
                    new ExceptionReport(new InvalidOperationException("boom"), ErrorLevel.Critical).Send();
                }
                finally
                {
                    // Clears the address even if Send throws, so later reports in this process are
                    // not aimed at this collector.
                    setenv("GAME_ERROR_REPORT_URL", "", 1);
                }

                // Next waits for the request Send produced. Its query carries a timestamp and a
                // uuid that must match the uuid inside the JSON body.
                var request = collector.Next();
                Assert.Equal("POST", request.Method);
                Assert.NotNull(request.Query["timestamp"]);
                var report = JObject.Parse(request.Body);
                Assert.Equal(request.Query["uuid"], (string)report["uuid"]);
                Assert.Equal("Critical", (string)report["error_level"]);
                string installId;
                // The report's client info carries the hw.uuid value read from the information
                // service.
                Assert.True(ServiceRegistry.GetService<IInformationService>().Query("hw.uuid", out installId));
                Assert.Equal(installId, (string)report["client_info"]["hw_uuid"]);
                Assert.Equal("google", (string)report["client_info"]["storefront"]);
                Assert.Contains("boom", request.Body);

                // Constructing a report counts toward the burst even without Send. The first
                // report and these two make three, so the fourth constructor throws
                // RateLimitException.
                new ExceptionReport("second", "", ErrorLevel.Inconsequential);
                new ExceptionReport("third", "", ErrorLevel.Inconsequential);
                Assert.Throws<RateLimitException>(() => new ExceptionReport("fourth", "", ErrorLevel.Inconsequential));
            }
        }

        [Fact]
        public void DownloadsTemporaryFileGoesOnDispose()
        {
            using (var server = new Collector("downloaded body"))
            {
                // The collector answers any path with its fixed body, so the download's content is
                // known in advance.
                var download = Answered(ServiceRegistry.GetService<IHttpService>().Download(server.Url + "file", null, null));
                Assert.Null(download.Error);
                // The body is saved to a temporary file that lasts until the result is disposed.
                string path = download.Value.TemporaryFilePath;
                Assert.Equal("downloaded body", File.ReadAllText(path));

                download.Value.Dispose();
                Assert.False(File.Exists(path));
            }
        }

        [Fact]
        public void SwrveResourcesAreReadBack()
        {
            var swrve = ServiceRegistry.GetService<ISwrveService>();
            swrve.StartSession();
            // Defaults are given before the refresh, so reading back yields them, with "0.25"
            // parsed as a float.
            swrve.SetResouceDefaults("shop", new Dictionary<string, string> { { "title", "Shop" }, { "discount", "0.25" } });
            Assert.Null(Answered(swrve.RefreshResources()).Error);

            string title;
            float discount;
            Assert.Null(swrve.GetResourceAttributeAsString("shop", "title", out title));
            Assert.Null(swrve.GetResourceAttributeAsFloat("shop", "discount", out discount));
            Assert.Equal(("Shop", 0.25f), (title, discount));
            // A key with no default fails with DefaultAttributeKeyNotFound, and the returned error
            // object carries that code.
            Assert.Equal(SwrveResponseCode.DefaultAttributeKeyNotFound, swrve.GetResourceAttributeAsString("shop", "colour", out title).Code);
        }

        [Fact]
        public void KochavaGivesTheDevicesId()
        {
            // Only checks that some non-empty id is returned.
            Assert.False(string.IsNullOrEmpty(ServiceRegistry.GetService<IKochavaService>().GetKochavaDeviceId()));
        }

        [Fact]
        public void AdsVideoAdsAndAgeCheqAnswersAreReadBack()
        {
            var ads = ServiceRegistry.GetService<IAdsService>();
            // The placement is not in the ad list, so the interstitial fails with
            // AdNotFoundInAdList.
            Assert.Equal(AdsResponseCode.AdNotFoundInAdList, Answered(ads.ShowInterstitial("level_end", 5, new ParameterSet().Add("level", 2))).Error.Code);

            var reward = Answered(ServiceRegistry.GetService<IGoogleVideoAdsService>().ShowIncentivizedVideoAd("unit"));
            Assert.Equal(GoogleVideoAdsResponseCode.AdNotAvailable, reward.Error.Code);
            // No video ad is available, so the error is set and the reward value is null.
            Assert.Null(reward.Value);

            var check = Answered(ServiceRegistry.GetService<IAgeCheqService>().Check("1234"));
            Assert.Null(check.Error);
            // The check itself succeeds, but the answer is neither verified nor authorized.
            Assert.Equal(ParentAuthorization.NotVerified, check.Value.parentAuthorization);
            Assert.False(check.Value.authorized);
        }

        /// <summary>
        /// An HTTP server on a free port of this machine that answers every request with a body
        /// and keeps what it was sent.
        /// </summary>
        sealed class Collector : IDisposable
        {
            /// <summary>
            /// One recorded request: its method, parsed query string and UTF-8 body.
            /// </summary>
            public class Request
            {
                public string Method;
                public System.Collections.Specialized.NameValueCollection Query;
                public string Body;
            }

            readonly HttpListener listener = new HttpListener();
            /// <summary>
            /// Hands requests from the serving thread to the test thread. Next blocks on it.
            /// </summary>
            readonly System.Collections.Concurrent.BlockingCollection<Request> requests = new System.Collections.Concurrent.BlockingCollection<Request>();
            public readonly string Url;

            public Collector(string answer)
            {
                // Binding port 0 lets the OS pick a free port, which is read back and released so
                // HttpListener can take it.
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                Url = "http://127.0.0.1:" + port + "/";
                // HttpListener prefixes end with a slash. Any path under it, such as "reports" or
                // "file", is served.
                listener.Prefixes.Add(Url);
                listener.Start();
                new Thread(() =>
                {
                    try
                    {
                        while (true)
                        {
                            var context = listener.GetContext();
                            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                            {
                                // The request is recorded before the answer is written, so it is
                                // already queued when the client sees the reply.
                                requests.Add(new Request { Method = context.Request.HttpMethod, Query = context.Request.QueryString, Body = reader.ReadToEnd() });
                            }
                            byte[] body = Encoding.UTF8.GetBytes(answer);
                            context.Response.OutputStream.Write(body, 0, body.Length);
                            context.Response.Close();
                        }
                    }
                    catch (HttpListenerException) { }
                    catch (ObjectDisposedException) { }
                }) { IsBackground = true }.Start();
            }

            public Request Next()
            {
                Request request;
                // Waits up to ten seconds for a recorded request and fails with "nothing was sent"
                // otherwise.
                Assert.True(requests.TryTake(out request, TimeSpan.FromSeconds(10)), "nothing was sent");
                return request;
            }

            public void Dispose()
            {
                // Closing the listener also ends the serving thread through the exceptions caught
                // there.
                listener.Close();
            }
        }
    }
}
