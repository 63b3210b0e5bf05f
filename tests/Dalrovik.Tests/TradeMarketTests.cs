/*
 * Exercises the trade market from the game side, with both client-side item objects and the
 * server's TradeMarketHandler state checked. Every test builds games with NewGame inside one
 * BeastHarness and passes each market call through h.Run to get its result. Install ids differ per
 * game, so the games act as separate sellers and buyers. Placeholder tests clear the handler's
 * Placeholders list first, so only the entries a test adds can appear.
 */
using System.Collections.Generic;
using System.Linq;
using BeastServer;
using Dalrovik.Beast;
using Dalrovik.Beast.TradeMarket;
using Dalrovik.Guts.PTree;
using Xunit;
using Game = Dalrovik.Beast.Internal.GameImpl<Dalrovik.Beast.Internal.PTreeGameObjectImpl>;

namespace Dalrovik.Tests
{
    public class TradeMarketTests
    {
        /// <summary>
        /// Starts a TestBeastBehavior whose options carry the given install id, then creates a game
        /// with that name through the behavior's default game service.
        /// </summary>
        private static Game NewGame(BeastHarness h, string installId, string name)
        {
            TestBeastBehavior b = h.Start<TestBeastBehavior>(o => o.InstallId = installId);
            return h.Run(b.Beast.CreateDefaultGameService().NewGame<Game, Game>(name, null));
        }

        [Fact]
        public void OwnMarketSellsUpdatesMetadataSetsCapacityAndCancelsASale()
        {
            using (var h = new BeastHarness())
            {
                Game a = NewGame(h, "install-a", "A");
                IMyTradeMarket market = h.Run(a.GetTradeMarket());
                Assert.Empty(market.Items);

                ITradeMarketItem sword = h.Run(market.Sell("sword", PTree.Parse("{\"power\":3}")));
                Assert.True(sword.IsForSale);
                Assert.Equal("sword", sword.Type);
                Assert.Equal(3, sword.Metadata.Get<int>("power"));
                Assert.Same(a, sword.Seller);

                h.Run(market.UpdateMetadata(sword, PTree.Parse("{\"power\":5}")));
                h.Run(market.SetCapacity(4));
                h.Run(market.ForceRefresh());
                // ForceRefresh keeps the same item object rather than replacing it, and updates
                // its metadata in place, so power reads 5 where it was sold at 3.
                Assert.Same(sword, market.Items.Single());
                Assert.Equal(5, sword.Metadata.Get<int>("power"));
                Assert.Equal(4, market.MarketCapacity);

                IObtainedTradeMarketItem cancelled = h.Run(market.CancelSale(sword));
                Assert.Same(sword, cancelled);
                Assert.True(cancelled.IsUnavailable);
                Assert.Empty(market.Items);
                // Cancelling also has to clear the server-side market kept under the seller's ref,
                // not just the local list.
                Assert.Empty(h.Server.Get<TradeMarketHandler>().Markets[a.Ref].Items);
            }
        }

        /// <summary>
        /// The buyer reaches the seller's market by a.Ref. The seller learns of the purchase only
        /// through a refresh, and then has to claim it.
        /// </summary>
        [Fact]
        public void AnotherGameBuysFromTheSellersMarketAndTheSellerClaimsTheSale()
        {
            using (var h = new BeastHarness())
            {
                Game a = NewGame(h, "install-a", "A");
                Game b = NewGame(h, "install-b", "B");
                IMyTradeMarket mine = h.Run(a.GetTradeMarket());
                ITradeMarketItem sword = h.Run(mine.Sell("sword", PTree.Parse("{\"power\":3}")));

                ISellerTradeMarket theirs = h.Run(b.GetTradeMarketForSeller(a.Ref));
                ITradeMarketItem listed = theirs.Items.Single();
                Assert.Equal(sword.Id, listed.Id);
                Assert.Equal(3, listed.Metadata.Get<int>("power"));
                Assert.Equal(a.Ref, theirs.Seller.GameRef);

                IObtainedTradeMarketItem bought = h.Run(theirs.Buy(listed));
                Assert.True(bought.IsSold);
                var take = new Action("take", "hero", new SetStateChange("sword", 1));
                // Associating the purchase with an action makes the item id travel with that
                // action; the assertion below finds it as an "item" field in the future data the
                // server stored for game B.
                bought.AssociateWithAction(take);
                h.Run(b.ApplyActions(new List<Action> { take }, true));
                Dalrovik.Beast.Future.Future future = h.Server.Get<GamesHandler>().Find(b.Ref).Actions.Single().Action.Future;
                Assert.Contains("\"item\":\"" + sword.Id + "\"", System.Text.Encoding.UTF8.GetString(future.Data));

                // The seller's item turns sold only after this refresh.
                h.Run(mine.ForceRefresh());
                Assert.True(sword.IsSold);
                IObtainedTradeMarketItem claimed = h.Run(mine.ClaimSale(sword));
                Assert.Same(sword, claimed);
                Assert.Empty(mine.Items);
                Assert.Empty(h.Server.Get<TradeMarketHandler>().Markets[a.Ref].Items);
            }
        }

