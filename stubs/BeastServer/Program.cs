// Stand-in server: the program. Listens on the address the settings file gives the "localhost"
// environment (Assets/Settings/readonly_settings.json, relative to the working folder).
using System;
using System.IO;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace BeastServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string settings = args.Length > 0 ? args[0] : "Assets/Settings/readonly_settings.json";
            string url = (string)JObject.Parse(File.ReadAllText(settings))["BeastConfig"]["Environments"]["localhost"]["Url"];
            int port = int.Parse(url.Substring(url.LastIndexOf(':') + 1));
            using (var server = new Server().Start(port))
            {
                Console.WriteLine("BeastServer listening on http://{0}/service", server.Url);
                new ManualResetEvent(false).WaitOne();
            }
        }
    }
}
