using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Dalrovik.Beast;
using Dalrovik.Platform.Ads;
using Dalrovik.Platform.AgeCheq;
using Dalrovik.Platform.Analytics;
using Dalrovik.Platform.Core;
using Dalrovik.Platform.ErrorReporting;
using Dalrovik.Platform.GoogleVideoAds;
using Dalrovik.Platform.HockeyApp;
using Dalrovik.Platform.Http;
using Dalrovik.Platform.IAP;
using Dalrovik.Platform.Kochava;
using Dalrovik.Platform.Localytics;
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
        static T Answered<T>(T response) where T : WaitHandle
        {
            Assert.True(response.WaitOne(TimeSpan.FromSeconds(10)), "no answer");
            return response;
        }

        static IIAPService Store(params ProductDescription[] products)
        {
            var iap = ServiceRegistry.GetService<IIAPService>();
            Assert.Null(Answered(iap.SetPlatformProductDescription(products.ToList())).Error);
            Assert.Null(Answered(iap.RefreshProducts()).Error);
            iap.ClearPurcahseHistory();
            return iap;
        }

        [Fact]
        public void StoreListsTheDescribedProductsOnceRefreshed()
        {
            var iap = ServiceRegistry.GetService<IIAPService>();
            var gems = new ProductDescription("gems", "com.example.gems", ProductType.Consumable);
            var noAds = new ProductDescription("no_ads", "com.example.noads", ProductType.Durable);
            Assert.Null(Answered(iap.SetPlatformProductDescription(new List<ProductDescription> { gems, noAds })).Error);
            Assert.Empty(iap.GetProducts());

            Assert.Null(Answered(iap.RefreshProducts()).Error);
            Assert.True(iap.HasProducts());
            Assert.Equal(new[] { "gems:com.example.gems", "no_ads:com.example.noads" },
                iap.GetProducts().Select(p => p.ProductName + ":" + p.ProductId));
            Assert.Equal(new[] { "gems", "no_ads" }, iap.GetProductNames());
            Assert.Equal("com.example.noads", iap.GetProduct("no_ads").ProductId);
            Assert.Null(iap.GetProduct("unknown"));
        }

        [Fact]
        public void StoreRefusesAPurchaseInProduction()
        {
            var iap = Store(new ProductDescription("gems", "com.example.gems", ProductType.Consumable));
            Assert.Equal(IAPPurchaseMode.Production, iap.GetPurchaseMode());
            Assert.False(iap.CanPurchase());

            var purchase = Answered(iap.PurchaseProduct("gems"));
            Assert.Equal(IAPResponseCode.PurchasingUnavailable, purchase.Error.Code);
            Assert.Empty(iap.GetUnconsumedPurchases(ProductState.VerificationSuccess));
            Assert.Equal(0, iap.NumberPurchasedForProduct("gems", ProductState.VerificationSuccess));
            Assert.Equal(0, iap.TotalNumberOfProductsPurchased(ProductState.VerificationSuccess));
            Assert.Null(iap.ConsumePurchase("gems", ProductState.VerificationSuccess));
        }

        [Fact]
        public void SandboxPurchaseLandsInTheLedgerUntilConsumed()
        {
            var iap = Store(new ProductDescription("gems", "com.example.gems", ProductType.Consumable));
            Assert.Null(iap.SetPurchaseMode(IAPPurchaseMode.SuccessSandbox));
            try
            {
                Assert.Null(Answered(iap.PurchaseProduct("gems")).Error);
                Assert.Null(Answered(iap.PurchaseProduct("gems")).Error);

                var unconsumed = iap.GetUnconsumedPurchases(ProductState.VerificationSuccess);
                Assert.Equal(new[] { "gems", "gems" }, unconsumed.Select(p => p.ProductName));
                Assert.True(unconsumed[0].IsSandbox);
                Assert.Equal("com.example.gems", (string)JObject.Parse(unconsumed[0].JsonReceiptData)["productId"]);
                Assert.Equal(2, iap.NumberPurchasedForProduct("gems", ProductState.VerificationSuccess));

                Assert.Equal("gems", iap.ConsumePurchase("gems", ProductState.VerificationSuccess).ProductName);
                Assert.Equal(1, iap.NumberPurchasedForProduct("gems", ProductState.VerificationSuccess));
                Assert.Equal(1, iap.TotalNumberOfProductsPurchased(ProductState.VerificationSuccess));
                Assert.Single(iap.ConsumeOutstandingPurchases(ProductState.VerificationSuccess));
                Assert.Equal(0, iap.TotalNumberOfProductsPurchased(ProductState.VerificationSuccess));
            }
            finally
            {
                iap.SetPurchaseMode(IAPPurchaseMode.Production);
            }
        }

        [Fact]
        public void StoreRefusesOwnedDurablesUnknownProductsAndFailsInFailureSandbox()
        {
            var iap = Store(new ProductDescription("no_ads", "com.example.noads", ProductType.Durable));
            Assert.Equal(IAPResponseCode.ProductNotFound, Answered(iap.PurchaseProduct("unknown")).Error.Code);
            try
            {
                Assert.Null(iap.SetPurchaseMode(IAPPurchaseMode.SuccessSandbox));
                Assert.Null(Answered(iap.PurchaseProduct("no_ads")).Error);
                Assert.Equal(IAPResponseCode.ItemAlreadyOwned, Answered(iap.PurchaseProduct("no_ads")).Error.Code);

                iap.ClearPurcahseHistory();
                Assert.Null(iap.SetPurchaseMode(IAPPurchaseMode.FailureSandbox));
                Assert.Equal(IAPResponseCode.LocalVerificationFailed, Answered(iap.PurchaseProduct("no_ads")).Error.Code);
                Assert.Empty(iap.GetUnconsumedPurchases(ProductState.VerificationSuccess));
                Assert.Equal(1, iap.NumberPurchasedForProduct("no_ads", ProductState.VerificationFailure));
            }
            finally
            {
                iap.SetPurchaseMode(IAPPurchaseMode.Production);
            }
        }

        [Fact]
        public void LocalNotificationsAreScheduledListedAndCancelled()
        {
            var notifications = ServiceRegistry.GetService<INotificationService>();
            notifications.CancelScheduledLocalNotifications();
            Assert.Null(Answered(notifications.RegisterForNotifications(NotificationRegistrationType.Local)).Error);
            Assert.True(notifications.UserAllowsLocalNotifications());

            var lives = new LocalNotificationDescription { Message = "Your lives are full — play!", Action = "Play", BadgeCount = 1 };
            lives.Parameters["screen"] = "map";
            Assert.Null(notifications.ScheduleLocalNotificationIn(TimeSpan.FromHours(1), lives));
            Assert.Null(notifications.ScheduleLocalNotificationAt(DateTime.Now.AddDays(1), new LocalNotificationDescription { Message = "Daily bonus" }));

            var scheduled = notifications.GetScheduledLocalNotifications();
            Assert.Equal(new[] { "Your lives are full — play!", "Daily bonus" }, scheduled.Select(n => n.Message));
            Assert.Equal("map", scheduled[0].Parameters["screen"]);
            Assert.Equal(NotificationType.Local, scheduled[0].Type);

            notifications.CancelScheduledLocalNotification(scheduled[0]);
            Assert.Equal(new[] { "Daily bonus" }, notifications.GetScheduledLocalNotifications().Select(n => n.Message));
            notifications.CancelScheduledLocalNotifications();
            Assert.Empty(notifications.GetScheduledLocalNotifications());
            notifications.SetBadgeCount(3);
        }

        [Fact]
        public void WaitForNextLocalNotificationCompletesWhenItIsDue()
        {
            var notifications = ServiceRegistry.GetService<INotificationService>();
            notifications.CancelScheduledLocalNotifications();
            var next = notifications.WaitForNextLocalNotification();
            Assert.Null(notifications.ScheduleLocalNotificationIn(TimeSpan.FromSeconds(2), new LocalNotificationDescription { Message = "soon" }));
            Assert.False(next.WaitOne(0));

            Assert.True(next.WaitOne(TimeSpan.FromSeconds(5)));
            Assert.Null(next.Error);
            Assert.Equal(1, next.Value);
            Assert.Empty(notifications.GetScheduledLocalNotifications());
        }

        [Fact]
        public void DialogsAnswerWithTheirCancelOrDefaultButton()
        {
            var ui = ServiceRegistry.GetService<IUIService>();
            Assert.Equal(AlertResponse.Yes, Answered(ui.ShowAlert("Note", "Saved.", "OK", false)).Value);
            Assert.Equal(AlertResponse.No, Answered(ui.ShowAlert("Quit?", "Leave the game?", "Yes", "No", true)).Value);
            Assert.Equal(0, Answered(ui.ShowDialog("Pick", "Which one?", new[] { "Red", "Grün", "Blue" })).Value);

            var text = Answered(ui.PromptForTextInput("Ann", "Your name", "OK", "Cancel"));
            Assert.Null(text.Error);
            Assert.Null(text.Value);

            var birthday = new DateTime(2001, 5, 17);
            Assert.Equal(birthday, Answered(ui.ShowDatePicker(new DateTime(1900, 1, 1), DateTime.Today, birthday, "Done")).Value);

            var mail = new ComposeMailParams { m_subject = "Help", m_body = "It broke." };
            mail.m_recipients.Add("support@example.com");
            Assert.Equal(MailComposeResult.Cancelled, Answered(ui.ShowComposeMailDialog(mail)).Value);
            ui.LaunchExternalUrl("http://example.com/");
        }

        [Fact]
        public void AnalyticsSessionsEventsAndUserInformation()
        {
            var analytics = ServiceRegistry.GetService<IAnalyticsService>();
            analytics.StartSession();
            Assert.True(analytics.IsSessionActive());

            var done = new AnalyticsEvent("LEVEL_DONE");
            done.Add("level", 3).Add("stars", "two");
            done.Send();
            new AnalyticsError("LOAD", "missing file").Send();
            analytics.AssociateUserId("player-1");
            analytics.AssociateUserInformation(new ParameterSet().Add("age", 30).Add("vip", true));
            analytics.DisassociateUserInformation(new List<string> { "age" });
            Assert.Empty(analytics.GetProviders());

            analytics.StopSession();
            Assert.False(analytics.IsSessionActive());
        }

        [Fact]
        public void PlatformAnalyticsProviderReportsABeastBatch()
        {
            using (var h = new BeastHarness())
            {
                var b = h.Start();
                Assert.IsType<PlatformAnalyticsProvider>(b.Beast.Analytics);
                h.Run(b.Beast.GetService<CoreService>().Ping());
            }
        }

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
                    setenv("GAME_ERROR_REPORT_URL", "", 1);
                }

                var request = collector.Next();
                Assert.Equal("POST", request.Method);
                Assert.NotNull(request.Query["timestamp"]);
                var report = JObject.Parse(request.Body);
                Assert.Equal(request.Query["uuid"], (string)report["uuid"]);
                Assert.Equal("Critical", (string)report["error_level"]);
                string installId;
                Assert.True(ServiceRegistry.GetService<IInformationService>().Query("hw.uuid", out installId));
                Assert.Equal(installId, (string)report["client_info"]["hw_uuid"]);
                Assert.Equal("google", (string)report["client_info"]["storefront"]);
                Assert.Contains("boom", request.Body);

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
                var download = Answered(ServiceRegistry.GetService<IHttpService>().Download(server.Url + "file", null, null));
                Assert.Null(download.Error);
                string path = download.Value.TemporaryFilePath;
                Assert.Equal("downloaded body", File.ReadAllText(path));

                download.Value.Dispose();
                Assert.False(File.Exists(path));
            }
        }

        [Fact]
        public void SwrveSessionResourcesWithDefaultsAndEvents()
        {
            var swrve = ServiceRegistry.GetService<ISwrveService>();
            Assert.Equal(SwrveResponseCode.SessionNotStarted, swrve.SendEvent("early").Code);

            swrve.StartSession();
            Assert.True(swrve.IsSessionActive());
            swrve.SetResouceDefaults("shop", new Dictionary<string, string> { { "title", "Shop" }, { "discount", "0.25" }, { "slots", "4" }, { "open", "true" } });
            Assert.Null(Answered(swrve.RefreshResources()).Error);

            string title;
            float discount;
            int slots;
            bool open;
            Assert.Null(swrve.GetResourceAttributeAsString("shop", "title", out title));
            Assert.Null(swrve.GetResourceAttributeAsFloat("shop", "discount", out discount));
            Assert.Null(swrve.GetResourceAttributeAsInt("shop", "slots", out slots));
            Assert.Null(swrve.GetResourceAttributeAsBool("shop", "open", out open));
            Assert.Equal(("Shop", 0.25f, 4, true), (title, discount, slots, open));
            Assert.Equal(SwrveResponseCode.BadAttributeRequestType, swrve.GetResourceAttributeAsInt("shop", "title", out slots).Code);
            Assert.Equal(SwrveResponseCode.DefaultAttributeKeyNotFound, swrve.GetResourceAttributeAsString("shop", "colour", out title).Code);
            Assert.Equal(SwrveResponseCode.DefaultResourceKeyNotFound, swrve.GetResourceAttributeAsString("bank", "title", out title).Code);

            Assert.Null(swrve.SendEvent("opened_shop", new Dictionary<string, string> { { "from", "map" } }));
            Assert.Null(swrve.SendPurchasedItemEvent("sword", "gold", 10, 1));
            Assert.Null(swrve.AssociateUserInformation(new ParameterSet().Add("level", 7)));
            bool canShow;
            Assert.Null(swrve.CanShowInAppMessageForEvent("opened_shop", out canShow));
            Assert.False(canShow);
        }

        [Fact]
        public void KochavaLocalyticsAndHockeyAppAnswer()
        {
            var kochava = ServiceRegistry.GetService<IKochavaService>();
            kochava.TrackEvent("tutorial_done", "1");
            kochava.IdentityLinkEvent(new Dictionary<string, string> { { "player", "p-1" } });
            Assert.False(string.IsNullOrEmpty(kochava.GetKochavaDeviceId()));
            Assert.Equal(kochava.GetKochavaDeviceId(), kochava.GetKochavaDeviceId());

            var localytics = ServiceRegistry.GetService<ILocalyticsService>();
            localytics.SetCustomDimensions(new[] { "whale", "eu" });
            localytics.SendIAPEvent(499);

            ServiceRegistry.GetService<IHockeyAppService>().ForcePlatformCrash();
        }

        [Fact]
        public void AdsVideoAdsAndAgeCheqAnswerWithNothingToShow()
        {
            var ads = ServiceRegistry.GetService<IAdsService>();
            ads.SetTargetsChildren(true);
            ads.ShowBanner("bottom");
            ads.HideAllBanners();
            Assert.Equal(AdsResponseCode.AdNotFoundInAdList, Answered(ads.ShowInterstitial("level_end", 5, new ParameterSet().Add("level", 2))).Error.Code);

            var video = ServiceRegistry.GetService<IGoogleVideoAdsService>();
            Assert.Equal(GoogleVideoAdsResponseCode.AdNotAvailable, Answered(video.PreloadAd("unit")).Error.Code);
            Assert.False(video.IsAdReady("unit"));
            var reward = Answered(video.ShowIncentivizedVideoAd("unit"));
            Assert.Equal(GoogleVideoAdsResponseCode.AdNotAvailable, reward.Error.Code);
            Assert.Null(reward.Value);
            Assert.Null(video.CancelPreload());

            var ageCheq = ServiceRegistry.GetService<IAgeCheqService>();
            var check = Answered(ageCheq.Check("1234"));
            Assert.Null(check.Error);
            Assert.Equal(ParentAuthorization.NotVerified, check.Value.parentAuthorization);
            Assert.False(check.Value.authorized);
            Assert.True(check.Value.numTrials >= 1);
            Assert.Null(Answered(ageCheq.AssociateData("{\"player\":\"p-1\"}", "1234")).Error);
        }

        /// <summary>
        /// An HTTP server on a free port of this machine that answers every request with a body
        /// and keeps what it was sent.
        /// </summary>
        sealed class Collector : IDisposable
        {
            public class Request
            {
                public string Method;
                public System.Collections.Specialized.NameValueCollection Query;
                public string Body;
            }

            readonly HttpListener listener = new HttpListener();
            readonly System.Collections.Concurrent.BlockingCollection<Request> requests = new System.Collections.Concurrent.BlockingCollection<Request>();
            public readonly string Url;

            public Collector(string answer)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                Url = "http://127.0.0.1:" + port + "/";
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
                Assert.True(requests.TryTake(out request, TimeSpan.FromSeconds(10)), "nothing was sent");
                return request;
            }

            public void Dispose()
            {
                listener.Close();
            }
        }
    }
}
