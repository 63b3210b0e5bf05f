/*
 * Exposes social feed operations as routines, each sending one remote call through the shared
 * request worker with ServiceRequestHelper.DoRequest and CreateClient as the client factory. Every
 * method passes request.Ref as the helper's last argument. GetSocialFeedEvents yields its full
 * response, and BroadcastEvent yields only the sequence id taken from its reply. Applaud and Claim
 * return plain routines that report completion only.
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
  /// Created only through Create, and the worker is its only state.
  /// </summary>
  internal class SocialFeedServiceImpl : SocialFeedService
  {
    private IRequestWorker worker;

    private SocialFeedServiceImpl(IRequestWorker worker, IEnvironment environ)
      : base()
    {
      this.worker = worker;
      return;
    }

    internal static Service Create(IRequestWorker worker, IEnvironment environ)
    {
      return new SocialFeedServiceImpl(worker, environ);
    }

    /// <summary>
    /// The SocialFeedResponse produced by End_GetSocialFeedEvents is returned whole as the
    /// routine's result.
    /// </summary>
    public override IReturnRoutine < global::Dalrovik.Beast.SocialFeed.SocialFeedResponse> GetSocialFeedEvents(global::Dalrovik.Beast.SocialFeed.GetSocialFeedEventsRequest request)
    {
      return new MethodRoutine < global::Dalrovik.Beast.SocialFeed.SocialFeedResponse>(ServiceRequestHelper.DoRequest < global::Dalrovik.Beast.SocialFeed.SocialFeedService.Client, global::Dalrovik.Beast.SocialFeed.SocialFeedResponse>(this.worker, SocialFeedService.Id(), "GetSocialFeedEvents", new ServiceRequestHelperBase < global::Dalrovik.Beast.SocialFeed.SocialFeedService.Client, global::Dalrovik.Beast.SocialFeed.SocialFeedResponse>.ClientFactory(Dalrovik.Beast.Internal.SocialFeedServiceImpl.CreateClient),
        new ServiceRequestHelperBase < global::Dalrovik.Beast.SocialFeed.SocialFeedService.Client, global::Dalrovik.Beast.SocialFeed.SocialFeedResponse>.Begin((client, wRequest) => client.Begin_GetSocialFeedEvents(null, null, request)),
        new ServiceRequestHelperBase < global::Dalrovik.Beast.SocialFeed.SocialFeedService.Client, global::Dalrovik.Beast.SocialFeed.SocialFeedResponse>.End(client => client.End_GetSocialFeedEvents(null)),
        request.Ref));
    }

    /// <summary>
    /// The End delegate reads SequenceId from the reply, so the helper and the routine are typed on
    /// long instead of a response class. For example, if the reply carries a SequenceId of 42, the
    /// caller's routine yields 42 and nothing else from that response.
    /// </summary>
    public override IReturnRoutine < long> BroadcastEvent(global::Dalrovik.Beast.SocialFeed.BroadcastEventRequest request)
    {
      return new MethodRoutine < long>(ServiceRequestHelper.DoRequest < global::Dalrovik.Beast.SocialFeed.SocialFeedService.Client, long>(this.worker, SocialFeedService.Id(), "BroadcastEvent", new ServiceRequestHelperBase < global::Dalrovik.Beast.SocialFeed.SocialFeedService.Client, long>.ClientFactory(Dalrovik.Beast.Internal.SocialFeedServiceImpl.CreateClient),
        new ServiceRequestHelperBase < global::Dalrovik.Beast.SocialFeed.SocialFeedService.Client, long>.Begin((client, wRequest) => client.Begin_BroadcastEvent(null, null, request)),
        new ServiceRequestHelperBase < global::Dalrovik.Beast.SocialFeed.SocialFeedService.Client, long>.End(client => client.End_BroadcastEvent(null).SequenceId),
        request.Ref));
    }

    /// <summary>
    /// Uses the no-result form, meaning the one-type-argument helper and a non-generic
    /// MethodRoutine, so the caller only learns when the call has finished.
    /// </summary>
    public override IRoutine Applaud(global::Dalrovik.Beast.SocialFeed.ApplaudRequest request)
    {
      return new MethodRoutine(ServiceRequestHelper.DoRequest < global::Dalrovik.Beast.SocialFeed.SocialFeedService.Client>(this.worker, SocialFeedService.Id(), "Applaud", new ServiceRequestHelperBase < global::Dalrovik.Beast.SocialFeed.SocialFeedService.Client>.ClientFactory(Dalrovik.Beast.Internal.SocialFeedServiceImpl.CreateClient),
        new ServiceRequestHelperBase < global::Dalrovik.Beast.SocialFeed.SocialFeedService.Client>.Begin((client, wRequest) => client.Begin_Applaud(null, null, request)),
        new ServiceRequestHelperBase < global::Dalrovik.Beast.SocialFeed.SocialFeedService.Client>.End(client => client.End_Applaud(null)),
        request.Ref));
    }

    /// <summary>
    /// Same no-result form as Applaud, sending Claim with the caller's request unchanged.
    /// </summary>
    public override IRoutine Claim(global::Dalrovik.Beast.SocialFeed.ClaimRequest request)
    {
      return new MethodRoutine(ServiceRequestHelper.DoRequest < global::Dalrovik.Beast.SocialFeed.SocialFeedService.Client>(this.worker, SocialFeedService.Id(), "Claim", new ServiceRequestHelperBase < global::Dalrovik.Beast.SocialFeed.SocialFeedService.Client>.ClientFactory(Dalrovik.Beast.Internal.SocialFeedServiceImpl.CreateClient),
        new ServiceRequestHelperBase < global::Dalrovik.Beast.SocialFeed.SocialFeedService.Client>.Begin((client, wRequest) => client.Begin_Claim(null, null, request)),
        new ServiceRequestHelperBase < global::Dalrovik.Beast.SocialFeed.SocialFeedService.Client>.End(client => client.End_Claim(null)),
        request.Ref));
    }

    /// <summary>
    /// The factory shared by all four calls, which builds the SocialFeedService client from the
    /// input protocol, then the output protocol.
    /// </summary>
    public static global::Dalrovik.Beast.SocialFeed.SocialFeedService.Client CreateClient(TProtocol iprot, TProtocol oprot)
    {
      return new global::Dalrovik.Beast.SocialFeed.SocialFeedService.Client(iprot, oprot);
    }
  }
}
