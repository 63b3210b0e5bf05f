// Stand-in for the game engine's UnityEngine API, written for this project: only the members the project calls.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    /// <summary>Facts about this machine.</summary>
    public static class SystemInfo
    {
        /// <summary>The firmware's product name where the system exposes it, else the processor architecture.</summary>
        public static string deviceModel
        {
            get
            {
                try
                {
                    string product = File.ReadAllText("/sys/class/dmi/id/product_name").Trim();
                    if (product.Length > 0)
                    {
                        return product;
                    }
                }
                catch (Exception)
                {
                }

                return RuntimeInformation.OSArchitecture.ToString();
            }
        }

        public static string deviceName
        {
            get { return Environment.MachineName; }
        }

        public static string operatingSystem
        {
            get { return RuntimeInformation.OSDescription; }
        }
    }
}
