/*
 * Declares a photo cache service keyed by provider id, with cache clearing, provider checks, bulk
 * and per-provider refreshes, and per-friend photo refresh and lookup that return a response code
 * together with a Photo. PhotoSize and PhotoCacheResponseCode supply the size choices and outcome
 * values.
 */
namespace Dalrovik.Platform.Social
{
	using Core;
	using System.Collections.Generic;

	public interface IPhotoCacheService
	{
		void ClearCache();
		void ClearCache (string providerId);

		bool IsValidProvider (string providerId);
		List<string> GetProviders ();

		ServiceResponse<PhotoCacheResponseCode> RefreshAllPhotos ();
		ServiceResponse<PhotoCacheResponseCode> RefreshPhotosForProvider (string providerId);
		ServiceResponse<PhotoCacheResponseCode,Photo> RefreshPhoto (string friendId, PhotoSize size, string providerId);
		ServiceResponse<PhotoCacheResponseCode,Photo> GetPhoto (string friendId, PhotoSize size, string providerId);
	}

	public enum PhotoSize
	{
		Square,
		Small,
		Normal,
		Large
	};

	public enum PhotoCacheResponseCode
	{
		/// <summary>
		/// Invalid is -1, so Success is 0 and the later codes count up from 1.
		/// </summary>
		Invalid = -1,
		Success,
		ServiceNotIntialized,
		InvalidProvider,
		ProviderNotActive,
		RefreshPhotoFailed,
		RefreshPhotosFailed,
		RefreshPhotosPartialFailure,
	}
};
