/*
 * Wraps a PlaceholderItem as a trade-market item and parses its JSON metadata into a PTree each
 * time RawItem is assigned. The sale-state flags come from the raw item's State, while seller,
 * promotion and creation values are fixed or computed on each read. AssociateWithAction accepts a
 * single call.
 */
using System;
using System.Xml.Serialization;

using Dalrovik.Guts.PTree;
using Dalrovik.Beast.TradeMarket;

namespace Dalrovik.Beast.Internal
{
    public class PlaceholderTradeMarketItem : ITradeMarketItem, IObtainedTradeMarketItem
    {
        PlaceholderItem rawItem;
        PTree metadata;

        bool claimed;

        public PlaceholderTradeMarketItem() { }

        internal PlaceholderItem RawItem
        {
            get { return rawItem; }
            set
            {
                rawItem = value;
                // Null or empty metadata gives a fresh empty PTree instead of being passed to the
                // deserializer.
                if (rawItem.Metadata == null || rawItem.Metadata.Length == 0) {
                    metadata = new PTree();
                } else {
                    metadata = JsonHelpers.Deserialize<PTree>(rawItem.Metadata);
                }
            }
        }

        public IGamePresence Seller { get { return null; } }
        /// <summary>
        /// This and the state-based properties dereference rawItem, so RawItem must be set before
        /// they are read.
        /// </summary>
        public string Id { get { return rawItem.Ref.Id; } }
        public bool IsPromoted { get { return true; } }
        public DateTime PromotionEnds { get { return DateTime.MaxValue; } }
        public bool IsDirty { get; internal set; }
        public bool IsForSale { get { return rawItem.State == ItemState.ForSale; } }
        public bool IsSold { get { return rawItem.State == ItemState.Sold; } }
        public bool IsUnavailable { get { return rawItem.State == ItemState.Unknown; } }
        /// <summary>
        /// Computed on every read, so two reads return different times.
        /// </summary>
        public DateTime Created { get { return DateTime.UtcNow; } }
        public string Type { get { return rawItem.Type; } }
        public PTree Metadata { get { return metadata; } }

        public void AssociateWithAction(Action action)
        {
            // A second call throws; the first only sets claimed.
            if (claimed) {
                throw new InvalidOperationException("cannot associate an action with an obtained item more than once!");
            }
            claimed = true;
        }
    }
}
