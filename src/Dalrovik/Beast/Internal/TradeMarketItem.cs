/*
 * Wraps one raw trade market item and exposes its state, promotion window, creation time and
 * parsed metadata. Assigning RawItem converts the timestamp and parses the metadata JSON once,
 * while the other properties read the raw item live. An obtained item can be tied to a single
 * action, which then receives ActionFuture.
 */
using Dalrovik.Beast.Core;
using Dalrovik.Beast.TradeMarket;
using Dalrovik.Guts.PTree;
using Dalrovik.Platform.Coroutines;
using System;

namespace Dalrovik.Beast.Internal
{
	public class TradeMarketItem : ITradeMarketItem, IObtainedTradeMarketItem
	{
		Item rawItem;
		DateTime created;
		PTree metadata;
		internal bool claimed;

		internal Item RawItem {
			get {
				return rawItem;
			}
			// Missing or empty metadata yields an empty PTree rather than being parsed.
			set {
				rawItem = value;
				if (rawItem.Metadata == null || rawItem.Metadata.Length == 0) {
					metadata = new PTree();
				} else {
					metadata = JsonHelpers.Deserialize<PTree>(rawItem.Metadata);
				}
				created = ThriftConversions.ConvertTimestamp(rawItem.Created);
			}
		}

		public IGamePresence Seller { get; set; }

		public string Id {
			get {
				return rawItem.Ref.Id;
			}
		}

		/// <summary>
		/// True only while the promotion end lies strictly after the current UTC time; false when
		/// there is no end time.
		/// </summary>
		public bool IsPromoted {
			get {
				return rawItem.PromotionEnds != null
				&& ThriftConversions.ConvertTimestamp(rawItem.PromotionEnds).CompareTo(DateTime.UtcNow) > 0;
			}
		}

		/// <summary>
		/// DateTime.MinValue stands for no promotion.
		/// </summary>
		public DateTime PromotionEnds { 
			get { 
				return rawItem.PromotionEnds == null ? DateTime.MinValue
					: ThriftConversions.ConvertTimestamp(rawItem.PromotionEnds); 
			}
		}

		public bool IsDirty { get; internal set; }

		public bool IsForSale {
			get { return rawItem.State == ItemState.ForSale; }
		}

		public bool IsSold {
			get { return rawItem.State == ItemState.Sold; }
		}

		public bool IsUnavailable {
			get { return rawItem.State == ItemState.Unknown; }
		}

		public DateTime Created {
			get {
				return created;
			}
		}

		public string Type {
			get {
				return rawItem.Type;
			}
		}

		public PTree Metadata {
			get {
				return metadata;
			}
		}

		internal Future.Future ActionFuture { get; set; }

		/// <summary>
		/// Hands ActionFuture to the action, and the claimed flag makes any second call throw.
		/// </summary>
		public void AssociateWithAction(Action action)
		{
			if (claimed) {
				throw new InvalidOperationException("cannot associate an action with an obtained item more than once!");
			}
			action.Future = ActionFuture;
			claimed = true;
		}
	}
}
