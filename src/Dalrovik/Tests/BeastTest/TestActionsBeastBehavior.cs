/*
 * Integration test that drives a test game service through the client. It creates, lists and
 * starts games, applies generated actions, and queues many sends at once, including ones that wait
 * for pre-send or two frames and one forced NoConnection failure. It then forces a ClientOutOfSync
 * failure and checks that the queued work errors or is cancelled and that the root handler sees
 * it. After that it resets the client and a game, and finally logs into the dalrovik provider to
 * read friends. Each step yields on request routines and reads their Return only afterwards;
 * MakeActions supplies every batch of actions and the object names they touch.
 */
using Dalrovik.Beast;
using Dalrovik.Beast.Games;
using Dalrovik.Guts.PTree;
using Dalrovik.Platform.Coroutines;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Action = Dalrovik.Beast.Action;
using SetStateChange = Dalrovik.Beast.SetStateChange;
using RemoveFromSetStateChange = Dalrovik.Beast.RemoveFromSetStateChange;
using SetMultiStateChange = Dalrovik.Beast.SetMultiStateChange;
using RemoveStateChange = Dalrovik.Beast.RemoveStateChange;
using AppendStateChange = Dalrovik.Beast.AppendStateChange;

namespace Dalrovik.Tests.BeastTest {

    class TestActionsBeastBehavior : TestBaseBeastBehavior
    {
        public TestActionsBeastBehavior() {}

        protected override IEnumerator HandleTest() {
            this.Beast.Environment.Logger.Debug("starting good attempts");
            yield return TestGameAdapter();
            yield return TestGameAdapterBirthday();
            this.Beast.Environment.Logger.Debug("starting bad attempts");
            yield return ForceFailure();
            // Cleared before ResetBeast so that errors in later steps do not reach ForceFailure's
            // handler and its ClientOutOfSync checks.
            this.Beast.RootLevelExceptionHandler = null;
            ResetBeast();
            this.Beast.Environment.Logger.Debug("starting reset game");
            yield return TestResetGame();
            this.Beast.Environment.Logger.Debug("testing social friends");
            yield return TestDalrovikSocialGetFriends();
            Pass();
        }

        /// <summary>
        /// Queued into the big SplitRoutine in TestGameAdapter as the last item, so its batch is
        /// applied after the other queued sends have had two frames to start.
        /// </summary>
        IEnumerator WaitTwoFramesThenSendActions(TestGame game) {
            // this method will be queued up, then wait 2 frames, then send actions.
            yield return null;
            yield return null;

            var actions = new List<Action>();
            var objNames = new List<string>();
            MakeActions(out actions, out objNames);
            yield return game.ApplyActions(actions);
        }

        // queue up some things that will wait for pre-send then send actions
        IEnumerator WaitForPreSendThenSendActions(TestGame game) {
            // Resumes only once the client reaches pre-send, so these actions are applied at that
            // point rather than when the routine is started.
            yield return this.Beast.WaitForPreSend();
            this.Beast.Environment.Logger.Debug("Presend hit");
            var actions = new List<Action>();
            var objNames = new List<string>();
            MakeActions(out actions, out objNames);
            yield return game.ApplyActions(actions);
        }

        /// <summary>
        /// NewGame without a birthday must leave Birthday empty; passing one as the third argument
        /// must store it.
        /// </summary>
        IEnumerator TestGameAdapterBirthday() {
            TestGameService gamesService = IGameServiceFactory.CreateGameService<TestGameService>(this.Beast);

            var newGameReq = gamesService.NewGame("my profile name");
            yield return newGameReq;
            var newGame = newGameReq.Return.Value;
            if (newGame.Birthday.HasValue) {
                Fail("should not have birthday when not provided to NewGame");
            }

            // DateTime.Equals compares ticks and ignores Kind, so the returned value must hold the
            // same instant down to the tick.
            var bday = new DateTime(1978, 8, 23, 0, 0, 0, 0, DateTimeKind.Utc);
            newGameReq = gamesService.NewGame("my profile name2", null, bday);
            yield return newGameReq;
            newGame = newGameReq.Return.Value;
            if (!newGame.Birthday.HasValue) {
                Fail("should have birthday set on new profile");
            }
            if (!bday.Equals(newGame.Birthday.Value)) {
                Fail("birthdays should match: {0}, {1}", bday, newGame.Birthday.Value);
            }
        }


