/*
 * Exposes the gifting operations as routines, and each one hands a single remote call to a shared
 * request worker. Every public method takes the same route: it passes the worker, the id from
 * GiftingService.Id(), a method-name string, the CreateClient factory, a Begin delegate and an End
 * delegate, plus one value taken from the request, into ServiceRequestHelper.DoRequest. It then
 * wraps the result in a MethodRoutine. The calls that have a response use the two-type-argument
 * helper, so their routine yields that response, while SendGift uses the one-argument form and
 * yields nothing.
 */
using UnityEngine;

using Thrift.Protocol;
using Dalrovik.Beast;
using Dalrovik.Beast.Games;
using Dalrovik.Platform;
using Dalrovik.Platform.Coroutines;

namespace Dalrovik.Beast.Internal
{
  /// <summary>
  /// The constructor is private, so instances come only from Create, and the worker is the only
  /// state an instance holds.
  /// </summary>
  internal class GiftingServiceImpl : GiftingService
  {
    /// <summary>
    /// Set once by the constructor and handed to every DoRequest call, so all five operations go
    /// through this one worker.
    /// </summary>
    private IRequestWorker worker;

    private GiftingServiceImpl(IRequestWorker worker, IEnvironment environ)
      : base()
    {
      this.worker = worker;
      return;
    }

    /// <summary>
    /// Returns the new instance under the general Service type and takes the same worker and
    /// environment arguments as the constructor.
    /// </summary>
    internal static Service Create(IRequestWorker worker, IEnvironment environ)
    {
      return new GiftingServiceImpl(worker, environ);
    }

    /// <summary>
    /// The non-generic MethodRoutine means the caller can wait for completion but gets no payload.
    /// The Begin lambda forwards the captured request object unchanged, and request.Sender is the
    /// helper's last argument.
    /// </summary>
    public override IRoutine SendGift(global::Dalrovik.Beast.Gifting.SendGiftRequest request)
    {
      return new MethodRoutine(ServiceRequestHelper.DoRequest < global::Dalrovik.Beast.Gifting.GiftingService.Client>(this.worker, GiftingService.Id(), "SendGift", new ServiceRequestHelperBase < global::Dalrovik.Beast.Gifting.GiftingService.Client>.ClientFactory(Dalrovik.Beast.Internal.GiftingServiceImpl.CreateClient),
        new ServiceRequestHelperBase < global::Dalrovik.Beast.Gifting.GiftingService.Client>.Begin((client, wRequest) => client.Begin_SendGift(null, null, request)),
        new ServiceRequestHelperBase < global::Dalrovik.Beast.Gifting.GiftingService.Client>.End(client => client.End_SendGift(null)),
        request.Sender));
    }

    /// <summary>
    /// This call has the same shape as SendGift, except that the value returned by End_GetSentGifts
    /// becomes the routine's result. It also passes request.Sender to the helper.
    /// </summary>
    public override IReturnRoutine < global::Dalrovik.Beast.Gifting.GetSentGiftsResponse> GetSentGifts(global::Dalrovik.Beast.Gifting.GetSentGiftsRequest request)
    {
      return new MethodRoutine < global::Dalrovik.Beast.Gifting.GetSentGiftsResponse>(ServiceRequestHelper.DoRequest < global::Dalrovik.Beast.Gifting.GiftingService.Client, global::Dalrovik.Beast.Gifting.GetSentGiftsResponse>(this.worker, GiftingService.Id(), "GetSentGifts", new ServiceRequestHelperBase < global::Dalrovik.Beast.Gifting.GiftingService.Client, global::Dalrovik.Beast.Gifting.GetSentGiftsResponse>.ClientFactory(Dalrovik.Beast.Internal.GiftingServiceImpl.CreateClient),
        new ServiceRequestHelperBase < global::Dalrovik.Beast.Gifting.GiftingService.Client, global::Dalrovik.Beast.Gifting.GetSentGiftsResponse>.Begin((client, wRequest) => client.Begin_GetSentGifts(null, null, request)),
        new ServiceRequestHelperBase < global::Dalrovik.Beast.Gifting.GiftingService.Client, global::Dalrovik.Beast.Gifting.GetSentGiftsResponse>.End(client => client.End_GetSentGifts(null)),
        request.Sender));
    }

