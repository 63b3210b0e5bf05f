// Stand-in server: the "trade" service (see Server.cs). It keeps each game's market (its capacity,
// its items with their state, metadata and promotion, and a change sequence that rises with every
// change) and the placeholder items it offers when nothing is promoted (those of the data file,
// config.json, "placeholderItems"). SellItem adds an item for sale, BuyItem marks it sold,
// ClaimItemSale and CancelForSaleItem take it off; the three answer with a Future naming what
// happened to which item (signed with nothing, never expiring).
// QueryPromotions and RefreshPromotedItems read the promoted items of all markets. A call the store
// cannot carry out (an item gone, already sold, a full market) is refused with the trade service's
// own error code; no game rules.
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrovik.Beast.Core;
using Dalrovik.Beast.Games;
using Dalrovik.Beast.Internal;
using Dalrovik.Beast.TradeMarket;
using Newtonsoft.Json;

namespace BeastServer
{
    [Serves("trade", typeof(TradeMarketService))]
    public class TradeMarketHandler : IJoinsServer
    {
        /// <summary>The markets, by seller.</summary>
        public readonly Dictionary<GameRef, Market> Markets = new Dictionary<GameRef, Market>();

        /// <summary>The server's placeholder items, offered when no item is promoted.</summary>
        public readonly List<PlaceholderItem> Placeholders = new List<PlaceholderItem>();

        private int lastId;

        public void Join(Server server)
        {
            Placeholders.AddRange(server.Get<ConfigHandler>().Data["placeholderItems"].Select(p =>
                new PlaceholderItem(new ItemRef((string)p["id"]), (string)p["type"], ItemState.ForSale)
                {
                    Metadata = System.Text.Encoding.UTF8.GetBytes(p["metadata"].ToString(Formatting.None))
                }));
        }

        /// <summary>
        /// The seller's market; none when the client already holds its change sequence.
        /// </summary>
        public GetMarketResponse GetMarket(GetMarketRequest request)
        {
            Market market = MarketOf(request.Seller);
            return new GetMarketResponse { Market = request.ChangeSequence == market.ChangeSequence ? null : market };
        }

        public SellItemResponse SellItem(SellItemRequest request)
        {
            Market market = MarketOf(request.Seller);
            if (market.Capacity != null && market.Items.Count >= market.Capacity.Value)
            {
                throw Refused(ErrorCode.TooManyItemsForSale, "the market of " + request.Seller.Key + " is full");
            }
            var item = new Item(new ItemRef("item-" + ++lastId), request.Type, request.Seller, ItemState.ForSale, Now());
            item.Metadata = request.Metadata;
            market.Items.Add(item);
            market.ChangeSequence++;
            return new SellItemResponse(item);
        }

        public void UpdateItemMetadata(UpdateItemMetadataRequest request)
        {
            Find(request.Seller, request.Item).Metadata = request.Metadata;
            MarketOf(request.Seller).ChangeSequence++;
        }

        public void SetCapacity(SetCapacityRequest request)
        {
            Market market = MarketOf(request.Seller);
            market.Capacity = request.Capacity;
            market.ChangeSequence++;
        }

        public BuyItemResponse BuyItem(BuyItemRequest request)
        {
            Item item = ForSale(request.Seller, request.Item);
            item.State = ItemState.Sold;
            MarketOf(request.Seller).ChangeSequence++;
            return new BuyItemResponse(NewFuture(ItemFutureType.Buy, item, request.Buyer));
        }

        /// <summary>
        /// A sold item leaves the market; the seller gets the sale's Future.
        /// </summary>
        public ClaimItemSaleResponse ClaimItemSale(ClaimItemSaleRequest request)
        {
            Item item = Find(request.Seller, request.Item);
            if (item.State != ItemState.Sold)
            {
                throw Refused(ErrorCode.ItemNotAvailable, "item " + item.Ref.Id + " is not sold");
            }
            Remove(request.Seller, item);
            return new ClaimItemSaleResponse { ActionFuture = NewFuture(ItemFutureType.ClaimSale, item, request.Seller) };
        }

        public CancelForSaleItemResponse CancelForSaleItem(CancelForSaleItemRequest request)
        {
            Item item = ForSale(request.Seller, request.Item);
            Remove(request.Seller, item);
            return new CancelForSaleItemResponse(item) { ActionFuture = NewFuture(ItemFutureType.CancelSale, item, request.Seller) };
        }

