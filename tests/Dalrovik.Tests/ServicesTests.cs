/*
 * Tests client services against the harness's server: remote config, app config, game rules, push
 * subscriptions, in-app purchases, the profanity filter and workbook reads through the Google API
 * adapter. Most tests start a client, create a game, run each service routine to its end with
 * h.Run, and compare the result with the server's handlers through h.Server.Get. Caching is
 * checked by reading h.Server.BatchCount before and after a call: an unchanged count means no
 * request reached the server. Calls queued for the next batch run beside Beast.Flush in a
 * SplitRoutine, so they complete.
 */
using System.Collections.Generic;
using System.Linq;
using Encoding = System.Text.Encoding;
using BeastServer;
using Dalrovik.Beast;
using Dalrovik.Beast.Core;
using Dalrovik.Beast.IAP;
using Dalrovik.Beast.Internal;
using Dalrovik.Platform.Coroutines;
using Xunit;
using Game = Dalrovik.Beast.Internal.GameImpl<Dalrovik.Beast.Internal.PTreeGameObjectImpl>;

namespace Dalrovik.Tests
{
    public class ServicesTests
    {
        private static Game NewGame(BeastHarness h, TestBeastBehavior b)
        {
            return h.Run(b.Beast.CreateDefaultGameService().NewGame<Game, Game>("Hero", null, null));
        }

        [Fact]
        public void GetConfigParsesTheServersValueGivesTheDefaultForANameTheServerLacksAndServesTheSecondCallFromTheCache()
        {
            using (var h = new BeastHarness())
            {
                ConfigAdapter adapter = h.Start().Beast.ConfigAdapter;
                // The fallback values differ from the server's, so the test can tell which set
                // came back.
                var fallback = new BaseGameRules.Config { RefreshIntervalSeconds = 1, RequestRetryCount = 9 };
                BaseGameRules.Config rules = h.Run(adapter.GetConfig("gamerules", "rules", fallback));
                // 600 and 2 come from the server's rules entry, not from the fallback's 1 and 9.
                Assert.Equal(600f, rules.RefreshIntervalSeconds);
                Assert.Equal(2, rules.RequestRetryCount);
                // For a name the server lacks, the call returns the fallback, compared here with
                // the type's own equality.
                Assert.Equal(fallback, h.Run(adapter.GetConfig("gamerules", "missing", fallback)));

                int batches = h.Server.BatchCount;
                Assert.Equal(2, h.Run(adapter.GetConfig("gamerules", "rules", fallback)).RequestRetryCount);
                // Without a fallback, the missing name gives null.
                Assert.Null(h.Run(adapter.GetConfig("gamerules", "missing")));
                // Both repeat calls, the missing name included, leave the batch count unchanged,
                // so a name the server lacks is served from the cache too.
                Assert.Equal(batches, h.Server.BatchCount);
            }
        }

        [Fact]
        public void GetAppConfigGivesTheFileSyncVersionAndManifestTheServerHasForTheTagsOrTheRunningVersionWithout()
        {
            using (var h = new BeastHarness())
            {
                Beast.Beast beast = h.Start().Beast;
                // Tags are passed as a dictionary; for the beta channel the server holds a file
                // sync version and a manifest URL.
                AppConfig beta = h.Run(IAppConfigFactory.Make(beast).GetAppConfig(new Dictionary<string, string> { { "channel", "beta" } }));
                Assert.Equal(new ClientVersion("0.2.0"), beta.FilesyncClientVersion);
                Assert.Equal("http://127.0.0.1/filesync/beta/manifest.json", beta.FilesyncManifestUrl);

                // The server has no app config for a device without tags.
                AppConfig untagged = h.Run(IAppConfigFactory.Make(beast).GetAppConfig());
                // Without tags, the version is the running client version and the manifest URL is
                // null.
                Assert.Equal(beast.Environment.CurrentClientVersion, untagged.FilesyncClientVersion);
                Assert.Null(untagged.FilesyncManifestUrl);
            }
        }

