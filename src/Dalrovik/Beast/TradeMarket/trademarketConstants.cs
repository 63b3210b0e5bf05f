namespace Dalrovik.Beast.TradeMarket
{
	public enum ItemState
	{
		Unknown = 0,
		ForSale = 1,
		Sold = 2,
	}
	
	public enum ItemFutureType
	{
		Buy = 0,
		CancelSale = 1,
		ClaimSale = 2,
	}
	
	/// <summary>
	/// This is a separate type from Dalrovik.Beast.Instrumentation.ErrorCode despite the same name.
	/// Files that import both namespaces must qualify it.
	/// </summary>
	public enum ErrorCode
	{
		TooManyItemsForSale = 0,
		ItemAlreadySold = 1,
		ItemNotAvailable = 2,
	}
	
	public static class trademarketConstants
	{
        public const string TradeMarketServiceName = "trade";
		/// <summary>
		/// Fixed cap on how many items can be listed for sale at once.
		/// </summary>
		public const int MaxItemsForSaleHardLimit = 40;
		/// <summary>
		/// Maximum number of items returned from one promotions query.
		/// </summary>
		public const int MaxQueryPromotionsItems = 30;
	}
}
