/*
 * Declares the in-app purchase operations that IAPService implements: product setup and lookup,
 * purchasing, consuming and counting purchases by ProductState, verification, restore, and
 * purchase mode. Calls that wait on native completion return ServiceResponse<IAPResponseCode>; the
 * rest return their result directly.
 */
using Dalrovik.Platform.Core;
using System.Collections.Generic;

namespace Dalrovik.Platform.IAP {
	public interface IIAPService {
		ServiceResponse<IAPResponseCode>
		SetPlatformProductDescription( List<ProductDescription> productInfo );

		ServiceResponse<IAPResponseCode>
		PurchaseProduct( string productName );

		List<PurchasedProduct>
		ConsumeOutstandingPurchases( ProductState productState );

		/// <summary>
		/// Returns a single PurchasedProduct; IAPService returns null when none is found.
		/// </summary>
		PurchasedProduct
		ConsumePurchase( string productName, ProductState productState );

		List<PurchasedProduct>
		ConsumePurchases( string productName, ProductState productState );

		List<PurchasedProduct>
		GetUnconsumedPurchases( ProductState productState );

		List<string>
		GetProductNames();

		Product
		GetProduct( string productName );

		List <Product>
		GetProducts();

		int
		NumberPurchasedForProduct( string productName, ProductState productState );

		int
		TotalNumberOfProductsPurchased( ProductState productState );

		bool
		HasPurchasesThatNeedVerification();

		ServiceResponse<IAPResponseCode>
		VerifyPurchases();

		bool
		CanPurchase();

		bool
		HasProducts();

		void
		ClearPurcahseHistory();

		ServiceResponse<IAPResponseCode>
		RestorePurchases();
        
		ServiceResponse<IAPResponseCode>
		RefreshProducts();

		string
		GetRestoreKey();

		PlatformError<IAPResponseCode>
		SetPurchaseMode( IAPPurchaseMode purchaseMode );

		IAPPurchaseMode
		GetPurchaseMode();
	}
}
