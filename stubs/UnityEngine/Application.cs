// Stand-in for the game engine's UnityEngine API, written for this project: only the members the project calls.
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        private static readonly object s_lock = new object();
        private static string s_persistentDataPath;

        /// <summary>
        /// A folder that exists: ./PersistentData under the working folder unless set, created on
        /// first use. Tests and the host may point it at a clean folder.
        /// </summary>
        public static string persistentDataPath
        {
            get
            {
                lock (s_lock)
                {
                    if (s_persistentDataPath == null)
                    {
                        s_persistentDataPath = Path.GetFullPath("PersistentData");
                        Directory.CreateDirectory(s_persistentDataPath);
                    }

                    return s_persistentDataPath;
                }
            }
            set
            {
                lock (s_lock)
                {
                    s_persistentDataPath = Path.GetFullPath(value);
                    Directory.CreateDirectory(s_persistentDataPath);
                }
            }
        }
    }
}
