/*
 * Exercises the client's game lifecycle end to end against a test server. It covers creating and
 * starting games, applying actions, session events, account linkage, linked-game presence caching,
 * internal resets and session recording. Each test builds a BeastHarness in a using block, starts
 * one or more client behaviors with h.Start, and drives client routines to completion with h.Run,
 * which surfaces their failures as exceptions that Assert.Throws can catch. Server-side effects
 * are checked through the GamesHandler's stored copy of a game, reached by the Stored helper;
 * client-side effects are checked on the returned Game objects. The Game alias binds every generic
 * game call to one implementation backed by PTree objects.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BeastServer;
using Dalrovik.Beast;
using Dalrovik.Beast.Accounts;
using Dalrovik.Beast.Internal;
using Dalrovik.Guts.PTree;
using Dalrovik.Platform.Coroutines;
using Dalrovik.Tests.BeastTest;
using Thrift.Protocol;
using Thrift.Transport;
using Xunit;
using Action = Dalrovik.Beast.Action;
using GamePresence = Dalrovik.Beast.Games.GamePresence;
using GameSessionEvent = Dalrovik.Beast.Games.GameSessionEvent;
using GetActionHistoryResponse = Dalrovik.Beast.Games.GetActionHistoryResponse;
using UpdateGamePresenceRequest = Dalrovik.Beast.Games.UpdateGamePresenceRequest;
using Game = Dalrovik.Beast.Internal.GameImpl<Dalrovik.Beast.Internal.PTreeGameObjectImpl>;

namespace Dalrovik.Tests
{
    public class GamesTests
    {
        /// <summary>
        /// Creates a game through the default game service, with a null second argument and an
        /// optional birthday, and runs the routine to completion.
        /// </summary>
        private static Game NewGame(BeastHarness h, TestBeastBehavior b, string name, DateTime? birthday = null)
        {
            return h.Run(b.Beast.CreateDefaultGameService().NewGame<Game, Game>(name, null, birthday));
        }

        /// <summary>
        /// Looks up the server's stored copy of the game by its Ref, so a test can check what
        /// actually reached the server rather than the client's view.
        /// </summary>
        private static GamesHandler.StoredGame Stored(BeastHarness h, Game game)
        {
            return h.Server.Get<GamesHandler>().Find(game.Ref);
        }

        [Fact]
        public void NewGameGivesARefTheDisplayNameAndItsAuth()
        {
            using (var h = new BeastHarness())
            {
                TestBeastBehavior b = h.Start();
                var birthday = new DateTime(1978, 8, 23, 0, 0, 0, DateTimeKind.Utc);
                Game game = NewGame(h, b, "Hero", birthday);
                Assert.False(string.IsNullOrEmpty(game.Ref.Key));
                Assert.Equal("Hero", game.DisplayName);
                Assert.Equal(birthday, game.Birthday);
                // The device account is keyed by provider name "d" and this install's ID, and
                // right after creation it is the single linked account and auth entry.
                var device = new AccountRef("d", b.Beast.DeviceInfo.InstallId);
                Assert.Equal(device, game.Auth.Single().AccountRef);
                Assert.False(string.IsNullOrEmpty(game.Auth.Single().AuthToken));
                Assert.False(string.IsNullOrEmpty(game.AuthToken));
                Assert.Equal(device, game.DeviceAccount.Ref);
                Assert.Equal(new[] { device }, game.LinkedAccounts);
                Assert.True(game.Online);
                Assert.False(game.PreviousSessionWasOtherDevice);
            }
        }

        [Fact]
        public void ASecondInstallStartsTheGameAndGetGameLoadsItReadOnly()
        {
            using (var h = new BeastHarness())
            {
                TestBeastBehavior first = h.Start();
                Game game = NewGame(h, first, "Hero");
                // The action is applied before the second install exists, so it is server state
                // that the second install must load.
                h.Run(game.ApplyActions(new List<Action> { new Action("levelUp", "hero", new SetStateChange("level", 2)) }, true));

                // A second client behavior in the same harness, told apart from the first only by
                // its install ID.
                TestBeastBehavior second = h.Start<TestBeastBehavior>(o => o.InstallId = "second-install");
                Game started = h.Run(second.Beast.CreateDefaultGameService().StartGame<Game, Game>(game.Ref, new List<string> { "hero" }));
                Assert.True(started.Online);
                Assert.Equal("Hero", started.DisplayName);
                Assert.Equal(new AccountRef("d", "second-install"), started.DeviceAccount.Ref);
                // The links of other devices are dropped on this device.
                Assert.Equal(new[] { started.DeviceAccount.Ref }, started.LinkedAccounts);
                // Sequence 1 means the one earlier action is counted; level 2 comes from the
                // server, not from this client.
                Assert.True(started.PreviousSessionWasOtherDevice);
                Assert.Equal(1, started.CurrentActionSequence);
                Assert.Equal(2, started.Objects["hero"].Data.Get<int>("level"));

                // GetGame from the first install returns an offline copy; unlike the started game,
                // it lists both devices' accounts, in link order.
                Game readOnly = h.Run(first.Beast.CreateDefaultGameService().GetGame<Game, Game>(game.Ref, new List<string> { "hero" }));
                Assert.False(readOnly.Online);
                Assert.Equal("Hero", readOnly.DisplayName);
                Assert.Equal(new[] { game.DeviceAccount.Ref, started.DeviceAccount.Ref }, readOnly.LinkedAccounts);
                Assert.Equal(2, readOnly.Objects["hero"].Data.Get<int>("level"));
                // A read-only game refuses ApplyActions at the call itself, before any routine
                // runs.
                Assert.Throws<InvalidOperationException>(() => readOnly.ApplyActions(new List<Action> { new Action("levelUp", "hero", new SetStateChange("level", 3)) }));
            }
        }

        [Fact]
        public void ActionsOfEveryKindChangeTheObjectAndReachTheServerWithTheSequenceIdAndRefreshReadsThemBack()
        {
            using (var h = new BeastHarness())
            {
                TestBeastBehavior b = h.Start();
                Game game = NewGame(h, b, "Hero");
                var actions = new List<Action>
                {
                    new Action("stats", "hero", new SetStateChange("stats.hp", 10), new SetMultiStateChange("stats", "mp", 5, "name", "Ann"),
                        new RemoveStateChange("stats.name"), new RemoveSafeStateChange("stats.mp")),
                    new Action("loot", "hero", new AppendStateChange("bag", "sword"), new AppendStateChange("bag", "shield"),
                        new AppendStateChange("bag", "potion"), new AppendStateChange("bag", "key")),
                    new Action("use", "hero", new PopFrontStateChange("bag"), new PopBackStateChange("bag"),
                        new RemoveFromSetStateChange("bag", "shield")),
                };
                // The same changes are replayed on a local PTree to get the expected state. In
                // stats, hp is set to 10 and mp and name are added, then name and mp are removed,
                // leaving only hp 10. The bag gets sword, shield, potion and key; popping the
                // front and back leaves shield and potion, and removing shield leaves only potion.
                var hero = new PTree();
                foreach (Action action in actions)
                {
                    foreach (BaseStateChange change in action.Changes) change.Apply(hero);
                }
                Assert.Equal("{\"stats\":{\"hp\":10},\"bag\":[\"potion\"]}", hero.ToJson());

                h.Run(game.ApplyActions(actions, true));
                // Three actions leave the sequence at 3; the server numbers them 0, 1 and 2, so
                // the later heal gets ID 3.
                Assert.Equal(3, game.CurrentActionSequence);
                h.Run(game.ApplyActions(new List<Action> { new Action("heal", "hero", new SetStateChange("stats.hp", 12)) }, true));
                // The local expectation is updated by hand so that the Refresh below can be
                // compared against it.
                hero.Set("stats.hp", 12);

                GetActionHistoryResponse history = h.Run(b.Beast.GetImmediateService<GamesService>().GetGameActionHistory(
                    b.Beast.Environment.CurrentClientVersion.Version, game.Ref, false, 0));
                Assert.Equal(new long[] { 0, 1, 2, 3 }, history.Actions.Select(a => a.ActionSequenceId));
                Assert.Equal(new[] { "stats", "loot", "use", "heal" }, history.Actions.Select(a => a.Action.Name));

                h.Run(game.Refresh("hero"));
                Assert.Equal(hero.ToJson(), game.Objects["hero"].Data.ToJson());
            }
        }

        [Fact]
        public void ActionsOfTwoGamesQueuedInOneFrameReachEachItsOwnGame()
        {
            using (var h = new BeastHarness())
            {
                TestBeastBehavior b = h.Start();
                Game hero = NewGame(h, b, "Hero");
                Game rogue = NewGame(h, b, "Rogue");
                // Both games' actions are queued without the second argument and flushed in the
                // same SplitRoutine, so one flush carries the actions of two games; each server
                // copy must hold only its own.
                h.Run(new SplitRoutine(
                    hero.ApplyActions(new List<Action> { new Action("levelUp", "hero", new SetStateChange("level", 2)) }),
                    rogue.ApplyActions(new List<Action> { new Action("hide", "rogue", new SetStateChange("hidden", true)) }),
                    b.Beast.Flush()));
                Assert.Equal(new[] { "levelUp" }, Stored(h, hero).Actions.Select(a => a.Action.Name));
                Assert.Equal(new[] { "hide" }, Stored(h, rogue).Actions.Select(a => a.Action.Name));
            }
        }

        [Fact]
        public void WhatTheCodeRefusesIsNotSentAndAnUnknownGameDoesNotStart()
        {
            using (var h = new BeastHarness())
            {
                TestBeastBehavior b = h.Start();
                Game game = NewGame(h, b, "Hero");
                // An empty action list and an action with no changes both throw at the call, not
                // when run.
                Assert.Throws<InvalidOperationException>(() => game.ApplyActions(new List<Action>()));
                Assert.Throws<InvalidOperationException>(() => game.ApplyActions(new List<Action>
                    { new Action("a", "hero", new SetStateChange("x", 1)), new Action("b", "hero") }));
                // With the device provider disabled, NewGame throws as well, so only the first
                // game may exist on the server.
                b.Beast.SetAccountProviderEnabled(DeviceAccountProvider.ProviderName, false);
                Assert.Throws<InvalidOperationException>(() => b.Beast.CreateDefaultGameService().NewGame<Game, Game>("Other", null));
                h.Run(b.Beast.Flush());
                // The flush shows that nothing refused above was queued: the stored game has no
                // actions.
                Assert.Empty(Stored(h, game).Actions);
                Assert.Single(h.Server.Get<GamesHandler>().Games);

                b.Beast.SetAccountProviderEnabled(DeviceAccountProvider.ProviderName, true);
                // A ref the server does not know makes StartGame fail with ResourceDoesNotExist.
                var unknown = Assert.Throws<UnrecoverableError>(() =>
                    h.Run(b.Beast.CreateDefaultGameService().StartGame<Game, Game>(new Dalrovik.Beast.Games.GameRef("no-such-game"), null)));
                Assert.Equal(ErrorCode.ResourceDoesNotExist, unknown.Reason);
            }
        }

        [Fact]
        public void ActionsAtAnotherSequenceIdEndOutOfSyncAndTheCallQueuedWithThemIsCancelled()
        {
            using (var h = new BeastHarness())
            {
                TestBeastBehavior b = h.Start();
                TestGame game = h.Run(IGameServiceFactory.CreateGameService<TestGameService>(b.Beast).NewGame("Hero"));
                // Moving the client's last action ID to 7 makes its next action's sequence
                // disagree with the server's, which holds no actions.
                game.OverrideLastActionId(7);
                IRoutine actions = game.ApplyActions(new List<Action> { new Action("levelUp", "hero", new SetStateChange("level", 2)) });
                h.Frame();
                // The ping is created one frame after the actions; the test expects it to be
                // cancelled once they fail out of sync, and the server to keep no action.
                IRoutine ping = b.Beast.GetImmediateService<CoreService>().Ping();

                var outOfSync = Assert.Throws<UnrecoverableError>(() => h.Run(actions));
                Assert.Equal(ErrorCode.ClientOutOfSync, outOfSync.Reason);
                Assert.Throws<CancelledException>(() => h.Run(ping));
                Assert.Empty(Stored(h, game).Actions);
            }
        }

        [Fact]
        public void AfterTheLoggedOutEventACallInThatSessionIsNotAuthorizedAndANewSessionIs()
        {
            using (var h = new BeastHarness())
            {
                TestBeastBehavior b = h.Start();
                Game game = NewGame(h, b, "Hero");
                // Logout ends the session, so the same Game's later call is refused with
                // ClientNotAuthorized.
                h.Run(game.Logout());
                var refused = Assert.Throws<UnrecoverableError>(() => h.Run(game.ChangeDisplayName("Heroine")));
                Assert.Equal(ErrorCode.ClientNotAuthorized, refused.Reason);

                // StartGame opens a new session for the same Ref, and the rename made through it
                // reaches the server.
                Game again = h.Run(b.Beast.CreateDefaultGameService().StartGame<Game, Game>(game.Ref, null));
                h.Run(again.ChangeDisplayName("Heroine"));
                Assert.Equal("Heroine", Stored(h, game).Game.DisplayName);
            }
        }

        [Fact]
        public void ChangeDisplayNameAndAgeCheqPinReadBackOnRefresh()
        {
            using (var h = new BeastHarness())
            {
                TestBeastBehavior b = h.Start();
                Game game = NewGame(h, b, "Hero");
                // The changes go through a second, started instance; Refresh on the first must
                // pull them from the server.
                Game again = h.Run(b.Beast.CreateDefaultGameService().StartGame<Game, Game>(game.Ref, null));
                h.Run(again.ChangeDisplayName("Heroine"));
                h.Run(again.AssociateWithAgeCheq("4321"));
                Assert.Equal("Heroine", again.DisplayName);
                Assert.Equal("4321", again.AgeCheqPin);

                h.Run(game.Refresh());
                Assert.Equal("Heroine", game.DisplayName);
                Assert.Equal("4321", game.AgeCheqPin);
            }
        }

        [Fact]
        public void SyncAccountLinkagesLinksTheEnabledProvidersAndUnlinksTheDisabledOnes()
        {
            using (var h = new BeastHarness())
            {
                // The fake social provider is enabled from the start but is linked only once
                // SyncAccountLinkages runs.
                TestBeastBehavior b = h.Start<TestBeastBehavior>(o => o.WithFakeProvider = true);
                Game game = NewGame(h, b, "Hero");
                var device = new AccountRef("d", b.Beast.DeviceInfo.InstallId);
                var fake = new AccountRef("fake", b.Beast.DeviceInfo.InstallId);
                Assert.Equal(new[] { device }, game.LinkedAccounts);

                h.Run(game.SyncAccountLinkages());
                // The linked order is device then fake, on the client, in its auth list and on the
                // server.
                Assert.Equal(new[] { device, fake }, game.LinkedAccounts);
                Assert.Equal(new[] { device, fake }, game.Auth.Select(a => a.AccountRef));
                Assert.Equal(new[] { device, fake }, Stored(h, game).Game.LinkedAccounts);

                // Disabling the provider and syncing again unlinks it on both sides.
                b.Beast.SetAccountProviderEnabled(FakeSocialAccountProvider.ProviderName, false);
                h.Run(game.SyncAccountLinkages());
                Assert.Equal(new[] { device }, game.LinkedAccounts);
                Assert.Equal(new[] { device }, Stored(h, game).Game.LinkedAccounts);
            }
        }

        [Fact]
        public void PauseUnpauseAndQuitSendTheSessionEventsAndQuitLogsOut()
        {
            using (var h = new BeastHarness())
            {
                TestBeastBehavior b = h.Start();
                Game game = NewGame(h, b, "Hero");
                // This list is the server's live record, so later assertions see events as they
                // arrive.
                List<GameSessionEvent> events = Stored(h, game).SessionEvents;

                // Pausing records Backgrounded by the time the engine coroutine ends, so it is
                // checked straight away.
                RunToEnd(b.OnApplicationPause(true));
                Assert.Equal(new[] { GameSessionEvent.Backgrounded }, events);
                RunToEnd(b.OnApplicationPause(false));
                // Foregrounded arrives later, so the test waits with a predicate routine until two
                // events are stored.
                h.Run(new PredicateRoutine(() => events.Count == 2));
                Assert.Equal(GameSessionEvent.Foregrounded, events[1]);

                // Quit logs out without running the harness: the flag and the LoggedOut event are
                // both in place immediately.
                b.OnApplicationQuit();
                Assert.True(game.IsLoggedOut);
                Assert.Equal(new[] { GameSessionEvent.Backgrounded, GameSessionEvent.Foregrounded, GameSessionEvent.LoggedOut }, events);

                // Logged out: nothing more is sent.
                h.Run(game.Logout());
                // After logout, a further Logout and a pause add no event, leaving the count at 3.
                RunToEnd(b.OnApplicationPause(true));
                Assert.Equal(3, events.Count);
            }
        }

        /// <summary>
        /// Drains an engine coroutine by calling MoveNext until it ends, without running the
        /// harness; yielded values are ignored.
        /// </summary>
        private static void RunToEnd(System.Collections.IEnumerator engineCoroutine)
        {
            while (engineCoroutine.MoveNext()) { }
        }

        [Fact]
        public void GetLinkedGamesListsTheGamesOfTheAccountsAndKeepsTheirPresencesInItsCacheFile()
        {
            using (var h = new BeastHarness())
            {
                TestBeastBehavior b = h.Start();
                Game one = NewGame(h, b, "One");
                NewGame(h, b, "Two");
                // Theirs belongs to another install's device account, so it must not appear among
                // this device's linked games.
                NewGame(h, h.Start<TestBeastBehavior>(o => o.InstallId = "other-install"), "Theirs");
                var games = b.Beast.GetImmediateService<GamesService>();
                Dalrovik.Beast.Core.Version version = b.Beast.Environment.CurrentClientVersion.Version;
                // Only One gets a presence, with level 3.
                h.Run(games.UpdateGamePresence(new UpdateGamePresenceRequest(3, one.Auth, one.AuthToken, one.Ref, version, "{\"level\":3}")));

                List<ILinkedGame> linked = h.Run(b.Beast.CreateDefaultGameService().GetLinkedGames());
                Assert.Equal(new[] { "One", "Two" }, linked.Select(g => g.DisplayName));
                Assert.Equal(one.DeviceAccount.Ref, linked[0].Accounts.Single().Ref);
                Assert.Equal(3, linked[0].CachedState.Get<int>("level"));
                // Two has no presence, so its cached state is empty.
                Assert.Empty(linked[1].CachedState);

                // The cache file must hold exactly one presence, One's, with its state string
                // unchanged.
                using (StreamReader file = new FilePersistenceStrategy(b.Beast, "linkedgamespresence.oc").CreateReader())
                {
                    GamePresence cached = ObjectCache.Load<GamePresence>(new TStreamTransport(file.BaseStream, null)).Single();
                    Assert.Equal(one.Ref, cached.Ref);
                    Assert.Equal("{\"level\":3}", cached.CachedState);
                }

                // The cached presence is not older than the game's last play, so it is used and the
                // server's newer one is not asked for.
                h.Run(games.UpdateGamePresence(new UpdateGamePresenceRequest(3, one.Auth, one.AuthToken, one.Ref, version, "{\"level\":4}")));
                linked = h.Run(b.Beast.CreateDefaultGameService().GetLinkedGames());
                Assert.Equal(3, linked[0].CachedState.Get<int>("level"));
            }
        }

        [Fact]
        public void InternalGameServiceResetsAGameToAStateAndToTheDefaultState()
        {
            using (var h = new BeastHarness())
            {
                TestBeastBehavior b = h.Start();
                Game game = NewGame(h, b, "Hero");
                GameServiceImpl service = IGameServiceFactory.CreateGameService<GameServiceImpl>(b.Beast);
                var include = new List<string> { "hero" };
                PTree hero = PTree.Parse("{\"level\":7,\"bag\":[\"map\"]}");

                // The reset replaces the hero object with the given tree; reading it back through
                // GetGame shows the server kept it exactly.
                h.Run(((IInternalGameService)service).ResetGameToState(game.Ref, new Dictionary<string, PTree> { { "hero", hero } }));
                Assert.Equal(hero.ToJson(), h.Run(service.GetGame<Game, Game>(game.Ref, include)).Objects["hero"].Data.ToJson());

                h.Run(((IInternalGameService)service).ResetGameToDefaultState(game.Ref));
                // The default state has no objects at all, so even the requested hero is absent.
                Assert.Empty(h.Run(service.GetGame<Game, Game>(game.Ref, include)).Objects);
            }
        }

        [Fact]
        public void GameSessionRecorderWritesASessionFileThatReadsBackRequestByRequest()
        {
            using (var h = new BeastHarness())
            {
                TestBeastBehavior b = h.Start();
                // The recorder is created before NewGame so that the login and NewGame requests
                // are captured.
                var recorder = new GameSessionRecorderListener(b.Beast);
                Game game = NewGame(h, b, "Hero");
                h.Run(game.ApplyActions(new List<Action> { new Action("levelUp", "hero", new SetStateChange("level", 2)) }, true));
                // The error is reported between ApplyActions and Logout, which fixes its place in
                // the recorded order.
                recorder.EncounteredCriticalError(new InvalidOperationException("lost"));
                h.Run(game.Logout());

                // The file name begins with the game key followed by two underscores and ends in
                // .session; Single demands exactly one such file.
                string file = Directory.GetFiles(Path.Combine(UnityEngine.Application.persistentDataPath, "beast"), game.Ref.Key + "__*.session").Single();
                var calls = new List<string>();
                using (FileStream stream = File.OpenRead(file))
                {
                    var protocol = new TBinaryProtocol(new TStreamTransport(stream, null));
                    // The file must open with this exact 64-bit value; recorded events then follow
                    // back to back until the end of the stream.
                    Assert.Equal(2373661921249390832L, protocol.ReadI64());
                    while (stream.Position < stream.Length)
                    {
                        var recorded = new Dalrovik.Beast.Instrumentation.ClientEvent();
                        recorded.Read(protocol);
                        // Each recorded event holds either a runtime error or a service request;
                        // errors are matched by their message text.
                        if (recorded.RuntimeError != null)
                        {
                            Assert.Contains("lost", recorded.RuntimeError.Message);
                            calls.Add("error");
                            continue;
                        }
                        calls.Add(recorded.ServiceRequest.ServiceName + "/" + recorded.ServiceRequest.MethodName);
                        // Only the NewGame response carries the game ref that the recorder's
                        // helper extracts.
                        if (recorded.ServiceRequest.MethodName == "NewGame")
                        {
                            Assert.Equal(game.Ref, recorder.GetLoginGameRefFromResponse(recorded.ServiceRequest));
                        }
                    }
                }
                // Logout shows up as games/GameSessionEvent, after the error.
                Assert.Equal(new[] { "accounts/Login", "games/NewGame", "games/ApplyActions", "error", "games/GameSessionEvent" }, calls);
            }
        }
    }
}
