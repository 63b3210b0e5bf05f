/*
 * Client-side trade market service that forwards each operation to a Thrift client through
 * ServiceRequestHelper.DoRequest. Every public method follows the same path: it passes the stored
 * worker, the service Id, the operation name, the CreateClient factory, a lambda that starts the
 * call with the client's Begin_ method, and the matching static End delegate. It then wraps the
 * helper's result in a MethodRoutine. The worker is the only state kept per instance, and each
 * request object is captured by its begin lambda. Operations without a result value use the
 * non-generic helper End type and MethodRoutine.
 */
using Dalrovik.Beast;
using Dalrovik.Beast.Games;
using Dalrovik.Beast.TradeMarket;
using Dalrovik.Platform.Coroutines;
using TMarket = Dalrovik.Beast.TradeMarket;
using TradeMarkClient = Dalrovik.Beast.TradeMarket.TradeMarketService.Client;
using Thrift.Protocol;

namespace Dalrovik.Beast.Internal
{
	public class TradeMarketServiceImpl : TradeMarketService
	{
		/// <summary>
		/// Handed to every DoRequest call; it is assigned only in the constructor.
		/// </summary>
		private IRequestWorker worker;

		/// <summary>
		/// Static delegates that finish a remote call and return its typed result, so one delegate
		/// per operation is shared by every instance and request. Each must pair with the Begin_
		/// call of the same operation in the matching method below.
		/// </summary>
		private static ServiceRequestHelperBase<TradeMarkClient, GetMarketResponse>.End endGetMarket = 
			(TradeMarkClient client) => client.End_GetMarket(null);
	
		private static ServiceRequestHelperBase<TradeMarkClient, HasMarketChangedResponse>.End endHasMarketChanged = 
			(TradeMarkClient client) => client.End_HasMarketChanged(null);

		private static ServiceRequestHelperBase<TradeMarkClient, SellItemResponse>.End endSellItem = 
			(TradeMarkClient client) => client.End_SellItem(null);

		/// <summary>
		/// The non-generic End type carries no response type, matching UpdateItemMetadata's plain
		/// IRoutine result.
		/// </summary>
		private static ServiceRequestHelperBase<TradeMarkClient>.End endUpdateItemMetadata = 
			(TradeMarkClient client) => client.End_UpdateItemMetadata(null);

		private static ServiceRequestHelperBase<TradeMarkClient, ClaimItemSaleResponse>.End endClaimItemSale = 
			(TradeMarkClient client) => client.End_ClaimItemSale(null);

		private static ServiceRequestHelperBase<TradeMarkClient, BuyItemResponse>.End endBuyItem = 
			(TradeMarkClient client) => client.End_BuyItem(null);

		private static ServiceRequestHelperBase<TradeMarkClient, CancelForSaleItemResponse>.End endCancelForSaleItem = 
			(TradeMarkClient client) => client.End_CancelForSaleItem(null);

		/// <summary>
		/// Written through the TMarket alias, but this names the same Client type as
		/// TradeMarkClient.
		/// </summary>
		private static ServiceRequestHelperBase<TMarket.TradeMarketService.Client, PromoteItemResponse>.End endPromoteItem = 
			(TMarket.TradeMarketService.Client client) => client.End_PromoteItem(null);

		private static ServiceRequestHelperBase<TMarket.TradeMarketService.Client, CancelPromotionResponse>.End endCancelPromotion = 
			(TMarket.TradeMarketService.Client client) => client.End_CancelPromotion(null);

		private static ServiceRequestHelperBase<TradeMarkClient, QueryPromotionsResponse>.End endQueryPromotions = 
			(TradeMarkClient client) => client.End_QueryPromotions(null);

		private static ServiceRequestHelperBase<TMarket.TradeMarketService.Client, RefreshPromotedItemsResponse>.End endRefreshPromotedItems = 
			(TMarket.TradeMarketService.Client client) => client.End_RefreshPromotedItems(null);

		/// <summary>
		/// No response type here either, matching SetCapacity's plain IRoutine result.
		/// </summary>
		private static ServiceRequestHelperBase<TradeMarkClient>.End endSetCapacity = 
			(TradeMarkClient client) => client.End_SetCapacity(null);