        /// <summary>
        /// The item is promoted for the time asked, under a new promotion id.
        /// </summary>
        public PromoteItemResponse PromoteItem(PromoteItemRequest request)
        {
            Item item = ForSale(request.Seller, request.Item);
            item.PromotionEnds = ThriftConversions.ConvertDateTime(DateTime.UtcNow.AddMilliseconds(request.PromotionTimeMilliseconds));
            item.PromotionId = "promotion-" + ++lastId;
            MarketOf(request.Seller).ChangeSequence++;
            return new PromoteItemResponse();
        }

        public CancelPromotionResponse CancelPromotion(CancelPromotionRequest request)
        {
            Item item = Find(request.Seller, request.Item);
            item.PromotionEnds = null;
            item.PromotionId = null;
            MarketOf(request.Seller).ChangeSequence++;
            return new CancelPromotionResponse();
        }

        /// <summary>
        /// The promoted items for sale in all markets, of the types asked (all when none are
        /// named), at most NumItems; the placeholder items as well when there are none.
        /// </summary>
        public QueryPromotionsResponse QueryPromotions(QueryPromotionsRequest request)
        {
            DateTime now = DateTime.UtcNow;
            List<Item> items = Markets.Values.SelectMany(m => m.Items)
                .Where(i => i.State == ItemState.ForSale && i.PromotionEnds != null && ThriftConversions.ConvertTimestamp(i.PromotionEnds) > now)
                .Where(i => request.Types == null || request.Types.Contains(i.Type))
                .Take(request.NumItems).ToList();
            var response = new QueryPromotionsResponse(items);
            if (items.Count == 0)
            {
                response.PlaceholderItems = new List<PlaceholderItem>(Placeholders);
            }
            return response;
        }

        /// <summary>
        /// The state of each promoted item, in the order asked; Unknown for an item gone or no
        /// longer under that promotion.
        /// </summary>
        public RefreshPromotedItemsResponse RefreshPromotedItems(RefreshPromotedItemsRequest request)
        {
            return new RefreshPromotedItemsResponse(request.ItemRefs.Select(r =>
            {
                Item item = Markets.Values.SelectMany(m => m.Items).FirstOrDefault(i => i.Ref.Equals(r.ItemRef));
                return item != null && item.PromotionId == r.PromotionId ? item.State : ItemState.Unknown;
            }).ToList());
        }

        private Market MarketOf(GameRef seller)
        {
            Market market;
            if (!Markets.TryGetValue(seller, out market))
            {
                market = Markets[seller] = new Market(seller, new List<Item>(), 0);
            }
            return market;
        }

        private Item Find(GameRef seller, ItemRef itemRef)
        {
            Item item = MarketOf(seller).Items.FirstOrDefault(i => i.Ref.Equals(itemRef));
            if (item == null)
            {
                throw Refused(ErrorCode.ItemNotAvailable, "no item " + itemRef.Id + " in the market of " + seller.Key);
            }
            return item;
        }

        private Item ForSale(GameRef seller, ItemRef itemRef)
        {
            Item item = Find(seller, itemRef);
            if (item.State == ItemState.Sold)
            {
                throw Refused(ErrorCode.ItemAlreadySold, "item " + itemRef.Id + " is sold");
            }
            return item;
        }

        private void Remove(GameRef seller, Item item)
        {
            Market market = MarketOf(seller);
            market.Items.Remove(item);
            market.ChangeSequence++;
        }

        /// <summary>
        /// A Future whose data names what happened, to which item, for which game.
        /// </summary>
        private static Dalrovik.Beast.Future.Future NewFuture(ItemFutureType type, Item item, GameRef game)
        {
            string data = JsonConvert.SerializeObject(new Dictionary<string, string>
            {
                { "type", type.ToString() }, { "item", item.Ref.Id }, { "itemType", item.Type }, { "game", game.Key },
            });
            return new Dalrovik.Beast.Future.Future("trade", Now(), 0, 0, new byte[0], System.Text.Encoding.UTF8.GetBytes(data));
        }

        private static ServiceError Refused(ErrorCode code, string message)
        {
            ServiceError error = Server.Error(ServiceErrorCode.ServiceSpecificError, message);
            error.ServiceSpecificErrorCode = (int)code;
            return error;
        }

        private static Timestamp Now()
        {
            return ThriftConversions.ConvertDateTime(DateTime.UtcNow);
        }
    }
}
