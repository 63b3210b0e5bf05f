/*
 * Wraps the single Purchase operation as a routine that sends one remote call through the shared
 * request worker, using the same DoRequest pattern as the other service wrappers. Two client
 * factories are defined: CreateClient builds the public IAP client that Purchase uses, and
 * CreateInternalClient builds the internal one.
 */
using UnityEngine;

using Thrift.Protocol;
using Dalrovik.Beast;
using Dalrovik.Beast.Games;
using Dalrovik.Platform;
using Dalrovik.Platform.Coroutines;

namespace Dalrovik.Beast.Internal
{
  internal class InAppPurchaseServiceImpl : InAppPurchaseService
  {
    private IRequestWorker worker;

    private InAppPurchaseServiceImpl(IRequestWorker worker, IEnvironment environ)
      : base()
    {
      this.worker = worker;
      return;
    }

    internal static Service Create(IRequestWorker worker, IEnvironment environ)
    {
      return new InAppPurchaseServiceImpl(worker, environ);
    }

    /// <summary>
    /// Returns a plain IRoutine, so only completion is reported. No request field is given to the
    /// helper; its last argument is null, cast to GameRef so the null has a type.
    /// </summary>
    public override IRoutine Purchase(global::Dalrovik.Beast.IAP.PurchaseRequest request)
    {
      return new MethodRoutine(ServiceRequestHelper.DoRequest < global::Dalrovik.Beast.IAP.IAPService.Client>(this.worker, InAppPurchaseService.Id(), "Purchase", new ServiceRequestHelperBase < global::Dalrovik.Beast.IAP.IAPService.Client>.ClientFactory(Dalrovik.Beast.Internal.InAppPurchaseServiceImpl.CreateClient),
        new ServiceRequestHelperBase < global::Dalrovik.Beast.IAP.IAPService.Client>.Begin((client, wRequest) => client.Begin_Purchase(null, null, request)),
        new ServiceRequestHelperBase < global::Dalrovik.Beast.IAP.IAPService.Client>.End(client => client.End_Purchase(null)),
        (GameRef)null));
    }

    public static global::Dalrovik.Beast.IAP.IAPService.Client CreateClient(TProtocol iprot, TProtocol oprot)
    {
      return new global::Dalrovik.Beast.IAP.IAPService.Client(iprot, oprot);
    }

    /// <summary>
    /// Same shape as CreateClient, but builds IAPServiceInternal.Client over the given input and
    /// output protocols.
    /// </summary>
    public static global::Dalrovik.Beast.IAP.IAPServiceInternal.Client CreateInternalClient(TProtocol iprot, TProtocol oprot)
    {
      return new global::Dalrovik.Beast.IAP.IAPServiceInternal.Client(iprot, oprot);
    }
  }
}
