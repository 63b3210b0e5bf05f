// Stand-in for the game engine's UnityEngine API, written for this project: only the members the project calls.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Key/value preferences kept in PlayerPrefs.json under Application.persistentDataPath: read on
    /// first use, written by Save. When persistentDataPath is pointed elsewhere, the next call reads
    /// the preferences of the new folder (unsaved changes of the old one are dropped).
    /// </summary>
    public static class PlayerPrefs
    {
        private const string FileName = "PlayerPrefs.json";

        private static readonly object s_lock = new object();
        private static Dictionary<string, string> s_values;
        private static string s_folder;

        public static string GetString(string key)
        {
            lock (s_lock)
            {
                string value;
                return Values().TryGetValue(key, out value) ? value : "";
            }
        }

        public static void SetString(string key, string value)
        {
            lock (s_lock)
            {
                Values()[key] = value;
            }
        }

        public static void Save()
        {
            lock (s_lock)
            {
                string json = JsonSerializer.Serialize(Values());
                File.WriteAllText(Path.Combine(s_folder, FileName), json);
            }
        }

        private static Dictionary<string, string> Values()
        {
            string folder = Application.persistentDataPath;
            if (s_values == null || s_folder != folder)
            {
                string path = Path.Combine(folder, FileName);
                s_values = File.Exists(path)
                    ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path))
                    : new Dictionary<string, string>();
                s_folder = folder;
            }

            return s_values;
        }
    }
}