		/// <summary>
		/// Private, so instances are built only through Create.
		/// </summary>
		private TradeMarketServiceImpl(IRequestWorker worker, IEnvironment environ)
		{
			this.worker = worker;
		}

		/// <summary>
		/// The factory that TradeMarketService.Install passes to ServiceRegistry.InstallService; it
		/// returns the base Service type.
		/// </summary>
		internal static Service Create(IRequestWorker worker, IEnvironment environ)
		{
			return new TradeMarketServiceImpl(worker, environ);
		}

		/// <summary>
		/// Passed to DoRequest as the client factory; it takes the input protocol first and the
		/// output protocol second.
		/// </summary>
		private static TradeMarkClient CreateClient(TProtocol iprot, TProtocol oprot)
		{
			return new TradeMarkClient(iprot, oprot);
		}
		/// <summary>
		/// The last DoRequest argument is null here and in HasMarketChanged, QueryPromotions and
		/// RefreshPromotedItems; the other methods pass request.Seller, or request.Buyer for
		/// BuyItem.
		/// </summary>
		public override IReturnRoutine<GetMarketResponse> GetMarket(GetMarketRequest request)
		{
			// TradeMarketService here resolves to the enclosing Dalrovik.Beast base class, not the
			// TMarket type the aliases name, so the key is "trade", the same one Install
			// registers.
			return new MethodRoutine<GetMarketResponse>(ServiceRequestHelper.DoRequest (
				this.worker, 
				TradeMarketService.Id (), 
				"GetMarket",
				CreateClient, 
				(TradeMarkClient client,IRequest wRequest) => {
					// Begin_ receives the request captured from the enclosing method's parameter.
					client.Begin_GetMarket (null,null,request);
				},
				endGetMarket,
				null
			));
		}

		/// <summary>
		/// Same shape as GetMarket, with no seller or buyer passed.
		/// </summary>
		public override IReturnRoutine<HasMarketChangedResponse> HasMarketChanged(HasMarketChangedRequest request)
		{
			return new MethodRoutine<HasMarketChangedResponse>(ServiceRequestHelper.DoRequest (
				this.worker, 
				TradeMarketService.Id (), 
				"HasMarketChanged",
				CreateClient, 
				(TradeMarkClient client,IRequest wRequest) => {
					client.Begin_HasMarketChanged (null,null,request);
				},
				endHasMarketChanged,
				null
			));
		}

		/// <summary>
		/// Because request.Seller is read before DoRequest runs, a null request throws as soon as
		/// this method is called. GetMarket reads the request only inside the lambda.
		/// </summary>
		public override IReturnRoutine<SellItemResponse> SellItem(SellItemRequest request)
		{
			return new MethodRoutine<SellItemResponse>(ServiceRequestHelper.DoRequest (
				this.worker, 
				TradeMarketService.Id (), 
				"SellItem",
				CreateClient, 
				(TradeMarkClient client,IRequest wRequest) => {
					client.Begin_SellItem (null,null,request);
				},
				endSellItem,
				request.Seller
			));
		}
				
		/// <summary>
		/// No result value, so this uses the non-generic MethodRoutine and the response-less End
		/// delegate.
		/// </summary>
		public override IRoutine UpdateItemMetadata(UpdateItemMetadataRequest request)
		{
			return new MethodRoutine(ServiceRequestHelper.DoRequest (
				this.worker, 
				TradeMarketService.Id (), 
				"UpdateItemMetadata",
				CreateClient, 
				(TradeMarkClient client,IRequest wRequest) => {
					client.Begin_UpdateItemMetadata (null,null,request);
				},
				endUpdateItemMetadata,
				request.Seller
			));
		}

		/// <summary>
		/// Passes the seller, like SellItem.
		/// </summary>
		public override IReturnRoutine<ClaimItemSaleResponse> ClaimItemSale(ClaimItemSaleRequest request)
		{
			return new MethodRoutine<ClaimItemSaleResponse>(ServiceRequestHelper.DoRequest (
				this.worker, 
				TradeMarketService.Id (), 
				"ClaimItemSale",
				CreateClient, 
				(TradeMarkClient client,IRequest wRequest) => {
					client.Begin_ClaimItemSale (null,null,request);
				},
				endClaimItemSale,
				request.Seller
			));
		}