        [Fact]
        public void GameRulesListTheAvailableLayersAndSubscribeListAndUnsubscribeTheGamesLayers()
        {
            using (var h = new BeastHarness())
            {
                TestBeastBehavior b = h.Start();
                Game game = NewGame(h, b);
                var rules = new GameRules<GameRule>(b.Beast, game, null);
                int updates = 0;
                // Counts update callbacks; Initialize fires the callback once.
                rules.OnRulesUpdated = () => updates++;
                h.Run(rules.Initialize());
                Assert.Equal(1, updates);
                Assert.Equal(new[] { "double-xp", "new-shop" }, rules.Rules.Select(r => r.Id));
                Assert.Equal(new[] { "event", "feature" }, rules.Rules.Select(r => r.Type));
                // Only the first rule is compatible with the current client version, yet Subscribe
                // still returns both.
                Assert.Equal(new[] { true, false }, rules.Rules.Select(r => r.CompatibleWithCurrentClientVersion));

                List<GameRule> subscribed = h.Run(rules.Subscribe(rules.Rules));
                Assert.Equal(new[] { "double-xp", "new-shop" }, subscribed.Select(r => r.Id));
                // Unsubscribes the first rule; GetSubscribedRules then lists only the second.
                h.Run(rules.Unsubscribe(subscribed.Take(1).ToList()));
                Assert.Equal(new[] { "new-shop" }, h.Run(rules.GetSubscribedRules()).Select(r => r.Id));
            }
        }

        [Fact]
        public void PushSubscriberUnsubscribesAndSubscribesACategoryAndANewSessionReadsTheCache()
        {
            using (var h = new BeastHarness())
            {
                TestBeastBehavior b = h.Start();
                Game game = NewGame(h, b);
                IPushSubscriber push = h.Run(game.GetPushSubscriber());
                Assert.Empty(push.Unsubscriptions);
                // Subscribe and Unsubscribe go out with the next batch; the game flushes it.
                h.Run(new SplitRoutine(push.Unsubscribe("gifts"), push.Unsubscribe("news"), b.Beast.Flush()));
                // The second round subscribes to gifts again, so only news stays unsubscribed,
                // both on the client and in the server's handler.
                h.Run(new SplitRoutine(push.Subscribe("gifts"), b.Beast.Flush()));
                Assert.Equal(new[] { "news" }, push.Unsubscriptions);
                Assert.Equal(new[] { "news" }, h.Server.Get<PushHandler>().Unsubscriptions[game.Ref]);
                // Disposing the game ends it before the next client reopens it by ref.
                game.Dispose();

                TestBeastBehavior next = h.Start();
                Game again = h.Run(next.Beast.CreateDefaultGameService().StartGame<Game, Game>(game.Ref, null));
                int batches = h.Server.BatchCount;
                IPushSubscriber cached = h.Run(again.GetPushSubscriber());
                // No new batch means the new session read its subscriptions from the cache.
                Assert.Equal(batches, h.Server.BatchCount);
                Assert.Equal(new[] { "news" }, cached.Unsubscriptions);
            }
        }

        [Fact]
        public void APushCacheOfAnOlderCacheVersionIsNotReadTheServerIsAsked()
        {
            using (var h = new BeastHarness())
            {
                TestBeastBehavior b = h.Start();
                Game game = NewGame(h, b);
                IPushSubscriber push = h.Run(game.GetPushSubscriber());
                h.Run(new SplitRoutine(push.Unsubscribe("news"), b.Beast.Flush()));
                game.Dispose();
                // Raises the game's cache version on the server, making the cache written before
                // it older than the game's current version.
                h.Run(b.Beast.GetImmediateService<GamesService>().IncrementCacheVersion(game.Ref));

                Game again = h.Run(b.Beast.CreateDefaultGameService().StartGame<Game, Game>(game.Ref, null));
                int batches = h.Server.BatchCount;
                Assert.Equal(new[] { "news" }, h.Run(again.GetPushSubscriber()).Unsubscriptions);
                // Exactly one extra batch: the older cache was skipped and the server was asked,
                // and it still answers news.
                Assert.Equal(batches + 1, h.Server.BatchCount);
            }
        }

