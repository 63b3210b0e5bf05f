/*
 * Abstract contract for the config service under the id "config", with two coroutine fetches of
 * configuration. Install registers ConfigServiceImpl.Create, and a second Install on the same
 * registry throws.
 */
using Dalrovik.Platform.Coroutines;



using Dalrovik.Beast.Config;
using Dalrovik.Beast.Internal;

namespace Dalrovik.Beast
{
    public abstract class ConfigService : Service
    {
        public static string Id()
        {
            return "config";
        }

        public static void Install(ServiceRegistry registry)
        {
            registry.InstallService(Id(), ConfigServiceImpl.Create);
        }

        public abstract IReturnRoutine<GetConfigResponse> GetConfig(GetConfigRequest request);

        public abstract IReturnRoutine<GetAppConfigForDeviceResponse> GetAppConfigForDevice(GetAppConfigForDeviceRequest request);
    }
}