        IEnumerator TestGameAdapter() {
            TestGameService gamesService = IGameServiceFactory.CreateGameService<TestGameService>(this.Beast);

            // Before any game is made, only a response is required; the count is checked after the
            // two NewGame calls.
            var linked = gamesService.GetLinkedGames();
            yield return linked;
            if (!linked.Return) {
                Fail("missing response");
            }

            var newGame = gamesService.NewGame("my profile name");
            var newGame2 = gamesService.NewGame("my profile name 2");
            // Both NewGame requests are waited on through one SplitRoutine, and their Return
            // values are read only after it ends.
            yield return new SplitRoutine(newGame, newGame2);

            if (!newGame.Return || !newGame2.Return) {
                Fail("bad response");
            }

            linked = gamesService.GetLinkedGames();
            yield return linked;
            // Expects exactly the two games created just above.
            if (!linked.Return || linked.Return.Value.Count != 2) {
                Fail("missing or bad response");
            }

            // start game right away before anything has been played out.
            newGame = gamesService.StartGame(newGame.Return.Value.Ref);
            yield return newGame;
            if (!newGame.Return) {
                Fail("bad response");
            }

            var actions = new List<Action>();
            var objNames = new List<string>();
            MakeActions(out actions, out objNames);

            var game = newGame.Return.Value;
            // Not yielded: GetGame is requested straight after and must still report one object
            // per generated name.
            game.ApplyActions(actions);

            var gameReq = gamesService.GetGame(game.Ref, objNames);
            yield return gameReq;
            var gameUpdated = gameReq.Return.Value;

            // Each action targets one object, so with 7 generated actions, 7 objects must come
            // back.
            if (gameUpdated.Objects.Count != objNames.Count) {
                Fail("missing objects");
            }

            this.Beast.Environment.Logger.Debug("starting queued sends");

            // and make a lot of actions at once!
            // this tests queue'ing of actions from the client in general...

            var toSend = new List<object>();
            // For i = 2, 4, 6 and 8, a Flush and a GetGame are queued before that batch. The list
            // thus gets 10 ApplyActions, 4 Flushes and 4 GetGames, 18 items before the extras
            // below, and 23 in all.
            for (int i = 0; i < 10; ++i) {
                actions = new List<Action>();
                objNames = new List<string>();
                MakeActions(out actions, out objNames);
                if (i != 0 && i % 2 == 0) {
                    toSend.Add(game.Flush());
                    toSend.Add(gamesService.GetGame(game.Ref));
                    toSend.Add(game.ApplyActions(actions));
                }
                else {
                    toSend.Add(game.ApplyActions(actions));
                }
            }

            toSend.Add(gamesService.GetGame(game.Ref));
            toSend.Add(gamesService.GetGame(game.Ref));

            // and two more things:
            // 1. wait for presend, then actions
            toSend.Add(new MethodRoutine(WaitForPreSendThenSendActions(game)));
            // 2. get state
            toSend.Add(gamesService.GetGame(game.Ref));
            // and 3. fire actions off the next frame
            int requestCountBefore = this.Beast.ServerRequestCount;
            toSend.Add(new MethodRoutine(WaitTwoFramesThenSendActions(game)));
            // Only the next request is made to fail, with NoConnection; later requests go through
            // the wrapped connection as normal.
            testConnection.MakeNextRequestFail(ServerResponseStatus.NoConnection);

            // should get response for last actions from previous games
            yield return new SplitRoutine(toSend);

            if (this.Beast.ServerRequestCount != requestCountBefore + 2) {
                Fail("Should only have made one extra request after the forced failure");
            }

            // if we get the state now, it should have all objNames
            newGame = gamesService.StartGame(newGame.Return.Value.Ref);
            // StartGame hands back the game with no objects loaded. Each Refresh of one name must
            // add exactly one object, so after name i the count is i + 1. objNames now holds the
            // last batch from the loop: object0 up to at most object8.
            yield return newGame;
            game = newGame.Return.Value;
            if (game.Objects.Count != 0) {
                Fail("wrong count");
            }

            for (int i = 0; i < objNames.Count; ++i) {
                yield return game.Refresh(objNames[i]);
                if (game.Objects.Count != (i + 1)) {
                    Fail("wrong count");
                }
            }
        }