        [Fact]
        public void PurchaseReachesTheServerWithTheReceiptAndIsUnpaidUnlessTheServerVerifiesIt()
        {
            using (var h = new BeastHarness())
            {
                Game game = NewGame(h, h.Start());
                IInAppPurchase iap = h.Run(game.GetInAppPurchase());
                var metadata = new Dictionary<string, string> { { "offer", "spring" } };
                // The server does not verify receipt-1, so Purchase fails with a service-specific
                // error carrying PurchaseFailedValidation, even though the client reports that
                // platform validation succeeded.
                var error = Assert.Throws<ServiceError>(() => h.Run(iap.Purchase(PurchaseType.Google, "gems.100", "receipt-1", metadata, ValidationStatus.Success)));
                Assert.Equal(ServiceErrorCode.ServiceSpecificError, error.Code);
                Assert.Equal((int)IAPErrorCode.PurchaseFailedValidation, error.ServiceSpecificErrorCode);

                IAPHandler store = h.Server.Get<IAPHandler>();
                // The failed purchase is still recorded; Single asserts exactly one report.
                PurchaseRequest report = store.Purchases.Single();
                // The receipt travels as bytes, and UTF-8 decoding gives back the string that was
                // passed.
                Assert.Equal("receipt-1", Encoding.UTF8.GetString(report.Receipt));
                Assert.Equal("gems.100", report.ProductId);
                Assert.Equal(PurchaseType.Google, report.Type);
                Assert.Equal(metadata, report.Metadata);
                Assert.Equal(ValidationStatus.Success, report.PlatformValidation);
                Assert.Equal(game.Ref, report.GameRef);
                // The report carries the game's ref and its auth token.
                Assert.Equal(game.AuthToken, report.AuthToken);

                // Pays makes the server verify receipt-2, so the next Purchase succeeds, and it
                // does so with null metadata.
                store.Pays("receipt-2");
                h.Run(iap.Purchase(PurchaseType.Apple, "gems.100", "receipt-2", null, ValidationStatus.Success));
                Assert.Equal(2, store.Purchases.Count);
            }
        }

        [Fact]
        public void ProfanityFilterMasksTheListedWordsAndIsProfaneTellsThemFromCleanText()
        {
            using (var h = new BeastHarness())
            {
                IProfanityFilter filter = h.Start().CreateProfanityService();
                // Each listed word, whatever its case, becomes asterisks, while the rest of the
                // text is kept.
                Assert.Equal("Oh ****, the **** door!", h.Run(filter.FilterProfanity("Oh heck, the DARN door!")).CleanedMessage);
                Assert.True(h.Run(filter.IsProfane("what the frak")));
                Assert.False(h.Run(filter.IsProfane("a clean hello")));
            }
        }

        [Fact]
        public void GetWorkbookGivesTheTitleSheetsAndTimeTheServerHoldsAndAnUnknownIdEndsWithTheServersError()
        {
            using (var h = new BeastHarness())
            {
                var google = new GoogleAPIAdapter(h.Start().Beast);
                GoogleAPIService.Workbook book = h.Run(google.GetWorkbook("YOUR_GOOGLE_SHEET_FILE_ID"));
                Assert.Equal("Beast API test", book.Title);
                // Keys are sorted because the dictionary's order is not fixed.
                Assert.Equal(new[] { "Sheet1", "Sheet2" }, book.Sheets.Keys.OrderBy(k => k));
                // A sheet's content arrives as comma-separated text, one newline-ended row per
                // line.
                Assert.Equal("col1,col2,col4\nfads,asdf,ddd\nadfs,3,1\n", book.Sheets["Sheet2"]);
                Assert.Equal(new System.DateTime(2015, 3, 12, 9, 41, 7, System.DateTimeKind.Utc), book.LastModified);

                // An unknown id ends in UnrecoverableError with ResourceDoesNotExist, and the
                // server's message names the id.
                var unknown = Assert.Throws<UnrecoverableError>(() => h.Run(google.GetWorkbook("no-such-file")));
                Assert.Equal(ErrorCode.ResourceDoesNotExist, unknown.Reason);
                Assert.Contains("no-such-file", unknown.ServiceError.Msg);
            }
        }
    }
}
