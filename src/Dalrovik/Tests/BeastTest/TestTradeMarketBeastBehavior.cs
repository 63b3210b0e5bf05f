/*
 * Runs trade-market checks against the Beast service as a chain of coroutines: HandleTest yields
 * each test in turn, wrapped in a MethodRoutine, and then calls Pass. Each test makes its own
 * TestGameService on the shared Beast, creates or starts a game, and yields every request before
 * reading its Return.Value. The tests cover the two placeholder items in the global market and
 * their reset after a purchase, metadata updates that must survive reopening the market, and sale
 * notifications from the update listener as one game buys from another. ApplyObtainedItems applies
 * obtained items as actions and resets the Beast between them.
 */
using System.Collections;
using Dalrovik.Beast;
using Dalrovik.Beast.Internal;
using Dalrovik.Guts.PTree;
using Dalrovik.Platform.Coroutines;

namespace Dalrovik.Tests.BeastTest {
    partial class TestTradeMarketBeastBehavior : TestBaseBeastBehavior {

        public TestTradeMarketBeastBehavior() : base() { }

        /// <summary>
        /// Runs the four tests in a fixed sequence and reaches Pass only after the last routine has
        /// been yielded.
        /// </summary>
        protected override System.Collections.IEnumerator HandleTest() {
            yield return new MethodRoutine(TestPlaceholderMarket());
            yield return new MethodRoutine(TestUpdateListener());
            yield return new MethodRoutine(TestGlobalMarket());
            yield return new MethodRoutine(TestUpdateItemMetadata());
            Pass();
        }

        /// <summary>
        /// Expects two placeholders: slot 0 sells 5 food_basic_1 for 50 dc, and slot 1 sells 10 for
        /// 100 dc. Buying item 0 must mark it sold in both the seller and global views, and
        /// ForceReset must restore both items exactly.
        /// </summary>
        IEnumerator TestPlaceholderMarket() {
            var gamesService = IGameServiceFactory.CreateGameService<TestGameService>(Beast);
            var gameReq = gamesService.NewGame("primary game");
            // Yielding lets the request finish, so Return.Value is only read once it is set.
            yield return gameReq;
            var game = gameReq.Return.Value;

            // Called with an empty list, and the two placeholders are still expected.
            var globalMarketReq = game.GetGlobalMarket(new System.Collections.Generic.List<string>{});
            yield return globalMarketReq;
            var gmarket = globalMarketReq.Return.Value;
            if (gmarket.Items.Count != 2) {
                Fail("ther should have been the two placeholder items");
            }

            // Convert.ToInt32 accepts the value whether it is stored as a number or a numeric
            // string. The nested currency and sale_price entries are cast to PTree before
            // indexing.
            if (System.Convert.ToInt32(gmarket.Items[0].Metadata["slot_index"]) != 0) {
                Fail("the first item was in the wrong slot");
            }
            if (System.Convert.ToInt32(((PTree)gmarket.Items[0].Metadata["currency"])["food_basic_1"]) != 5) {
                Fail("item had the wrong quantity");
            }
            if (System.Convert.ToInt32(((PTree)gmarket.Items[0].Metadata["sale_price"])["dc"]) != 50) {
                Fail("item had the wrong price");
            }

            if (System.Convert.ToInt32(gmarket.Items[1].Metadata["slot_index"]) != 1) {
                Fail("the second item was in the wrong slot");
            }
            if (System.Convert.ToInt32(((PTree)gmarket.Items[1].Metadata["currency"])["food_basic_1"]) != 10) {
                Fail("item had the wrong quantity");
            }
            if (System.Convert.ToInt32(((PTree)gmarket.Items[1].Metadata["sale_price"])["dc"]) != 100) {
                Fail("item had the wrong price");
            }

            // Fetched with a null seller, this market is still expected to list the same two
            // placeholders.
            var marketReq = game.GetTradeMarketForSeller(null);
            yield return marketReq;
            var market = marketReq.Return.Value;
            if (market.Items.Count != 2) {
                Fail("ther should have been the two placeholder items");
            }

            // Items[0] is read again after the Buy completes, so the purchase must show up in this
            // market's list.
            yield return market.Buy(market.Items[0]);
            if (market.Items[0].IsForSale) {
                Fail("just bought an item but it still says its for sale");
            }

            // The global market is a separate object, and it is checked only after
            // SetFocused(true) has run. It is unfocused again before the reset.
            yield return gmarket.SetFocused(true);
            if (gmarket.Items[0].IsForSale) {
                Fail("just bought an item but it still says its for sale in the global market");
            }

            yield return gmarket.SetFocused(false);

            // ForceReset exists only on the concrete GlobalMarket, hence the cast. Afterwards
            // every slot, quantity, price and for-sale flag must match the first read.
            yield return (gmarket as GlobalMarket).ForceReset();
            if (System.Convert.ToInt32(gmarket.Items[0].Metadata["slot_index"]) != 0) {
                Fail("the first item was in the wrong slot");
            }
            if (System.Convert.ToInt32(((PTree)gmarket.Items[0].Metadata["currency"])["food_basic_1"]) != 5) {
                Fail("item had the wrong quantity");
            }
            if (System.Convert.ToInt32(((PTree)gmarket.Items[0].Metadata["sale_price"])["dc"]) != 50) {
                Fail("item had the wrong price");
            }
            if (!gmarket.Items[0].IsForSale) {
                Fail("items should have been for sale again");
            }

            if (System.Convert.ToInt32(gmarket.Items[1].Metadata["slot_index"]) != 1) {
                Fail("the second item was in the wrong slot");
            }
            if (System.Convert.ToInt32(((PTree)gmarket.Items[1].Metadata["currency"])["food_basic_1"]) != 10) {
                Fail("item had the wrong quantity");
            }
            if (System.Convert.ToInt32(((PTree)gmarket.Items[1].Metadata["sale_price"])["dc"]) != 100) {
                Fail("item had the wrong price");
            }
            if (!gmarket.Items[1].IsForSale) {
                Fail("items should have been for sale again");
            }


            // A newly fetched seller market must also show both items for sale again, so the reset
            // reaches beyond the global-market instance.
            marketReq = game.GetTradeMarketForSeller(null);
            yield return marketReq;
            market = marketReq.Return.Value;
            if (market.Items.Count != 2) {
                Fail("ther should have been the two placeholder items");
            }
            if (!market.Items[0].IsForSale) {
                Fail("items should have been for sale again");
            }
            if (!market.Items[1].IsForSale) {
                Fail("items should have been for sale again");
            }
        }