        [Fact]
        public void AGamesOwnMarketReachedThroughAnotherRefToItIsStillItsOwn()
        {
            using (var h = new BeastHarness())
            {
                Game a = NewGame(h, "install-a", "A");
                h.Run(h.Run(a.GetTradeMarket()).Sell("sword", null));

                // A new GameRef built from a's key still resolves to a's own market. It ignores
                // the DefaultCapacity of 7, reporting 0, and refuses a purchase of its own item.
                // That refusal comes from the call itself, outside h.Run.
                ISellerTradeMarket own = h.Run(a.GetTradeMarketForSeller(new Dalrovik.Beast.Games.GameRef(a.Ref.Key)));
                own.DefaultCapacity = 7;
                Assert.Equal(0, own.MarketCapacity);
                Assert.Throws<System.InvalidOperationException>(() => own.Buy(own.Items.Single()));
            }
        }

        [Fact]
        public void APromotedItemIsListedInTheGlobalMarketUntilItsPromotionIsCancelledThenThePlaceholdersAre()
        {
            using (var h = new BeastHarness())
            {
                h.Server.Get<TradeMarketHandler>().Placeholders.Clear();
                // This is the only placeholder, so it is what the fallback below must return.
                h.Server.Get<TradeMarketHandler>().Placeholders.Add(new PlaceholderItem(new ItemRef("placeholder-1"), "sword", ItemState.ForSale));
                Game a = NewGame(h, "install-a", "A");
                Game b = NewGame(h, "install-b", "B");
                IMyTradeMarket mine = h.Run(a.GetTradeMarket());
                ITradeMarketItem sword = h.Run(mine.Sell("sword", null));
                // The shield is neither promoted nor of a requested type, so it must not appear in
                // the global list.
                h.Run(mine.Sell("shield", null));
                h.Run(mine.PromoteItem(sword));
                Assert.True(sword.IsPromoted);

                var types = new List<string> { "sword" };
                IGlobalMarket global = h.Run(b.GetGlobalMarket(types));
                ITradeMarketItem listed = global.Items.Single();
                Assert.Equal(sword.Id, listed.Id);
                Assert.True(listed.IsPromoted);
                Assert.Equal(a.Ref, listed.Seller.GameRef);

                h.Run(mine.CancelPromotion(sword));
                Assert.False(sword.IsPromoted);
                // Focusing the global market makes it catch up with the cancelled promotion and
                // mark its copy unavailable.
                h.Run(global.SetFocused(true));
                Assert.True(listed.IsUnavailable);

                // With no promoted sword left, a new global market for the same types lists the
                // placeholder instead, and it has no seller.
                IGlobalMarket fallback = h.Run(b.GetGlobalMarket(types));
                ITradeMarketItem placeholder = fallback.Items.Single();
                Assert.Equal("placeholder-1", placeholder.Id);
                Assert.True(placeholder.IsForSale);
                Assert.Null(placeholder.Seller);
            }
        }

        [Fact]
        public void ThePlaceholderMarketBuysLocallyAndItsCacheReadsBack()
        {
            using (var h = new BeastHarness())
            {
                List<PlaceholderItem> placeholders = h.Server.Get<TradeMarketHandler>().Placeholders;
                placeholders.Clear();
                placeholders.Add(new PlaceholderItem(new ItemRef("placeholder-1"), "sword", ItemState.ForSale));
                // The shield placeholder carries JSON metadata bytes, which the item later exposes
                // as a tree with power 2.
                placeholders.Add(new PlaceholderItem(new ItemRef("placeholder-2"), "shield", ItemState.ForSale) { Metadata = System.Text.Encoding.UTF8.GetBytes("{\"power\":2}") });
                Game b = NewGame(h, "install-b", "B");
                // Nothing cached yet: no placeholders.
                Assert.Empty(h.Run(b.GetTradeMarketForSeller(null)).Items);
                // Getting the global market fills the cache that the seller-less market reads, so
                // the next call lists both placeholders.
                IGlobalMarket global = h.Run(b.GetGlobalMarket(null));

                ISellerTradeMarket market = h.Run(b.GetTradeMarketForSeller(null));
                Assert.Equal(new[] { "placeholder-1", "placeholder-2" }, market.Items.Select(i => i.Id).OrderBy(id => id));
                ITradeMarketItem shield = market.Items.Single(i => i.Id == "placeholder-2");
                Assert.Equal(2, shield.Metadata.Get<int>("power"));
                IObtainedTradeMarketItem bought = h.Run(market.Buy(shield));
                Assert.True(bought.IsSold);
                // The second purchase is refused at once by the call itself, since the item
                // already reads as sold.
                Assert.Throws<ItemAlreadySoldException>(() => market.Buy(shield));

                // A fresh seller-less market reads the sold state back from the cache, while the
                // other placeholder is still for sale.
                ISellerTradeMarket again = h.Run(b.GetTradeMarketForSeller(null));
                Assert.True(again.Items.Single(i => i.Id == "placeholder-2").IsSold);
                Assert.True(again.Items.Single(i => i.Id == "placeholder-1").IsForSale);
                h.Run(global.SetFocused(true));
                // The global market sees the local purchase only after it is focused.
                Assert.True(global.Items.Single(i => i.Id == "placeholder-2").IsSold);
            }
        }