		/// <summary>
		/// The only operation that passes request.Buyer instead of request.Seller.
		/// </summary>
		public override IReturnRoutine<BuyItemResponse> BuyItem(BuyItemRequest request)
		{
			return new MethodRoutine<BuyItemResponse>(ServiceRequestHelper.DoRequest (
				this.worker, 
				TradeMarketService.Id (), 
				"BuyItem",
				CreateClient, 
				(TradeMarkClient client,IRequest wRequest) => {
					client.Begin_BuyItem (null,null,request);
				},
				endBuyItem,
				request.Buyer
			));
		}

		/// <summary>
		/// Passes the seller, like SellItem.
		/// </summary>
		public override IReturnRoutine<CancelForSaleItemResponse> CancelForSaleItem(CancelForSaleItemRequest request)
		{
			return new MethodRoutine<CancelForSaleItemResponse>(ServiceRequestHelper.DoRequest (
				this.worker, 
				TradeMarketService.Id (), 
				"CancelForSaleItem",
				CreateClient, 
				(TradeMarkClient client,IRequest wRequest) => {
					client.Begin_CancelForSaleItem (null,null,request);
				},
				endCancelForSaleItem,
				request.Seller
			));
		}

		/// <summary>
		/// Pairs with endPromoteItem and passes the seller.
		/// </summary>
		public override IReturnRoutine<PromoteItemResponse> PromoteItem(PromoteItemRequest request)
		{
			return new MethodRoutine<PromoteItemResponse>(ServiceRequestHelper.DoRequest (
				this.worker, 
				TradeMarketService.Id (), 
				"PromoteItem",
				CreateClient, 
				(TradeMarkClient client,IRequest wRequest) => {
					client.Begin_PromoteItem (null,null,request);
				},
				endPromoteItem,
				request.Seller
			));
		}

		/// <summary>
		/// Pairs with endCancelPromotion and passes the seller.
		/// </summary>
		public override IReturnRoutine<CancelPromotionResponse> CancelPromotion(CancelPromotionRequest request)
		{
			return new MethodRoutine<CancelPromotionResponse>(ServiceRequestHelper.DoRequest (
				this.worker, 
				TradeMarketService.Id (), 
				"CancelPromotion",
				CreateClient, 
				(TradeMarkClient client,IRequest wRequest) => {
					client.Begin_CancelPromotion (null,null,request);
				},
				endCancelPromotion,
				request.Seller
			));
		}
			
		/// <summary>
		/// Passes null like GetMarket, so the request is not read until the begin lambda runs.
		/// </summary>
		public override IReturnRoutine<QueryPromotionsResponse> QueryPromotions (QueryPromotionsRequest request)
		{
			return new MethodRoutine<QueryPromotionsResponse>(ServiceRequestHelper.DoRequest (
				this.worker, 
				TradeMarketService.Id (), 
				"QueryPromotions",
				CreateClient, 
				(TradeMarkClient client,IRequest wRequest) => {
					client.Begin_QueryPromotions (null,null,request);
				},
				endQueryPromotions,
				null
				));
		}

		/// <summary>
		/// Passes null like GetMarket.
		/// </summary>
		public override IReturnRoutine<RefreshPromotedItemsResponse> RefreshPromotedItems (RefreshPromotedItemsRequest request)
		{
			return new MethodRoutine<RefreshPromotedItemsResponse>(ServiceRequestHelper.DoRequest (
				this.worker, 
				TradeMarketService.Id (), 
				"RefreshPromotedItems",
				CreateClient, 
				(TradeMarkClient client,IRequest wRequest) => {
					client.Begin_RefreshPromotedItems (null,null,request);
				},
				endRefreshPromotedItems,
				null
				));
		}

		/// <summary>
		/// Like UpdateItemMetadata, it yields no value, but it passes request.Seller.
		/// </summary>
		public override IRoutine SetCapacity(SetCapacityRequest request)
		{
			return new MethodRoutine(ServiceRequestHelper.DoRequest (
				this.worker, 
				TradeMarketService.Id (), 
				"SetCapacity",
				CreateClient, 
				(TradeMarkClient client,IRequest wRequest) => {
					client.Begin_SetCapacity (null,null,request);
				},
				endSetCapacity,
				request.Seller
			));
		}
	}
}