        /// <summary>
        /// Applies one batch normally, then breaks the action id sequence. Three further
        /// ApplyActions must each fail with UnrecoverableError ClientOutOfSync, a Ping and a Flush
        /// queued with them must each end in CancelledException, and the root handler must also see
        /// a ClientOutOfSync error.
        /// </summary>
        IEnumerator ForceFailure() {
            TestGameService gamesService = IGameServiceFactory.CreateGameService<TestGameService>(this.Beast);

            var newGame = gamesService.NewGame("my profile name");
            yield return newGame;
            var actions = new List<Action>();
            var objNames = new List<string>();
            MakeActions(out actions, out objNames);

            var game = newGame.Return.Value;
            // first send actions
            yield return game.ApplyActions(actions, true);

            // After this override, the checks below require each following ApplyActions to fail
            // with ClientOutOfSync.
            game.OverrideLastActionId(235879235);

            var toSend = new List<object>();
            int realExceptions = 0;
            // should get exception here
            for (int i=0; i<3; ++i) {
                actions = new List<Action>();
                objNames = new List<string>();
                MakeActions(out actions, out objNames);
                // Catch turns the expected UnrecoverableError into a count; any other Reason calls
                // Fail.
                toSend.Add(new ExceptionRoutine(game.ApplyActions(actions, true)).Catch<UnrecoverableError>(e => {
                    if (e.Reason != ErrorCode.ClientOutOfSync) { Fail("wrong error"); }
                    ++realExceptions;
                }));
            }
            int hitCancel = 0;
            // This Ping and the Flush below must both be cancelled, which gives hitCancel 2.
            toSend.Add(new ExceptionRoutine(this.Beast.GetImmediateService<CoreService>().Ping()).Catch<CancelledException>(e => { ++hitCancel; }));
            toSend.Add(new ExceptionRoutine(game.Flush()).Catch<CancelledException>(e => { ++hitCancel; }));

            bool caughtRoot = false;
            // Set before the SplitRoutine runs. Any exception type other than UnrecoverableError,
            // or another Reason, fails the test.
            this.Beast.RootLevelExceptionHandler = e => {
                if (!(e is UnrecoverableError)) {
                    Fail(string.Format("wrong exception type at root level: {0}", e.GetType().ToString()));
                }
                if ((e as UnrecoverableError).Reason != ErrorCode.ClientOutOfSync) { Fail("wrong error in root"); }
                caughtRoot = true;
            };

            yield return new SplitRoutine(toSend);

            if (realExceptions != 3) {
                Fail("did not get ClientOutOfSync exception");
            }
            if (hitCancel != 2) {
                Fail("did not get 2 cancelled exceptions");
            }
            if (!caughtRoot) {
                Fail("should have had root exception");
            }

            // Cleared so the handler's checks do not apply to later steps.
            this.Beast.RootLevelExceptionHandler = null;
        }

        /// <summary>
        /// Only requires that ResetGameToDefaultState and the following StartGame complete; their
        /// results are not inspected.
        /// </summary>
        IEnumerator TestResetGame() {
            TestGameService gamesService = IGameServiceFactory.CreateGameService<TestGameService>(this.Beast);

            var newGame = gamesService.NewGame("my profile name");
            yield return newGame;

            GameRef gameRef = newGame.Return.Value.Ref;

            yield return gamesService.ResetGameToDefaultState(gameRef);

            newGame = gamesService.StartGame(gameRef);
            yield return newGame;
        }

