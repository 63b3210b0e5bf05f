using System.Collections.Generic;
using Dalrovik.Platform.Core;

namespace Dalrovik.Platform.IAP
{
    public interface IIAPService
    {
        /// <summary>
        /// Call this first, before almost every other call in the service.
        /// </summary>
        ServiceResponse<IAPResponseCode> SetPlatformProductDescription(List<ProductDescription> productInfo);
        ServiceResponse<IAPResponseCode> PurchaseProduct(string productName);

        /// <summary>
        /// Takes out and returns every outstanding purchase in the given verification state.
        /// </summary>
        List<PurchasedProduct> ConsumeOutstandingPurchases(ProductState productState);
        PurchasedProduct ConsumePurchase(string productName, ProductState productState);
        /// <summary>
        /// Consumes all purchases of one product. ConsumePurchase above returns a single purchase.
        /// </summary>
        List<PurchasedProduct> ConsumePurchases(string productName, ProductState productState);

        /// <summary>
        /// Reads purchases without consuming them.
        /// </summary>
        List<PurchasedProduct> GetUnconsumedPurchases(ProductState productState);
        List<string> GetProductNames();
        Product GetProduct(string productName);
        List<Product> GetProducts();
        int NumberPurchasedForProduct(string productName, ProductState productState);
        int TotalNumberOfProductsPurchased(ProductState productState);

        bool HasPurchasesThatNeedVerification();
        ServiceResponse<IAPResponseCode> VerifyPurchases();

        bool CanPurchase();
        bool HasProducts();

        /// <summary>
        /// The method name is spelled Purcahse. Renaming it breaks callers.
        /// </summary>
        void ClearPurcahseHistory();
        ServiceResponse<IAPResponseCode> RestorePurchases();

        ServiceResponse<IAPResponseCode> RefreshProducts();	// Get Apple to tell us about pricing and availability for a product.
        // Note: RefreshProducts() will populate the product list with available products if
        // those products have not yet been autodiscovered via other calls to this API.

        string GetRestoreKey();		// only applicable on iOS

        /// <summary>
        /// Switches between production and the sandboxes that succeed or fail.
        /// </summary>
        PlatformError<IAPResponseCode> SetPurchaseMode(IAPPurchaseMode purchaseMode);
        IAPPurchaseMode GetPurchaseMode();
    }
}
