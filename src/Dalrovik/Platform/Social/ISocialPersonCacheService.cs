namespace Dalrovik.Platform.Social
{
	using System.Collections.Generic;

	using Dalrovik.Platform.Core;

	/// <summary>
	/// Every query overload takes an optional sort that defaults to None when omitted.
	/// </summary>
	public interface ISocialPersonCacheService
	{
		void ClearAllOwnerCaches ();
		void ClearAllOwnerCaches (string providerId);

		void Clear ();
		void Clear (string providerId);

		void ActivateProvider (string providerId);
		void DeactivateProvider (string providerId);

		List<string> GetActiveProviders ();
		List<string> GetProviders ();
		
		ServiceResponse<SocialPersonCacheResponseCode, List<Person>> Refresh ();
		ServiceResponse<SocialPersonCacheResponseCode, List<Person>> Refresh (string providerId);

		List<Person> QueryAll (SocialPersonCacheQuerySortOptions sortOptions = SocialPersonCacheQuerySortOptions.None);
		
		List<Person> QueryAll (string ownerId, SocialPersonCacheQuerySortOptions sortOptions = SocialPersonCacheQuerySortOptions.None);

		/// <summary>
		/// A call with two strings binds to this overload, so the first string is the owner, not
		/// the person.
		/// </summary>
		List<Person> QueryById (string personId, SocialPersonCacheQuerySortOptions sortOptions = SocialPersonCacheQuerySortOptions.None);

		List<Person> QueryById (string ownerId, string personId, SocialPersonCacheQuerySortOptions sortOptions = SocialPersonCacheQuerySortOptions.None);

		/// <summary>
		/// With three strings the first is ownerId; with two strings they are personId, then
		/// providerId.
		/// </summary>
		List<Person> QueryByIdAndProvider (string personId, string providerId, SocialPersonCacheQuerySortOptions sortOptions = SocialPersonCacheQuerySortOptions.None);

		List<Person> QueryByIdAndProvider (string ownerId, string personId, string providerId, SocialPersonCacheQuerySortOptions sortOptions = SocialPersonCacheQuerySortOptions.None);

		/// <summary>
		/// A call with two strings selects the ownerId overload below, so pass the owner first.
		/// </summary>
		List<Person> QueryAllForProvider (string providerId, SocialPersonCacheQuerySortOptions sortOptions = SocialPersonCacheQuerySortOptions.None);

		List<Person> QueryAllForProvider (string ownerId, string providerId, SocialPersonCacheQuerySortOptions sortOptions = SocialPersonCacheQuerySortOptions.None);

		List<Person> QueryOwners (SocialPersonCacheQuerySortOptions sortOptions = SocialPersonCacheQuerySortOptions.None);
		
		List<Person> QueryOwnersForProvider (string providerId, SocialPersonCacheQuerySortOptions sortOptions = SocialPersonCacheQuerySortOptions.None);

		int GetProviderRefreshToken (string providerId);
	}

	/// <summary>
	/// None is 0, so default(SocialPersonCacheQuerySortOptions) is None.
	/// </summary>
	public enum SocialPersonCacheQuerySortOptions
	{
		None,
		Ascending,
		Descending
	}

	/// <summary>
	/// Codes for the results of social person cache service requests.
	/// </summary>
	public enum SocialPersonCacheResponseCode
	{
		/// <summary>
		/// Invalid result value.
		/// </summary>
		Invalid = -1,

		/// <summary>
		/// The task completed successfully.
		/// </summary>
		Success = 0,

		/// <summary>
		/// A native plugin error occurred, the service was not initialized
		/// </summary>
		ServiceNotIntialized,

		/// <summary>
		/// We are already processing a request
		/// </summary>
		RequestInFlight,

		/// <summary>
		/// An API error occurred.
		/// </summary>
		Failed,

		/// <summary>
		/// An unexpected error occurred.
		/// </summary>
		InternalError,
	};
};
