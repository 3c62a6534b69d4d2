// Stand-in for UnityEngine's PlayerPrefs: int, float and string values kept in the file UNITY_PLAYERPREFS (default PlayerPrefs.txt), written on each change.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;

        static string FilePath { get { return Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") ?? "PlayerPrefs.txt"; } }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        string[] p = line.Split('\t');
                        if (p.Length != 3) continue;
                        string v = Unescape(p[2]);
                        values[Unescape(p[0])] = p[1] == "int" ? int.Parse(v, CultureInfo.InvariantCulture)
                            : p[1] == "float" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
                    }
                return values;
            }
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }
        static string Unescape(string s) { return s.Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\"); }

        static void Save()
        {
            // Rewrites the whole file on every Set or DeleteAll. Unity writes prefs to disk only
            // on PlayerPrefs.Save or when the application quits.
            File.WriteAllLines(FilePath, Values.Select(kv => Escape(kv.Key) + "\t" + (kv.Value is int ? "int" : kv.Value is float ? "float" : "string") + "\t"
                + Escape(Convert.ToString(kv.Value, CultureInfo.InvariantCulture))));
        }

        internal static void Reload() { values = null; }

        public static IEnumerable<KeyValuePair<string, object>> All { get { return Values.OrderBy(kv => kv.Key, StringComparer.Ordinal).ToList(); } }

        public static int GetInt(string key) { return Values.TryGetValue(key, out object v) && v is int i ? i : 0; }
        public static string GetString(string key) { return Values.TryGetValue(key, out object v) && v is string s ? s : ""; }
        public static void SetInt(string key, int value) { Values[key] = value; Save(); }
        public static void SetFloat(string key, float value) { Values[key] = value; Save(); }
        public static void SetString(string key, string value) { Values[key] = value ?? string.Empty; Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }
    }
}