        IEnumerator TestUpdateItemMetadata() {
            // Test updating metadata in market items
            // Who knows why they'd want to do this

            var gamesService = IGameServiceFactory.CreateGameService<TestGameService>(Beast);
            var gameReq = gamesService.NewGame("primary game");
            yield return gameReq;
            var game = gameReq.Return.Value;

            var marketReq = game.GetTradeMarket();
            yield return marketReq;
            // A random type string for each run, used as the sold item's type.
            var type = System.Guid.NewGuid().ToString();
            // The using block disposes this market before the second fetch, so the later check
            // reads from a new instance.
            using (var market = marketReq.Return.Value) {
                // sell an item
                var metadata = new PTree();
                metadata["quantity"] = "1";
                var itemReq = market.Sell(type, metadata);
                yield return itemReq;
                // A count of 1 assumes this game's market held nothing before this sale.
                if (market.Items.Count != 1) {
                    Fail("Should have a new item");
                }
                var item = market.Items[0];
                if (item.Metadata.Get<string>("quantity") != "1") {
                    Fail("Bad metadata contents");
                }

                // now update its metadata
                var newMetadata = new PTree { { "quantity", "20" } };
                // The same item object is checked afterwards, so UpdateMetadata must change it in
                // place.
                yield return market.UpdateMetadata(item, newMetadata);
                if (item.Metadata.Get<string>("quantity") != "20") {
                    Fail("Bad metadata contents after update");
                }
            }

            // Reopening the market checks that the quantity of 20 persisted, not just the local
            // copy.
            marketReq = game.GetTradeMarket();
            yield return marketReq;
            using (var market = marketReq.Return.Value) {
                // now list items, should have the updated record
                if (market.Items.Count != 1) {
                    Fail("Should have a new item");
                }
                var item = market.Items[0];
                if (item.Metadata.Get<string>("quantity") != "20") {
                    Fail("Bad metadata contents");
                }
            }
        }

        /// <summary>
        /// Only checks that a global-market request with the one-entry filter "foo" completes; the
        /// result is never read.
        /// </summary>
        IEnumerator TestGlobalMarket() {
            var gamesService = IGameServiceFactory.CreateGameService<TestGameService>(Beast);
            var gameReq = gamesService.NewGame("secondary game");
            yield return gameReq;
            var g = gameReq.Return.Value;

            var globalMarketReq = g.GetGlobalMarket(new System.Collections.Generic.List<string>{"foo"});
            yield return globalMarketReq;
        }

