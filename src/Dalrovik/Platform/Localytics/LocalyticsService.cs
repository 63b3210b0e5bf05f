using System.Runtime.InteropServices;

namespace Dalrovik.Platform.Localytics
{
	/// <summary>
	/// The Localytics service class.
	/// </summary>
	public class LocalyticsService : ILocalyticsService
	{
		/// <summary>
		/// Gets the service identifier.
		/// </summary>
		/// <value>The service identifier.</value>
		public static string ServiceId { get { return "localytics"; } }

		#region Static External Methods
		/// <summary>
		/// Every entry point in this file is resolved from the native library named "game", so that
		/// plugin must export these exact symbol names.
		/// </summary>
		[DllImport("game", EntryPoint = "BFLocalyticsSetCustomDimensions")]
		private static extern void BFLocalyticsSetCustomDimensions(string[] customDimensions, int count);

		[DllImport("game", EntryPoint = "BFLocalyticsSendIAPEvent")]
		private static extern void BFLocalyticsSendIAPEvent(int customerValueIncrease);
		#endregion

		/// <summary>
		/// The constructor is private, so instances can only be created from inside this class.
		/// </summary>
		private LocalyticsService() {}

		/// <summary>
		/// Sets the custom dimensions for Localytics.
		/// </summary>
		/// <param name="customDimensions">Custom dimensions.</param>
		public void SetCustomDimensions(string[] customDimensions)
		{
			// Length is read before the native call, so a null array throws here; an empty array
			// is passed through with a count of zero.
			BFLocalyticsSetCustomDimensions(customDimensions, customDimensions.Length);
		}

		/// <summary>
		/// Sends the IAP event.
		/// </summary>
		/// <param name="customerValueIncrease">Customer value increase.</param>
		public void SendIAPEvent(int customerValueIncrease)
		{
			BFLocalyticsSendIAPEvent(customerValueIncrease);
		}
	}
}
