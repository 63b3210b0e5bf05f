namespace Dalrovik.Platform.Twitter
{
	using Dalrovik.Platform.Core;

	/// <summary>
	/// Twitter service.
	/// </summary>
	public interface ITwitterService
	{
		/// <summary>
		/// Checks whether or not we can tweet (ie, is it possible to do so)
		/// </summary>
		/// <returns><c>true</c>, if tweeting is possible, <c>false</c> otherwise.</returns>
		bool CanTweet ();

		/// <summary>
		/// Tweet the given tweetParams.
		/// </summary>
		/// <returns>The response.</returns>
		/// <param name="tweetParams">Tweet parameters.</param>
		ServiceResponse<TwitterResponseCode> Tweet (TweetParams tweetParams);
	}
};
