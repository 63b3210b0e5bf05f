/*
 * Holds the reward that OnAdFinishedCallback builds only when the native error is null; otherwise
 * callers get null.
 */
using Dalrovik.Platform;

namespace Dalrovik.Platform.GoogleVideoAds
{
	/// <summary>
	/// RewardItem.
	/// </summary>
	public class RewardItem
	{
		public string currency;
		/// <summary>
		/// Copied unchanged from the native callback's float currency amount.
		/// </summary>
		public float amount;
	}
}
