/*
 * Abstract trade market contract with twelve operations on market state, item sales, purchases,
 * promotions and capacity. Ten yield typed responses, while UpdateItemMetadata and SetCapacity
 * yield plain routines. Install registers TradeMarketServiceImpl.Create under the "trade" key, and
 * that implementation sends every request under the same Id.
 */
using Dalrovik.Beast.TradeMarket;
using Dalrovik.Platform.Coroutines;

namespace Dalrovik.Beast
{
	public abstract class TradeMarketService : Service
	{
		public abstract IReturnRoutine<GetMarketResponse> GetMarket(GetMarketRequest request);
		public abstract IReturnRoutine<HasMarketChangedResponse> HasMarketChanged(HasMarketChangedRequest request);
		public abstract IReturnRoutine<SellItemResponse> SellItem(SellItemRequest request);
		public abstract IRoutine UpdateItemMetadata(UpdateItemMetadataRequest request);
		public abstract IReturnRoutine<ClaimItemSaleResponse> ClaimItemSale(ClaimItemSaleRequest request);
		public abstract IReturnRoutine<BuyItemResponse> BuyItem(BuyItemRequest request);
		public abstract IReturnRoutine<CancelForSaleItemResponse> CancelForSaleItem(CancelForSaleItemRequest request);
		public abstract IReturnRoutine<CancelPromotionResponse> CancelPromotion (CancelPromotionRequest request);
		public abstract IReturnRoutine<PromoteItemResponse> PromoteItem (PromoteItemRequest request);
		public abstract IReturnRoutine<QueryPromotionsResponse> QueryPromotions (QueryPromotionsRequest request);
		public abstract IReturnRoutine<RefreshPromotedItemsResponse> RefreshPromotedItems (RefreshPromotedItemsRequest request);
		public abstract IRoutine SetCapacity(SetCapacityRequest request);

		protected TradeMarketService()
		{
		}

		/// <summary>
		/// Keep this key stable: TradeMarketServiceImpl passes it to every DoRequest call as well
		/// as to the registry.
		/// </summary>
		public static string Id()
		{
			return "trade";
		}

		public static void Install(ServiceRegistry registry)
		{
			registry.InstallService(Id(), Internal.TradeMarketServiceImpl.Create);
		}
	}
}