        IEnumerator TestDalrovikSocialGetFriends() {
            // Set before ResetBeast so the rebuilt client has the dalrovik provider this lookup
            // needs.
            this.EnableDalrovikSocialService = true;
            ResetBeast();

            // FirstOrDefault gives null when no provider has the service name dalrovik, and Fail
            // then throws before Login is reached.
            var dalrovikProvider = this.Beast.AccountProviders.FirstOrDefault(p => p.Ref.ServiceName == "dalrovik");
            if (dalrovikProvider == null) {
                Fail("dalrovik provider not enabled");
            }
            var accountReq = dalrovikProvider.Login();
            yield return accountReq;
            var account = accountReq.Return.Value;

            var friendsResult = account.GetFriends();
            yield return friendsResult;
            if (friendsResult == null || !friendsResult.Return) {
                Fail("missing response");
            }
            if (friendsResult.Return.Value.Count == 0) {
                Fail("no friends returned");
            }
            // Compares by service id against the logged-in account, so the user must not appear in
            // their own friends list.
            if (friendsResult.Return.Value.Any(f=> f.Ref.ServiceId == account.Ref.ServiceId)) {
                Fail("you cant be your own friend");
            }
        }

        /// <summary>
        /// Builds 5 to 9 actions, since the integer Range excludes its upper bound. There is one
        /// action per object named object0, object1 and so on, each with the same fixed changes,
        /// and the names are returned in matching order.
        /// </summary>
        void MakeActions(out List<Action> actions, out List<string> objNames)
        {
            actions = new List<Action>();
            objNames = new List<string>();

            int numObjs = UnityEngine.Random.Range(5, 10);
            for (int i = 0; i < numObjs; ++i) {
                string objName = string.Format("object{0}", i);
                var action = new Action("testaction", objName);
                objNames.Add(objName);

                // build a fixed list of operations and make sure they apply correctly.
                int opCount = 7;
                // j runs from 0 to 6, which gives eight changes per action because case 5 adds
                // two.
                for (int j = 0; j < opCount; ++j) {
                    var operation = j;
                    switch (operation) {
                        case 0:
                            // Sets foo.bar to a map whose asdf entry is the list 1, 2, "foo"; case
                            // 1 removes values at that path.
                            action.Changes.Add(new SetStateChange("foo.bar", new Dictionary<string, object>() { { "baz", "boo" }, { "porque", "no mas" }, { "asdf", new ArrayList() { 1, 2, "foo" } } }));
                            break;
                        case 1:
                            action.Changes.Add(new RemoveFromSetStateChange("foo.bar.asdf", 1, "foo"));
                            break;
                        case 2:
                            // Sets two entries under baz in one change: bar to 10 and bing to a
                            // list of 10 and 20.
                            action.Changes.Add(new SetMultiStateChange("baz", new object[] { "bar", 10, "bing", new List<int> {10, 20} }));
                            break;
                        case 3:
                            action.Changes.Add(new RemoveStateChange("baz.bar"));
                            break;
                        case 4:
                            // The same removal as case 3, so the local Apply below runs it again
                            // on baz.bar after case 3's removal.
                            action.Changes.Add(new RemoveStateChange("baz.bar"));
                            break;
                        case 5:
                            // Appends 30 and then 40 at baz.bing, the list set in case 2; case 6
                            // then pops its front.
                            action.Changes.Add(new AppendStateChange("baz.bing", 30));
                            action.Changes.Add(new AppendStateChange("baz.bing", 40));
                            break;
                        case 6:
                            action.Changes.Add(new PopFrontStateChange("baz.bing"));
                            break;
                        case 7:
                            action.Changes.Add(new PopBackStateChange("baz.bing"));
                            break;
                        default:
                            break;
                    }
                }

                // The changes are applied in order to a fresh, empty PTree, so the whole sequence
                // is exercised locally before the action joins the list. The resulting state is
                // not kept.
                var state = new PTree();
                foreach (var op in action.Changes) {
                    (op as BaseStateChange).Apply(state);
                }
                actions.Add(action);
            }
        }
    }
}
