// Stand-in server: the "config" service (see Server.cs). It answers from the data file shipped
// with the server (config.json in the program's folder): "config" maps "service.name" to the
// config's JSON; "appConfig" lists app configs, each for the tags it names. The gamerules,
// profanity, trade and googleapi handlers read their data from the same file (Data).
using System;
using System.IO;
using System.Linq;
using System.Text;
using ClientVersion = Dalrovik.Beast.ClientVersion;
using Dalrovik.Beast.Config;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BeastServer
{
    [Serves("config", typeof(ConfigService))]
    public class ConfigHandler
    {
        /// <summary>The data file.</summary>
        public readonly JObject Data = JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "config.json")));

        /// <summary>
        /// The config's JSON text; a name the file lacks gets a reply without a config.
        /// </summary>
        public GetConfigResponse GetConfig(GetConfigRequest request)
        {
            JToken config = Data["config"][request.ServiceName + "." + request.ConfigName];
            var response = new GetConfigResponse();
            if (config != null) response.Config = Encoding.UTF8.GetBytes(config.ToString(Formatting.None));
            return response;
        }

        /// <summary>
        /// The first app config whose tags are all among the request's; when none is, the
        /// device's own client version and no config.
        /// </summary>
        public GetAppConfigForDeviceResponse GetAppConfigForDevice(GetAppConfigForDeviceRequest request)
        {
            foreach (JToken entry in Data["appConfig"])
            {
                if (((JObject)entry["tags"]).Properties().All(p => request.Tags.Any(t => t.Key == p.Name && t.Value == (string)p.Value)))
                {
                    return new GetAppConfigForDeviceResponse(new ClientVersion((string)entry["filesyncClientVersion"]).Version)
                    {
                        Config = new AppConfigData((string)entry["filesyncManifestUrl"])
                    };
                }
            }
            return new GetAppConfigForDeviceResponse(request.ClientVersion);
        }
    }
}