        /// <summary>
        /// The second game buys what the first game sells. The first game's listener must raise
        /// ItemSold once when the sale appears and again after it is claimed, with PendingSales
        /// true in between and false at the end.
        /// </summary>
        IEnumerator TestUpdateListener() {
            var gamesService = IGameServiceFactory.CreateGameService<TestGameService>(Beast);
            var gameReq = gamesService.NewGame("primary game");
            yield return gameReq;
            var game = gameReq.Return.Value;
            gameReq = gamesService.NewGame("secondary game");
            yield return gameReq;
            var game2 = gameReq.Return.Value;


            var delegateCounter = 0;
            var listenerReq = game.GetTradeMarketListener();
            yield return listenerReq;
            var listener = listenerReq.Return.Value;
            // The lambda captures delegateCounter, so each ItemSold raise is counted in this
            // coroutine's local.
            listener.ItemSold += () => {
                UnityEngine.Debug.Log("calling delegate");
                delegateCounter++;
            };

            var marketReq = game.GetTradeMarket();
            yield return marketReq;
            var sellersMarket = marketReq.Return.Value;


            // Listing an item for sale alone must not raise ItemSold.
            yield return sellersMarket.Sell("foo", new PTree());
            if (delegateCounter != 0) {
                Fail("delegate counter shouldn't have been called");
            }

            // game2 opens the first game's market through its Ref and acts as the buyer.
            var buyersMarketReq = game2.GetTradeMarketForSeller(game.Ref);
            yield return buyersMarketReq;
            var buyersMarket = buyersMarketReq.Return.Value;

            yield return buyersMarket.Buy(buyersMarket.Items[0]);

            (listener as TradeMarketUpdateListener).Resume(false);
            yield return (listener as TradeMarketUpdateListener).ForceRefresh();

            if (delegateCounter != 1) {
                Fail("delegate counter should be incremeneted");
            }
            if (!listener.PendingSales) {
                Fail("listener has wrong value for pending sales");
            }

            // Refreshed before the check so that Items[0] reflects the purchase made through
            // game2.
            yield return sellersMarket.ForceRefresh();
            if (sellersMarket.Items[0].IsForSale) {
                Fail("items should have been marked as sold but wasn't");
            }

            // Claiming the sale and refreshing the listener must raise ItemSold a second time
            // (counter 2) and clear PendingSales.
            yield return sellersMarket.ClaimSale(sellersMarket.Items[0]);
            yield return (listener as TradeMarketUpdateListener).ForceRefresh();

            if (delegateCounter != 2) {
                Fail("delegate counter should be incremeneted");
            }
            if (listener.PendingSales) {
                Fail("listener has wrong value for pending sales");
            }
            listener.Dispose();
            sellersMarket.Dispose();
        }

        /// <summary>
        /// For each obtained item, builds an action that sets state bar to the item's integer baz
        /// metadata, associates it, applies it, and then expects a second apply of the same action
        /// to be rejected with ClientNotAuthorized. Each request in obtainedItems is read through
        /// Return.Value without being yielded here, so each must already be complete.
        /// </summary>
        IEnumerator ApplyObtainedItems(
                Beast.Games.GameRef owner,
                System.Collections.Generic.List<IReturnRoutine<IObtainedTradeMarketItem>> obtainedItems) {

            var gamesService = IGameServiceFactory.CreateGameService<TestGameService>(Beast);
            var gameReq = gamesService.StartGame(owner);
            yield return gameReq;
            var game = gameReq.Return.Value;
            foreach (var req in obtainedItems) {
                var item = req.Return.Value;
                var action = new Action("testaction-trademarket", "foo");
                action.Changes.Add(new SetStateChange("bar",
                            item.Metadata.Get<int>("baz")));
                // The first association succeeds; the next call must throw
                // InvalidOperationException.
                item.AssociateWithAction(action);

                // ensure items can only be applied once
                var threw = false;
                try {
                    item.AssociateWithAction(action);
                } catch (System.InvalidOperationException) {
                    threw = true;
                }
                if (!threw) {
                    Fail("Obtained item should only have AssociateWithAction callable once");
                }

                // The apply and a Beast.Flush are yielded together in one SplitRoutine.
                yield return new SplitRoutine(
                    game.ApplyActions(new System.Collections.Generic.List<Action> { action }, false),
                    Beast.Flush());

                threw = false;
                // Sets threw only for an UnrecoverableError, and calls Fail if its Reason differs
                // from ClientNotAuthorized. Any other exception is only logged.
                System.Action<System.Exception> f = ((ex) => {
                    if (ex is UnrecoverableError) {
                        if ((ex as UnrecoverableError).Reason != ErrorCode.ClientNotAuthorized) {
                            Fail("Should have a NotAuthorized error");
                        }
                        threw = true;
                    } else {
                        UnityEngine.Debug.Log(ex.StackTrace);
                        UnityEngine.Debug.Log("found the wrong error");
                    }
                });

                // Reapplies the already applied action. Any exception from the flush side is
                // caught and discarded, so only the apply's error reaches f.
                yield return new SplitRoutine(
                    new ExceptionRoutine(game.ApplyActions(new System.Collections.Generic.List<Action> { action }, false)).Catch(f),
                    new ExceptionRoutine(Beast.Flush()).Catch<System.Exception>((ex) => {}));

                // Resets the Beast and restarts the owner's game, so the next item is applied
                // against a freshly started game.
                ResetBeast();
                gamesService = IGameServiceFactory.CreateGameService<TestGameService>(Beast);
                gameReq = gamesService.StartGame(game.Ref);
                yield return gameReq;
                game = gameReq.Return.Value;
            }

            // Resets the Beast once more after the final item.
            ResetBeast();
        }
    }
}