    /// <summary>
    /// Passes request.Recipient instead of Sender as the helper's last argument, and yields the
    /// GetPendingGiftsResponse from End_GetPendingGifts.
    /// </summary>
    public override IReturnRoutine < global::Dalrovik.Beast.Gifting.GetPendingGiftsResponse> GetPendingGifts(global::Dalrovik.Beast.Gifting.GetPendingGiftsRequest request)
    {
      return new MethodRoutine < global::Dalrovik.Beast.Gifting.GetPendingGiftsResponse>(ServiceRequestHelper.DoRequest < global::Dalrovik.Beast.Gifting.GiftingService.Client, global::Dalrovik.Beast.Gifting.GetPendingGiftsResponse>(this.worker, GiftingService.Id(), "GetPendingGifts", new ServiceRequestHelperBase < global::Dalrovik.Beast.Gifting.GiftingService.Client, global::Dalrovik.Beast.Gifting.GetPendingGiftsResponse>.ClientFactory(Dalrovik.Beast.Internal.GiftingServiceImpl.CreateClient),
        new ServiceRequestHelperBase < global::Dalrovik.Beast.Gifting.GiftingService.Client, global::Dalrovik.Beast.Gifting.GetPendingGiftsResponse>.Begin((client, wRequest) => client.Begin_GetPendingGifts(null, null, request)),
        new ServiceRequestHelperBase < global::Dalrovik.Beast.Gifting.GiftingService.Client, global::Dalrovik.Beast.Gifting.GetPendingGiftsResponse>.End(client => client.End_GetPendingGifts(null)),
        request.Recipient));
    }

    /// <summary>
    /// The name string and the client methods are separate inputs to the helper: the string here is
    /// "GetGiftCenterOrNil", while the delegates call Begin_GetGiftCenter and End_GetGiftCenter.
    /// The helper's last argument is request.Ref.
    /// </summary>
    public override IReturnRoutine < global::Dalrovik.Beast.Gifting.GetGiftCenterResponse> GetGiftCenter(global::Dalrovik.Beast.Gifting.GetGiftCenterRequest request)
    {
      return new MethodRoutine < global::Dalrovik.Beast.Gifting.GetGiftCenterResponse>(ServiceRequestHelper.DoRequest < global::Dalrovik.Beast.Gifting.GiftingService.Client, global::Dalrovik.Beast.Gifting.GetGiftCenterResponse>(this.worker, GiftingService.Id(), "GetGiftCenterOrNil", new ServiceRequestHelperBase < global::Dalrovik.Beast.Gifting.GiftingService.Client, global::Dalrovik.Beast.Gifting.GetGiftCenterResponse>.ClientFactory(Dalrovik.Beast.Internal.GiftingServiceImpl.CreateClient),
        new ServiceRequestHelperBase < global::Dalrovik.Beast.Gifting.GiftingService.Client, global::Dalrovik.Beast.Gifting.GetGiftCenterResponse>.Begin((client, wRequest) => client.Begin_GetGiftCenter(null, null, request)),
        new ServiceRequestHelperBase < global::Dalrovik.Beast.Gifting.GiftingService.Client, global::Dalrovik.Beast.Gifting.GetGiftCenterResponse>.End(client => client.End_GetGiftCenter(null)),
        request.Ref));
    }

    /// <summary>
    /// Uses request.Principal as the last argument and yields the GetGiftHistoryResponse returned
    /// by End_GetGiftHistory.
    /// </summary>
    public override IReturnRoutine < global::Dalrovik.Beast.Gifting.GetGiftHistoryResponse> GetGiftHistory(global::Dalrovik.Beast.Gifting.GetGiftHistoryRequest request)
    {
      return new MethodRoutine < global::Dalrovik.Beast.Gifting.GetGiftHistoryResponse>(ServiceRequestHelper.DoRequest < global::Dalrovik.Beast.Gifting.GiftingService.Client, global::Dalrovik.Beast.Gifting.GetGiftHistoryResponse>(this.worker, GiftingService.Id(), "GetGiftHistory", new ServiceRequestHelperBase < global::Dalrovik.Beast.Gifting.GiftingService.Client, global::Dalrovik.Beast.Gifting.GetGiftHistoryResponse>.ClientFactory(Dalrovik.Beast.Internal.GiftingServiceImpl.CreateClient),
        new ServiceRequestHelperBase < global::Dalrovik.Beast.Gifting.GiftingService.Client, global::Dalrovik.Beast.Gifting.GetGiftHistoryResponse>.Begin((client, wRequest) => client.Begin_GetGiftHistory(null, null, request)),
        new ServiceRequestHelperBase < global::Dalrovik.Beast.Gifting.GiftingService.Client, global::Dalrovik.Beast.Gifting.GetGiftHistoryResponse>.End(client => client.End_GetGiftHistory(null)),
        request.Principal));
    }

    /// <summary>
    /// Matches the ClientFactory delegate shape, so every method above wraps it. It passes the
    /// input protocol, then the output protocol, straight to the Thrift-generated client
    /// constructor.
    /// </summary>
    public static global::Dalrovik.Beast.Gifting.GiftingService.Client CreateClient(TProtocol iprot, TProtocol oprot)
    {
      return new global::Dalrovik.Beast.Gifting.GiftingService.Client(iprot, oprot);
    }
  }
}
