/*
 * Declares the in-app purchase contract as a single Purchase routine, and Install hands the
 * registry the internal implementation's Create factory under the "iap" key.
 */
using Dalrovik.Platform.Coroutines;

namespace Dalrovik.Beast
{
	public abstract class InAppPurchaseService : Service
	{
		public abstract IRoutine Purchase(IAP.PurchaseRequest request);

		protected InAppPurchaseService()
		{
		}

		public static string Id()
		{
			return "iap";
		}

		public static void Install(ServiceRegistry registry)
		{
			registry.InstallService(Id(), Internal.InAppPurchaseServiceImpl.Create);
		}
	}
}
