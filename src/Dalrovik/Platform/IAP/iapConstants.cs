namespace Dalrovik.Platform.IAP
{
	public enum IAPResponseCode
    {
        Invalid = -1,
        Success = 0,
        ServiceNotInitialized = 1,
        ProductNotFound = 2,
        DeferredPurchase = 3,
        InvalidProductId = 4,
        RemoteVerificationFailed = 5,		// server did not verify the purchase
        RemoteVerificationError = 6,		// error contacting server
        LocalVerificationFailed = 7,		// failed to do local certificate validation.
        LocalVerificationError = 8,        // failed to do local certificate validation.
        RequestInFlight = 9,
        UserCancelled = 10,
        OvermindRestoreFailed = 11,            // Failed to restore purchases from the Overmind server.
        ItemAlreadyOwned = 12,                // Item already owned by user (ie: they own 2 of a "durable" item)
        /// <summary>
        /// The service checks for this code before acting.
        /// </summary>
        ProductDescriptionNotSet = 13,        // SetPlatformProductDescription() must be called before almost all other functions provided by the iap service.
        PurchasingUnavailable = 14,            // Generic exception case thrown when some unknown error occurs in Storekit
        InternalError = 15,
		PlatformError = 16,
    };

    public enum ProductType
	{
        /// <summary>
        /// Only consumable products can be bought more than once. Buying a durable item twice gives
        /// ItemAlreadyOwned.
        /// </summary>
        Consumable = 0,
        Durable = 1,
        Subscription = 2
    };

    public enum ProductState
	{
        VerificationSuccess = 0,
        VerificationFailure = 1
    };
	
	public enum IAPPurchaseMode
	{
		/// <summary>
		/// FailureSandbox is -1 and SuccessSandbox is 1, so Production stays the default value 0.
		/// </summary>
		FailureSandbox = -1,
		Production = 0,
		SuccessSandbox = 1,
	}
}
