/*
 * Abstract contract for the gifting service under the id "gifting": it sends a gift and queries
 * the sent, pending, history and gift-center views, each as a coroutine. Install registers
 * GiftingServiceImpl.Create, and GetId exposes the static id through an instance.
 */
using Dalrovik.Platform.Coroutines;
using Dalrovik.Beast.Core;
using Dalrovik.Beast.Internal;

using Dalrovik.Beast.Gifting;

namespace Dalrovik.Beast
{
    public abstract class GiftingService : Service
    {
        public static string Id()
        {
            return "gifting";
        }

        public static void Install(ServiceRegistry registry)
        {
            registry.InstallService(Id(), GiftingServiceImpl.Create);
        }

        /// <summary>
        /// Only SendGift returns a plain IRoutine; each query carries a typed response.
        /// </summary>
        public abstract IRoutine SendGift(SendGiftRequest request);

        public abstract IReturnRoutine<GetSentGiftsResponse> GetSentGifts(GetSentGiftsRequest request);

        public abstract IReturnRoutine<GetPendingGiftsResponse> GetPendingGifts(GetPendingGiftsRequest request);

        public abstract IReturnRoutine<GetGiftHistoryResponse> GetGiftHistory(GetGiftHistoryRequest request);

        public abstract IReturnRoutine<GetGiftCenterResponse> GetGiftCenter(GetGiftCenterRequest request);

        public string GetId()
        {
            return Id();
        }
    }
}
