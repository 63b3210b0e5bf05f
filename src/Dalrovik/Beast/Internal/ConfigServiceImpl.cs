using Dalrovik.Beast.Core;
using Dalrovik.Beast.Games;
using Dalrovik.Platform.Coroutines;
using status = Dalrovik.Beast.Core.StatusType;

//Auto generated, do not edit
namespace Dalrovik.Beast.Internal
{
   internal class ConfigServiceImpl : ConfigService
   {
      private IRequestWorker worker;

      private ConfigServiceImpl(IRequestWorker worker, IEnvironment environ)
      {
         this.worker = worker;
      }

      internal static Service Create(IRequestWorker worker, IEnvironment environ)
      {
         return new ConfigServiceImpl(worker, environ);
      }

      public static Dalrovik.Beast.Config.ConfigService.Client CreateClient(
            Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
         return new Dalrovik.Beast.Config.ConfigService.Client(iprot, oprot);
      }

      public override IReturnRoutine<Dalrovik.Beast.Config.GetConfigResponse>
         GetConfig(Dalrovik.Beast.Config.GetConfigRequest request)
      {
         return new MethodRoutine<Dalrovik.Beast.Config.GetConfigResponse>(
            ServiceRequestHelper.DoRequest<
                       Dalrovik.Beast.Config.ConfigService.Client,
                       Dalrovik.Beast.Config.GetConfigResponse>(
                  worker,
                  ConfigService.Id(),
                  "GetConfig",
                  CreateClient,
                  (client, wRequest) => { client.Begin_GetConfig(null, null, request); },
                  client => { return client.End_GetConfig(null); }));
      }

      public override IReturnRoutine<Dalrovik.Beast.Config.GetAppConfigForDeviceResponse>
         GetAppConfigForDevice(Dalrovik.Beast.Config.GetAppConfigForDeviceRequest request)
      {
         return new MethodRoutine<Dalrovik.Beast.Config.GetAppConfigForDeviceResponse>(
            ServiceRequestHelper.DoRequest<
                       Dalrovik.Beast.Config.ConfigService.Client,
                       Dalrovik.Beast.Config.GetAppConfigForDeviceResponse>(
                  worker,
                  ConfigService.Id(),
                  "GetAppConfigForDevice",
                  CreateClient,
                  (client, wRequest) => { client.Begin_GetAppConfigForDevice(null, null, request); },
                  client => { return client.End_GetAppConfigForDevice(null); }));
      }


   }
}
