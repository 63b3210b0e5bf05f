/*
 * Wraps the native in-app purchase functions of the "game" library. Two calling patterns appear.
 * Operations that finish later create a ServiceResponseHandle, and OnResponseCallback fulfills it
 * with an error or none. Queries allocate a one-item Tuple, pin it with a GCHandle, pass its
 * pointer to native code, and read Item1 after the call returns, relying on the matching callback
 * having written it during the call. If no callback runs, the caller gets the initial empty list,
 * empty string or null. Product data crosses the boundary as JSON, except product names, which
 * arrive as an array of ANSI string pointers.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using Dalrovik.Platform.Core;
using Dalrovik.Platform.IAP;
using Newtonsoft.Json;
using AOT;
using Dalrovik.Platform.Extensions;
using UnityEngine;

namespace Dalrovik.Platform.IAP {
	using Dalrovik.Platform.Core; // here, not only above, so Tuple is Core.Tuple rather than System.Tuple
	/// <summary>
	/// Implements IIAPService; ServiceId "iap" and the private constructor follow the same pattern
	/// as the other services.
	/// </summary>
	public sealed class IAPService : IIAPService {
		public static string ServiceId {
			get { return "iap"; }
		}

		private IAPService() {
		}

		[DllImport ( "game" )]
		private static extern void BFIAPSetPlatformProductDescription( OnResponseDelegate callabck, IntPtr handle, string jsonString );
		/// <summary>
		/// Serializes the whole list into one JSON array of ProductDescription objects using their
		/// numeric keys, then completes through OnResponseCallback.
		/// </summary>
		public ServiceResponse<IAPResponseCode> SetPlatformProductDescription( List<ProductDescription> productInfo ) {
			ServiceResponseHandle<IAPResponseCode> handle = new ServiceResponseHandle<IAPResponseCode>();
			string jsonString = JsonConvert.SerializeObject( productInfo );
			BFIAPSetPlatformProductDescription( OnResponseCallback, handle.GCHandleAsIntPtr, jsonString );
			return handle.ServiceResponse;
		}

		[DllImport ( "game" )]
		private static extern void BFIAPPurchaseProduct( OnResponseDelegate callabck, IntPtr handle, string productName );
		/// <summary>
		/// Starts a purchase by product name; the outcome is known only once native code reports
		/// back through OnResponseCallback.
		/// </summary>
		public ServiceResponse<IAPResponseCode> PurchaseProduct( string productName ) {
			ServiceResponseHandle<IAPResponseCode> handle = new ServiceResponseHandle<IAPResponseCode>();
			BFIAPPurchaseProduct( OnResponseCallback, handle.GCHandleAsIntPtr, productName );
			return handle.ServiceResponse;
		}

		[DllImport ( "game" )]
		private static extern void BFIAPConsumeOutstandingPurchases( OnPurchasedProductsDelegate callback, IntPtr handle, int productState );
		/// <summary>
		/// Item1 starts as an empty list, so a call that produces nothing returns an empty list
		/// rather than null. productState is sent as its int value.
		/// </summary>
		public List<PurchasedProduct> ConsumeOutstandingPurchases( ProductState productState ) {
			Tuple<List<PurchasedProduct>> purchasedProducts = Tuple.Create( new List<PurchasedProduct>() );
			// GCHandle.Alloc gives native code a pointer that the callback turns back into this
			// Tuple. Free follows the call, so the handle does not outlive it.
			var purchasedProductHandle = System.Runtime.InteropServices.GCHandle.Alloc( purchasedProducts );
			BFIAPConsumeOutstandingPurchases( OnPurchasedProductsCallback, (IntPtr)purchasedProductHandle, (int)productState );
			purchasedProductHandle.Free();

			return purchasedProducts.Item1;
		}

		[DllImport ( "game" )]
		private static extern void BFIAPConsumePurchase( OnPurchasedProductsDelegate callback, IntPtr handle, string productName, int productState );
		/// <summary>
		/// Uses the same holder as ConsumePurchases but returns only the first entry, or null when
		/// native code reported none.
		/// </summary>
		public PurchasedProduct ConsumePurchase( string productName, ProductState productState ) {
			Tuple<List<PurchasedProduct>> purchasedProducts = Tuple.Create( new List<PurchasedProduct>() );
			var purchasedProductHandle = System.Runtime.InteropServices.GCHandle.Alloc( purchasedProducts );
			BFIAPConsumePurchase( OnPurchasedProductsCallback, (IntPtr)purchasedProductHandle, productName, (int)productState );
			purchasedProductHandle.Free();

			PurchasedProduct purchasedProduct = null;

			if ( purchasedProducts.Item1.Count > 0 ) {
				purchasedProduct = purchasedProducts.Item1[0];
			}

			return purchasedProduct;
		}

		[DllImport ( "game" )]
		private static extern void BFIAPConsumePurchases( OnPurchasedProductsDelegate callback, IntPtr handle, string productName, int productState );
		public List<PurchasedProduct> ConsumePurchases( string productName, ProductState productState ) {
			Tuple<List<PurchasedProduct>> purchasedProducts = Tuple.Create( new List<PurchasedProduct>() );
			var purchasedProductHandle = System.Runtime.InteropServices.GCHandle.Alloc( purchasedProducts );
			BFIAPConsumePurchases( OnPurchasedProductsCallback, (IntPtr)purchasedProductHandle, productName, (int)productState );
			purchasedProductHandle.Free();

			return purchasedProducts.Item1;
		}

		[DllImport ( "game" )]
		private static extern void BFIAPGetUnconsumedPurchases( OnPurchasedProductsDelegate callback, IntPtr handle, int productState );
		/// <summary>
		/// Uses the same holder and callback as the consume calls and differs only in which native
		/// function is called; an empty result comes back as an empty list.
		/// </summary>
		public List<PurchasedProduct> GetUnconsumedPurchases( ProductState productState ) {
			Tuple<List<PurchasedProduct>> purchasedProducts = Tuple.Create( new List<PurchasedProduct>() );
			var purchasedProductHandle = System.Runtime.InteropServices.GCHandle.Alloc( purchasedProducts );
			BFIAPGetUnconsumedPurchases( OnPurchasedProductsCallback, (IntPtr)purchasedProductHandle, (int)productState );
			purchasedProductHandle.Free();

			return purchasedProducts.Item1;
		}

		[DllImport ( "game" )]
		private static extern int BFIAPGetProductNames( GetProductNamesDelegate callback, IntPtr handle );
		/// <summary>
		/// Names come back through GetProductNamesCallback, which appends to the list created here.
		/// </summary>
		public List<string> GetProductNames() {
			Tuple<List<string>> productName = Tuple.Create( new List<string>() );
			var productNameHandle = System.Runtime.InteropServices.GCHandle.Alloc( productName );
			BFIAPGetProductNames( GetProductNamesCallback, (IntPtr)productNameHandle );
			productNameHandle.Free();

			return productName.Item1;
		}

		[DllImport ( "game" )]
		private static extern int BFIAPGetProduct( GetProductsDelegate callback, IntPtr handle, string productName );
		/// <summary>
		/// The callback delivers a list; only its first entry is returned, or null when the list is
		/// empty.
		/// </summary>
		public Product GetProduct( string productName ) {
			Tuple<List<Product>> productInfo = Tuple.Create( new List<Product>() );
			var productDetailsHandle = System.Runtime.InteropServices.GCHandle.Alloc( productInfo );
			BFIAPGetProduct( GetProductsCallback, (IntPtr)productDetailsHandle, productName );
			productDetailsHandle.Free();

			if ( 0 < productInfo.Item1.Count ) {
				return productInfo.Item1[0];
			} else {
				return null;
			}
		}

		[DllImport ( "game" )]
		private static extern int BFIAPGetProducts( GetProductsDelegate callback, IntPtr handle );
		/// <summary>
		/// Returns every product that native code reports, deserialized from JSON, or an empty list
		/// when none arrive.
		/// </summary>
		public List<Product> GetProducts() {
			Tuple<List<Product>> productInfo = Tuple.Create( new List<Product>() );
			var productDetailsHandle = System.Runtime.InteropServices.GCHandle.Alloc( productInfo );
			BFIAPGetProducts( GetProductsCallback, (IntPtr)productDetailsHandle );
			productDetailsHandle.Free();

			return productInfo.Item1;
		}

		[DllImport ( "game" )]
		private static extern int BFIAPNumberPurchasedForProduct( string productName, int productState );
		/// <summary>
		/// A plain synchronous query with no callback or handle; the count comes straight from the
		/// native return value.
		/// </summary>
		public int NumberPurchasedForProduct( string productName, ProductState productState ) {
			return BFIAPNumberPurchasedForProduct( productName, (int)productState );
		}

		[DllImport ( "game" )]
		private static extern int BFIAPTotalNumberOfProductPurchased( int productState );
		public int TotalNumberOfProductsPurchased( ProductState productState ) {
			return BFIAPTotalNumberOfProductPurchased( (int)productState );
		}

		[DllImport ( "game" )]
		private static extern int BFIAPHasPurchasesThatNeedVerification();
		/// <summary>
		/// Native code reports booleans as ints, which are converted here with
		/// IntExtensions.ToBool.
		/// </summary>
		public bool HasPurchasesThatNeedVerification() {
			return IntExtensions.ToBool( BFIAPHasPurchasesThatNeedVerification() );
		}

		[DllImport ( "game" )]
		private static extern void BFIAPVerifyPurchases( OnResponseDelegate callabck, IntPtr handle );
		/// <summary>
		/// Asynchronous like PurchaseProduct; completion and any error arrive through
		/// OnResponseCallback.
		/// </summary>
		public ServiceResponse<IAPResponseCode> VerifyPurchases() {
			ServiceResponseHandle<IAPResponseCode> handle = new ServiceResponseHandle<IAPResponseCode>();
			BFIAPVerifyPurchases( OnResponseCallback, handle.GCHandleAsIntPtr );
			return handle.ServiceResponse;
		}

		[DllImport ( "game" )]
		private static extern int BFIAPCanPurchase();
		public bool CanPurchase() {
			return IntExtensions.ToBool( BFIAPCanPurchase() );
		}

		[DllImport ( "game" )]
		private static extern int BFIAPHasProducts();
		public bool HasProducts() {
			return IntExtensions.ToBool( BFIAPHasProducts() );
		}

		[DllImport ( "game" )]
		private static extern void BFIAPClearPurchaseHistory();
		/// <summary>
		/// Forwards directly to native code with no result or error reported back.
		/// </summary>
		public void ClearPurcahseHistory() {
			BFIAPClearPurchaseHistory();
		}

		[DllImport ( "game" )]
		private static extern void BFIAPRestorePurchases( OnResponseDelegate callback, IntPtr handle );
		public ServiceResponse<IAPResponseCode> RestorePurchases() {
			ServiceResponseHandle<IAPResponseCode> handle = new ServiceResponseHandle<IAPResponseCode>();
			BFIAPRestorePurchases( OnResponseCallback, handle.GCHandleAsIntPtr );
			return handle.ServiceResponse;
		}
        
		[DllImport ( "game" )]
		private static extern void BFIAPRefreshProducts( OnResponseDelegate callback, IntPtr handle );
		public ServiceResponse<IAPResponseCode> RefreshProducts() {
			ServiceResponseHandle<IAPResponseCode> handle = new ServiceResponseHandle<IAPResponseCode>();
			BFIAPRefreshProducts( OnResponseCallback, handle.GCHandleAsIntPtr );
			return handle.ServiceResponse;
		}

		[DllImport ( "game" )]
		private static extern void BFIAPGetRestoreKey( OnGetRestoreKeyDelegate callback, IntPtr handle );
		/// <summary>
		/// The holder starts as String.Empty, which is what gets returned if the callback does not
		/// run.
		/// </summary>
		public string GetRestoreKey() {
			Tuple<string> restoreKey = Tuple.Create( String.Empty );
			var restoreKeyHandle = System.Runtime.InteropServices.GCHandle.Alloc( restoreKey );
			BFIAPGetRestoreKey( OnGetRestoreKeyCallback, (IntPtr)restoreKeyHandle );
			restoreKeyHandle.Free();

			return restoreKey.Item1;	
		}

		/// <summary>
		/// Unlike the other operations, this native function returns its error directly instead of
		/// through a callback.
		/// </summary>
		[DllImport ( "game" )]
		private static extern PlatformErrorInternal BFIAPSetPurchaseMode( int purchaseMode );
		/// <summary>
		/// Sends the enum as its int value and converts the returned internal error with
		/// MakeFromInternal.
		/// </summary>
		public PlatformError<IAPResponseCode>
		SetPurchaseMode( IAPPurchaseMode purchaseMode ) {
			PlatformErrorInternal error = BFIAPSetPurchaseMode( (int)purchaseMode );

			return PlatformError<IAPResponseCode>.MakeFromInternal( error );
		}

		[DllImport ( "game" )]
		private static extern int BFIAPGetPurchaseMode();
		/// <summary>
		/// Casts the native int straight to IAPPurchaseMode. C# performs no range check, so an int
		/// with no matching member still produces a value.
		/// </summary>
		public IAPPurchaseMode GetPurchaseMode() {
			return (IAPPurchaseMode)BFIAPGetPurchaseMode();
		}

		/// <summary>
		/// Callback for the asynchronous operations. Only an error is reported, and a handle that
		/// resolves to null is ignored.
		/// </summary>
		private delegate void OnResponseDelegate( IntPtr handle, PlatformErrorInternal error );
		[MonoPInvokeCallback( typeof( OnResponseDelegate ) )]
		private static void OnResponseCallback( IntPtr handle, PlatformErrorInternal error ) {

			ServiceResponseHandle<IAPResponseCode> serviceResponseHandle = ServiceResponseHandle<IAPResponseCode>.ServiceResponseHandleFromIntPtr( handle );
			if ( serviceResponseHandle != null ) {
				serviceResponseHandle.Fulfill( PlatformError<IAPResponseCode>.MakeFromInternal( error ) );
			}
		}

		/// <summary>
		/// Receives a JSON array of PurchasedProduct as a byte pointer and a length.
		/// </summary>
		private delegate void OnPurchasedProductsDelegate( IntPtr handle, int jsonBytesLength, IntPtr jsonBytes );
		[MonoPInvokeCallback( typeof( OnPurchasedProductsDelegate ) )]
		private static void OnPurchasedProductsCallback( IntPtr handle,  int jsonBytesLength, IntPtr jsonBytes ) {
			GCHandle gcHandleResult;
			if ( handle.GetGCHandle( out gcHandleResult ) ) {
				// The cast expects a Tuple<List<PurchasedProduct>>, which is exactly what each of
				// the four purchase methods allocates.
				var handle_result = (Tuple<List<PurchasedProduct>>)gcHandleResult.Target;
				// With zero bytes, the list created by the caller is kept; otherwise Item1 is
				// replaced by the deserialized list, which is why Item1 must be settable.
				if ( jsonBytesLength > 0 ) {
					string jsonString = MarshalExtensions.IntPtrByteArrayToString( jsonBytes, jsonBytesLength );
					handle_result.Item1 = JsonConvert.DeserializeObject<List<PurchasedProduct>>( jsonString );
				}
			}
		}

		/// <summary>
		/// names points to namesLength consecutive C string pointers.
		/// </summary>
		private delegate void GetProductNamesDelegate( IntPtr handle, int namesLength, IntPtr names );
		[MonoPInvokeCallback( typeof( GetProductNamesDelegate ) )]
		private static void GetProductNamesCallback( IntPtr handle, int namesLength, IntPtr names ) {
			GCHandle gcHandleResult;
			if ( handle.GetGCHandle( out gcHandleResult ) ) {
				var handle_result = (Tuple<List<string>>)gcHandleResult.Target;
				if ( namesLength > 0 ) {
					// First copies the pointer array into managed memory, then reads each pointer
					// as an ANSI string. For example, namesLength 3 copies three IntPtrs and adds
					// three strings in native order.
					IntPtr[] intPtrNamesAr = new IntPtr[namesLength];
					System.Runtime.InteropServices.Marshal.Copy( names, intPtrNamesAr, 0, namesLength );
					foreach( var intPtrName in intPtrNamesAr ) {
						handle_result.Item1.Add( System.Runtime.InteropServices.Marshal.PtrToStringAnsi( intPtrName ) );
					}
				}
			}
		}

		private delegate void GetProductsDelegate( IntPtr handle, int jsonBytesLength, IntPtr jsonBytes );
		[MonoPInvokeCallback( typeof( GetProductsDelegate ) )]
		private static void GetProductsCallback( IntPtr handle, int jsonBytesLength, IntPtr jsonBytes ) {
			GCHandle gcHandleResult;
			if ( handle.GetGCHandle( out gcHandleResult ) ) {
				// The cast matches the Tuple<List<Product>> allocated by both GetProduct and
				// GetProducts.
				var handle_result = (Tuple<List<Product>>)gcHandleResult.Target;
				if ( jsonBytesLength > 0 ) {
					string jsonString = MarshalExtensions.IntPtrByteArrayToString( jsonBytes, jsonBytesLength );
					handle_result.Item1 = JsonConvert.DeserializeObject<List<Product>>( jsonString );
				}
			}
		}

		/// <summary>
		/// restoreKey is marshalled to a managed string by the runtime before the callback body
		/// runs.
		/// </summary>
		private delegate void OnGetRestoreKeyDelegate( IntPtr handle, string restoreKey );
		[MonoPInvokeCallback( typeof( OnGetRestoreKeyDelegate ) )]
		private static void OnGetRestoreKeyCallback( IntPtr handle, string restoreKey ) {
			GCHandle gcHandleResult;
			if ( handle.GetGCHandle( out gcHandleResult ) ) {
				var handle_result = (Tuple<string>)gcHandleResult.Target;
				// Overwrites the String.Empty placeholder set in GetRestoreKey.
				handle_result.Item1 = restoreKey;
			}
		}
	}
}
