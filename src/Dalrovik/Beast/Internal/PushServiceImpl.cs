/*
 * Wraps the push-subscription operations as routines, each of which runs one remote call on the
 * shared request worker through ServiceRequestHelper.DoRequest. GetSubscriptions yields its
 * response, while Subscribe and Unsubscribe return plain routines that report completion only. All
 * three calls pass request.Ref as the helper's last argument and use CreateClient as the factory,
 * and CreateInternalClient builds the internal client type over an input and output protocol pair.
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
  /// Constructed only through Create, and it holds nothing but the worker that every call shares.
  /// </summary>
  internal class PushServiceImpl : PushService
  {
    private IRequestWorker worker;

    private PushServiceImpl(IRequestWorker worker, IEnvironment environ)
      : base()
    {
      this.worker = worker;
      return;
    }

    internal static Service Create(IRequestWorker worker, IEnvironment environ)
    {
      return new PushServiceImpl(worker, environ);
    }

    /// <summary>
    /// Uses the two-type-argument helper form, so the GetSubscriptionsResponse returned by
    /// End_GetSubscriptions is what the routine yields.
    /// </summary>
    public override IReturnRoutine < global::Dalrovik.Beast.Push.GetSubscriptionsResponse> GetSubscriptions(global::Dalrovik.Beast.Push.GetSubscriptionsRequest request)
    {
      return new MethodRoutine < global::Dalrovik.Beast.Push.GetSubscriptionsResponse>(ServiceRequestHelper.DoRequest < global::Dalrovik.Beast.Push.PushService.Client, global::Dalrovik.Beast.Push.GetSubscriptionsResponse>(this.worker, PushService.Id(), "GetSubscriptions", new ServiceRequestHelperBase < global::Dalrovik.Beast.Push.PushService.Client, global::Dalrovik.Beast.Push.GetSubscriptionsResponse>.ClientFactory(Dalrovik.Beast.Internal.PushServiceImpl.CreateClient),
        new ServiceRequestHelperBase < global::Dalrovik.Beast.Push.PushService.Client, global::Dalrovik.Beast.Push.GetSubscriptionsResponse>.Begin((client, wRequest) => client.Begin_GetSubscriptions(null, null, request)),
        new ServiceRequestHelperBase < global::Dalrovik.Beast.Push.PushService.Client, global::Dalrovik.Beast.Push.GetSubscriptionsResponse>.End(client => client.End_GetSubscriptions(null)),
        request.Ref));
    }

    /// <summary>
    /// Uses the one-type-argument helper form with a non-generic MethodRoutine, so no payload
    /// reaches the caller.
    /// </summary>
    public override IRoutine Subscribe(global::Dalrovik.Beast.Push.SubscribeRequest request)
    {
      return new MethodRoutine(ServiceRequestHelper.DoRequest < global::Dalrovik.Beast.Push.PushService.Client>(this.worker, PushService.Id(), "Subscribe", new ServiceRequestHelperBase < global::Dalrovik.Beast.Push.PushService.Client>.ClientFactory(Dalrovik.Beast.Internal.PushServiceImpl.CreateClient),
        new ServiceRequestHelperBase < global::Dalrovik.Beast.Push.PushService.Client>.Begin((client, wRequest) => client.Begin_Subscribe(null, null, request)),
        new ServiceRequestHelperBase < global::Dalrovik.Beast.Push.PushService.Client>.End(client => client.End_Subscribe(null)),
        request.Ref));
    }

    /// <summary>
    /// Mirrors Subscribe and differs only in the name string and the Begin and End client calls.
    /// </summary>
    public override IRoutine Unsubscribe(global::Dalrovik.Beast.Push.UnsubscribeRequest request)
    {
      return new MethodRoutine(ServiceRequestHelper.DoRequest < global::Dalrovik.Beast.Push.PushService.Client>(this.worker, PushService.Id(), "Unsubscribe", new ServiceRequestHelperBase < global::Dalrovik.Beast.Push.PushService.Client>.ClientFactory(Dalrovik.Beast.Internal.PushServiceImpl.CreateClient),
        new ServiceRequestHelperBase < global::Dalrovik.Beast.Push.PushService.Client>.Begin((client, wRequest) => client.Begin_Unsubscribe(null, null, request)),
        new ServiceRequestHelperBase < global::Dalrovik.Beast.Push.PushService.Client>.End(client => client.End_Unsubscribe(null)),
        request.Ref));
    }

    /// <summary>
    /// The factory for the public PushService client, wrapped into every DoRequest call above.
    /// </summary>
    public static global::Dalrovik.Beast.Push.PushService.Client CreateClient(TProtocol iprot, TProtocol oprot)
    {
      return new global::Dalrovik.Beast.Push.PushService.Client(iprot, oprot);
    }

    /// <summary>
    /// Builds PushServiceInternal.Client from the given input and output protocols, in the same
    /// order that CreateClient uses.
    /// </summary>
    public static global::Dalrovik.Beast.Push.PushServiceInternal.Client CreateInternalClient(TProtocol iprot, TProtocol oprot)
    {
      return new global::Dalrovik.Beast.Push.PushServiceInternal.Client(iprot, oprot);
    }
  }
}
