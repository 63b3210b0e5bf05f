/*
 * Exposes profanity filtering as one routine that runs a single remote FilterProfanity call on the
 * shared request worker through ServiceRequestHelper.DoRequest. CreateClient supplies the Thrift
 * client, and the FilterProfanityResponse from the End delegate becomes the routine's result.
 */
using UnityEngine;

using Thrift.Protocol;
using Dalrovik.Beast;
using Dalrovik.Beast.Games;
using Dalrovik.Platform;
using Dalrovik.Platform.Coroutines;

namespace Dalrovik.Beast.Internal
{
  internal class ProfanityServiceImpl : ProfanityService
  {
    private IRequestWorker worker;

    private ProfanityServiceImpl(IRequestWorker worker, IEnvironment environ)
      : base()
    {
      this.worker = worker;
      return;
    }

    internal static Service Create(IRequestWorker worker, IEnvironment environ)
    {
      return new ProfanityServiceImpl(worker, environ);
    }

    /// <summary>
    /// No request field is passed to the helper; the last argument is null, cast to GameRef so the
    /// null has a type. The Begin delegate forwards the ProfanityRequest unchanged.
    /// </summary>
    public override IReturnRoutine < global::Dalrovik.Beast.Profanity.FilterProfanityResponse> FilterProfanity(global::Dalrovik.Beast.Profanity.ProfanityRequest request)
    {
      return new MethodRoutine < global::Dalrovik.Beast.Profanity.FilterProfanityResponse>(ServiceRequestHelper.DoRequest < global::Dalrovik.Beast.Profanity.ProfanityService.Client, global::Dalrovik.Beast.Profanity.FilterProfanityResponse>(this.worker, ProfanityService.Id(), "FilterProfanity", new ServiceRequestHelperBase < global::Dalrovik.Beast.Profanity.ProfanityService.Client, global::Dalrovik.Beast.Profanity.FilterProfanityResponse>.ClientFactory(Dalrovik.Beast.Internal.ProfanityServiceImpl.CreateClient),
        new ServiceRequestHelperBase < global::Dalrovik.Beast.Profanity.ProfanityService.Client, global::Dalrovik.Beast.Profanity.FilterProfanityResponse>.Begin((client, wRequest) => client.Begin_FilterProfanity(null, null, request)),
        new ServiceRequestHelperBase < global::Dalrovik.Beast.Profanity.ProfanityService.Client, global::Dalrovik.Beast.Profanity.FilterProfanityResponse>.End(client => client.End_FilterProfanity(null)),
        (GameRef)null));
    }

    /// <summary>
    /// Builds the ProfanityService client from the input protocol, then the output protocol, for
    /// use as the ClientFactory above.
    /// </summary>
    public static global::Dalrovik.Beast.Profanity.ProfanityService.Client CreateClient(TProtocol iprot, TProtocol oprot)
    {
      return new global::Dalrovik.Beast.Profanity.ProfanityService.Client(iprot, oprot);
    }
  }
}
