using Dalrovik.Beast.Core;
using Dalrovik.Beast.Games;
using Dalrovik.Platform.Coroutines;
using status = Dalrovik.Beast.Core.StatusType;

//Auto generated, do not edit
namespace Dalrovik.Beast.Internal
{
   internal class CoreServiceImpl : CoreService
   {
      private IRequestWorker worker;

      private CoreServiceImpl(IRequestWorker worker, IEnvironment environ)
      {
         this.worker = worker;
      }

      internal static Service Create(IRequestWorker worker, IEnvironment environ)
      {
         return new CoreServiceImpl(worker, environ);
      }

      public static Dalrovik.Beast.Core.CoreService.Client CreateClient(
            Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
         return new Dalrovik.Beast.Core.CoreService.Client(iprot, oprot);
      }

      public override IRoutine
         Ping()
      {
         return new MethodRoutine(
            ServiceRequestHelper.DoRequest<
                       Dalrovik.Beast.Core.CoreService.Client>(
                  worker,
                  CoreService.Id(),
                  "Ping",
                  CreateClient,
                  (client, request) => { client.Begin_Ping(null, null); },
                  client => { client.End_Ping(null); }));
      }

      public override IReturnRoutine<string>
         PingMessage(string message)
      {
         return new MethodRoutine<string>(
            ServiceRequestHelper.DoRequest<
                       Dalrovik.Beast.Core.CoreService.Client,
                       string>(
                  worker,
                  CoreService.Id(),
                  "PingMessage",
                  CreateClient,
                  (client, request) => { client.Begin_PingMessage(null, null, message); },
                  client => { return client.End_PingMessage(null); }));
      }

      public override IRoutine
         EchoError(Dalrovik.Beast.Core.ServiceError inErr, bool requireSuccess = false)
      {
         return new MethodRoutine(
            ServiceRequestHelper.DoRequest<
                       Dalrovik.Beast.Core.CoreService.Client>(
                  worker,
                  CoreService.Id(),
                  "EchoError",
                  CreateClient,
                  (client, request) => { request.MustSucceed = requireSuccess; client.Begin_EchoError(null, null, inErr); },
                  client => { client.End_EchoError(null); }));
      }


   }
}
