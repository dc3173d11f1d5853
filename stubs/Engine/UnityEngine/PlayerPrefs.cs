// Stand-in for the engine's PlayerPrefs (UnityEngine): values kept in memory and written to a file under
// Application.persistentDataPath on Save.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        // Each line: i or s, the key and the value, tab between, key and value escaped.
        static Dictionary<string, object> Values()
        {
            if (values != null) return values;
            values = new Dictionary<string, object>();
            if (File.Exists(FilePath))
                foreach (string[] p in File.ReadAllLines(FilePath).Select(l => l.Split('\t')).Where(p => p.Length == 3))
                {
                    string value = Uri.UnescapeDataString(p[2]);
                    values[Uri.UnescapeDataString(p[1])] = p[0] == "i" ? (object)int.Parse(value) : value;
                }
            return values;
        }

        public static bool HasKey(string key) { return Values().ContainsKey(key); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue)
        {
            return Values().TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        }
        public static void SetInt(string key, int value) { Values()[key] = value; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue)
        {
            return Values().TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        }
        public static void SetString(string key, string value) { Values()[key] = value; }

        /// <summary>
        /// Writes only when called; Unity also saves prefs by itself when the application quits,
        /// while changes here without Save are lost.
        /// </summary>
        public static void Save()
        {
            File.WriteAllLines(FilePath, Values().Select(kv => (kv.Value is int ? "i" : "s") + "\t"
                + Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(kv.Value.ToString())));
        }
    }
}
