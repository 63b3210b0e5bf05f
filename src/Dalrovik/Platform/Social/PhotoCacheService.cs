/*
 * Wraps the native photo cache so the app can list and validate providers, clear cached photos,
 * and refresh or fetch friends' photos. Refresh and fetch calls each create a
 * ServiceResponseHandle, pass its pointer with a static delegate and return the ServiceResponse;
 * OnResponseCallback or OnPhotoCachedCallback later recovers the handle and fulfils it, the latter
 * with a Photo built from a copy of the native bytes. GetProviders instead wraps a list container
 * in a GCHandle for a callback that must run before the native call returns.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using Dalrovik.Platform.Core;
using Dalrovik.Platform.Extensions;

using AOT;

namespace Dalrovik.Platform.Social
{
	using Dalrovik.Platform.Core; // here, not only above, so Tuple is Core.Tuple rather than System.Tuple
	/// <summary>
	/// The Friend Photo Cache
	/// </summary>
	public class PhotoCacheService : IPhotoCacheService
	{
 		/// <summary>
		/// Gets the service identifier.
		/// </summary>
		/// <value>The service identifier.</value>
		public static String ServiceId { get { return "friend_photo_cache"; } }

		#region Static Callback Methods
		/// <summary>
		/// Fulfils responses from RefreshAllPhotos and RefreshPhotosForProvider; a handle that
		/// cannot be recovered is skipped.
		/// </summary>
		[MonoPInvokeCallback(typeof(OnResponseDelegate))]
		private static void OnResponseCallback(IntPtr handle, PlatformErrorInternal error)
		{
			ServiceResponseHandle<PhotoCacheResponseCode> serviceResponseHandle = ServiceResponseHandle<PhotoCacheResponseCode>.ServiceResponseHandleFromIntPtr(handle);
			if(serviceResponseHandle != null) {
				serviceResponseHandle.Fulfill(PlatformError<PhotoCacheResponseCode>.MakeFromInternal(error));
			}
		}

		/// <summary>
		/// Shared by RefreshPhoto and GetPhoto; friendId and providerId arrive as managed strings
		/// and become the Photo's ids.
		/// </summary>
		[MonoPInvokeCallback(typeof(OnPhotoCachedDelegate))]
		private static void OnPhotoCachedCallback(IntPtr handle,
		                                          String friendId,
		                                          String providerId,
		                                          int photoDataLength,
		                                          IntPtr photoData,
		                                          PlatformErrorInternal error)
		{

			ServiceResponseHandle<PhotoCacheResponseCode, Photo> serviceResponseHandle = ServiceResponseHandle<PhotoCacheResponseCode,Photo>.ServiceResponseHandleFromIntPtr(handle);
			if(serviceResponseHandle != null) {

				Photo photo = null;
				// With zero bytes no Photo is built, yet the response is still fulfilled with the
				// error and a null photo.
				if(photoDataLength > 0) {
					byte[] managedArray = new byte[photoDataLength];
					// Marshal.Copy moves the bytes into managed memory, so the Photo does not
					// point at the native buffer once the callback returns; for example a length
					// of 2048 copies 2048 bytes starting at photoData.
					Marshal.Copy(photoData, managedArray, 0, photoDataLength);
					photo = new Photo(friendId, providerId,managedArray);
	   	 		}
				
				serviceResponseHandle.Fulfill(PlatformError<PhotoCacheResponseCode>.MakeFromInternal(error),photo);
			}
		}

		[MonoPInvokeCallback(typeof(GetProvidersDelegate))]
		private static void GetProvidersCallback(IntPtr handle,int namesLength, IntPtr names)
		{
			System.Runtime.InteropServices.GCHandle GCHandle;
			
			// GetGCHandle reports whether a GCHandle could be taken from the pointer; on false the
			// names are ignored.
			if(handle.GetGCHandle(out GCHandle)) {
					Tuple<List<string>> container = (Tuple<List<string>>) GCHandle.Target;
					// names points to an array of namesLength string pointers, each read as an
					// ANSI string and appended to the list GetProviders seeded; for namesLength 3
					// the list gains three names in array order.
					if(namesLength > 0) {
						
						var managedArray = new IntPtr[namesLength];
						Marshal.Copy(names, managedArray, 0, namesLength);

						foreach(IntPtr intPtrString in managedArray) {
							container.Item1.Add(Marshal.PtrToStringAnsi(intPtrString));
						}
					}
			}
		}
		#endregion

		#region Static External Methods
		/// <summary>
		/// providerId and the other string parameters use default string marshaling; the int return
		/// is converted with ToBool by the caller.
		/// </summary>
		[DllImport("game", EntryPoint = "BFPhotoCacheIsValidProvider")]
		private static extern int BFPhotoCacheIsValidProvider(string providerId);

		[DllImport("game", EntryPoint = "BFPhotoCacheGetProviders")]
		private static extern int BFPhotoCacheGetProviders(GetProvidersDelegate callback, 
		                                                   IntPtr handle);

		[DllImport("game", EntryPoint = "BFPhotoCacheClearCache")]
		private static extern void BFPhotoCacheClearCache();
		
		[DllImport("game", EntryPoint = "BFPhotoCacheClearCacheForProvider")]
		private static extern void BFPhotoCacheClearCacheForProvider(string providerId);

		[DllImport("game", EntryPoint = "BFPhotoCacheRefreshAllPhotos")]
		private static extern void BFPhotoCacheRefreshAllPhotos(OnResponseDelegate callback,
		                                                        IntPtr serviceResponseHandle);
		
		[DllImport("game", EntryPoint = "BFPhotoCacheRefreshPhotosForProvider")]
		private static extern void BFPhotoCacheRefreshPhotosForProvider(OnResponseDelegate callback,
		                                                                IntPtr serviceResponseHandle,
		                                                                string providerId);
		
		/// <summary>
		/// size is the PhotoSize enum sent as its int value.
		/// </summary>
		[DllImport("game", EntryPoint = "BFPhotoCacheRefreshPhoto")]
		private static extern void BFPhotoCacheRefreshPhoto(OnPhotoCachedDelegate callback,
		                                                    IntPtr serviceResponseHandle,
		                                                    string personId,
		                                                    int size,
		                                                    string providerId);

		[DllImport("game", EntryPoint = "BFPhotoCacheGetPhoto")]
		private static extern void BFPhotoCacheGetPhoto(OnPhotoCachedDelegate callback,
		                                                IntPtr serviceResponseHandle,
		                                                string personId,
		                                                int size,
		                                                string providerId);
		#endregion

		/// <summary>
		/// Private constructor; the class has no instance fields, only the two static delegates.
		/// </summary>
		private PhotoCacheService() {}

		/// <summary>
		/// Clears the photo cache.
		/// </summary>
		public void ClearCache()
		{
			BFPhotoCacheClearCache();
		}

		/// <summary>
		/// Clears the cache of a specific provider.
		/// </summary>
		/// <param name="providerId">Provider identifier.</param>
		public void ClearCache(string providerId)
		{
			// This overload clears only the given provider's photos, while the parameterless
			// ClearCache clears everything.
			BFPhotoCacheClearCacheForProvider(providerId);
		}

		/// <summary>
		/// Whether the passed in ProviderId is Valid.
		/// </summary>
		/// <returns><c>true</c>, if the provider is valid, <c>false</c> otherwise.</returns>
		/// <param name="providerId">Provider identifier.</param>
		public bool IsValidProvider(string providerId)
		{
			return BFPhotoCacheIsValidProvider(providerId).ToBool();                               	
		}

		/// <summary>
		/// Gets the provider Names.
		/// </summary>
		public List<string> GetProviders()
		{
			// Seeded with an empty list that the callback appends to, so zero providers gives an
			// empty list rather than null.
			Tuple<List<string>> container = Tuple.Create<List<string>>(new List<string>());
			System.Runtime.InteropServices.GCHandle GCHandle = System.Runtime.InteropServices.GCHandle.Alloc(container);

			BFPhotoCacheGetProviders(GetProvidersCallback, (IntPtr) GCHandle);
			
			// Freed right after the call, so the callback must have filled the list before the
			// native call returned.
			GCHandle.Free();
			return container.Item1;
		}

		/// <summary>
		/// Refreshes the all friends in the user's cache from all enabled Social Providers.
		/// </summary>
		public ServiceResponse<PhotoCacheResponseCode> RefreshAllPhotos()
		{
			ServiceResponseHandle<PhotoCacheResponseCode> serviceResponseHandle = new ServiceResponseHandle<PhotoCacheResponseCode>();
			
			// Uses the static delegate field so it remains referenced if native code replies after
			// this method returns.
			BFPhotoCacheRefreshAllPhotos(onResponse,
			                             serviceResponseHandle.GCHandleAsIntPtr); 
			
			return serviceResponseHandle.ServiceResponse;
		}

		/// <summary>
		/// Refreshes all of the Users friends matching a specified Provider Id.
		/// </summary>
		/// <param name="providerId">Provider identifier.</param>
		public ServiceResponse<PhotoCacheResponseCode> RefreshPhotosForProvider(string providerId)
		{
			ServiceResponseHandle<PhotoCacheResponseCode> serviceResponseHandle = new ServiceResponseHandle<PhotoCacheResponseCode>();
			
			BFPhotoCacheRefreshPhotosForProvider(onResponse,
			                                     serviceResponseHandle.GCHandleAsIntPtr,
			                                     providerId); 
			
			return serviceResponseHandle.ServiceResponse;
		}

		/// <summary>
		/// Refresh the photo. (Returned in the ServiceResponse)
		/// </summary>
		/// <param name="friendId">Friend identifier.</param>
		/// <param name="size">Size.</param>
		/// <param name="providerId">Provider identifier.</param>
		public ServiceResponse<PhotoCacheResponseCode,Photo> RefreshPhoto(string friendId, PhotoSize size, string providerId)
		{
			ServiceResponseHandle<PhotoCacheResponseCode,Photo> serviceResponseHandle = new ServiceResponseHandle<PhotoCacheResponseCode,Photo>();
			
			// The result arrives later through OnPhotoCachedCallback, carrying the Photo or null.
			BFPhotoCacheRefreshPhoto(onPhotoCached,
			                         serviceResponseHandle.GCHandleAsIntPtr,
			                         friendId,
			                         (int)size,
			                         providerId); 
			
			return serviceResponseHandle.ServiceResponse;
		}

		/// <summary>
		/// Gets a specific friend's photo. (Returned in the ServiceResponse)
		/// </summary>
		/// <param name="friendId">Friend identifier.</param>
		/// <param name="size">Image size.</param>
		/// <param name="providerId">Provider identifier.</param>
		public ServiceResponse<PhotoCacheResponseCode,Photo> GetPhoto(string friendId, PhotoSize size, string providerId)
		{
			ServiceResponseHandle<PhotoCacheResponseCode,Photo> serviceResponseHandle = new ServiceResponseHandle<PhotoCacheResponseCode,Photo>();
			
			// Same callback and response shape as RefreshPhoto; only the native entry point
			// differs.
			BFPhotoCacheGetPhoto(onPhotoCached,
			                     serviceResponseHandle.GCHandleAsIntPtr,
			                     friendId,
			                     (int)size,
			                     providerId); 
			
			return serviceResponseHandle.ServiceResponse;
		}
		
		private delegate void OnResponseDelegate(IntPtr handle, PlatformErrorInternal error);
		private delegate void OnPhotoCachedDelegate(IntPtr handle, String friendId, String providerId, int photoDataLength, IntPtr photoData, PlatformErrorInternal error);
		/// <summary>
		/// Callback layout for provider names: context pointer, number of entries, pointer to the
		/// array of string pointers.
		/// </summary>
		private delegate void GetProvidersDelegate(IntPtr handle,int namesLength, IntPtr names);

		// Native code may call these back after the call returns, so the delegates must outlive the call.
		private static readonly OnResponseDelegate onResponse = OnResponseCallback;
		/// <summary>
		/// GetProvidersCallback has no field because GetProviders needs it only during the call.
		/// </summary>
		private static readonly OnPhotoCachedDelegate onPhotoCached = OnPhotoCachedCallback;
	}
}
