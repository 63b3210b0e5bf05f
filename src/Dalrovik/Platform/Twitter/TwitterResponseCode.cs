namespace Dalrovik.Platform.Twitter
{
	using Core;

	/// <summary>
	/// Twitter service response code.
	/// </summary>
	public enum TwitterResponseCode
	{
		/// <summary>
		/// The invalid result.
		/// </summary>
		Invalid = -1,

		/// <summary>
		/// The success result.
		/// </summary>
		Success = 0,

		/// <summary>
		/// The service not initialized result.
		/// </summary>
		ServiceNotInitialized = 1,

		/// <summary>
		/// The internal error result.
		/// </summary>
		InternalError = 2,

		/// <summary>
		/// The cancelled result.
		/// </summary>
		Cancelled = 3,

		/// <summary>
		/// The request in progress result.
		/// </summary>
		RequestInProgress = 4,

		/// <summary>
		/// The result indicating Twitter is not available/configured.
		/// </summary>
		NotAvailable = 5
	};
};