        [Fact]
        public void TheListenerRaisesItemSoldWhenTheGamesItemIsBought()
        {
            using (var h = new BeastHarness())
            {
                Game a = NewGame(h, "install-a", "A");
                Game b = NewGame(h, "install-b", "B");
                ITradeMarketUpdateListener listener = h.Run(a.GetTradeMarketListener());
                int sold = 0;
                // Counts ItemSold events. The market is disposed before the purchase, so only the
                // listener can observe it.
                listener.ItemSold += () => sold++;
                using (IMyTradeMarket mine = h.Run(a.GetTradeMarket()))
                {
                    h.Run(mine.Sell("sword", null));
                }
                // Selling one's own item raises no ItemSold.
                Assert.Equal(0, sold);

                ISellerTradeMarket theirs = h.Run(b.GetTradeMarketForSeller(a.Ref));
                h.Run(theirs.Buy(theirs.Items.Single()));
                // The cast to the internal listener type reaches ForceRefresh, so the test does
                // not wait for a poll.
                h.Run(((Dalrovik.Beast.Internal.TradeMarketUpdateListener)listener).ForceRefresh());
                Assert.Equal(1, sold);
                Assert.True(listener.PendingSales);
            }
        }

        [Fact]
        public void RefusalsOfTheServerBecomeTheMarketsExceptionsAndMarkTheItem()
        {
            using (var h = new BeastHarness())
            {
                Game a = NewGame(h, "install-a", "A");
                Game b = NewGame(h, "install-b", "B");
                Game c = NewGame(h, "install-c", "C");
                IMyTradeMarket mine = h.Run(a.GetTradeMarket());
                // With capacity 2, the third Sell is refused with TooManyItemsForSaleException.
                h.Run(mine.SetCapacity(2));
                ITradeMarketItem sword = h.Run(mine.Sell("sword", null));
                ITradeMarketItem shield = h.Run(mine.Sell("shield", null));
                Assert.Throws<TooManyItemsForSaleException>(() => h.Run(mine.Sell("bow", null)));

                ISellerTradeMarket theirs = h.Run(b.GetTradeMarketForSeller(a.Ref));
                // This second buyer's market keeps a stale view, because both items change after
                // its refresh.
                ISellerTradeMarket late = h.Run(c.GetTradeMarketForSeller(a.Ref));
                // Its first poll is over; what follows reaches it only through the server's refusals.
                h.Run(late.ForceRefresh());
                ITradeMarketItem lateSword = late.Items.Single(i => i.Id == sword.Id);
                ITradeMarketItem lateShield = late.Items.Single(i => i.Id == shield.Id);
                // B buys the sword and A cancels the shield, so the late market's copies are out
                // of date.
                h.Run(theirs.Buy(theirs.Items.Single(i => i.Id == sword.Id)));
                h.Run(mine.CancelSale(shield));

                // The server's refusals come back as ItemAlreadySoldException and
                // ItemNotAvailableException, and they update the state of each stale item.
                Assert.Throws<ItemAlreadySoldException>(() => h.Run(late.Buy(lateSword)));
                Assert.True(lateSword.IsSold);
                Assert.Throws<ItemNotAvailableException>(() => h.Run(late.Buy(lateShield)));
                Assert.True(lateShield.IsUnavailable);

                // The refresh drops the unavailable shield but keeps the same sword object. Buying
                // it now fails directly, without h.Run.
                h.Run(late.ForceRefresh());
                Assert.Same(lateSword, late.Items.Single());
                Assert.Throws<ItemAlreadySoldException>(() => late.Buy(lateSword));
            }
        }
    }
}
