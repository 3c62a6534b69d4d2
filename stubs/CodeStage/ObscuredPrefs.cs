// Stand-in for CodeStage Anti-Cheat's ObscuredPrefs: the same calls, kept in PlayerPrefs as plain values.
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public static class ObscuredPrefs
    {
        public static int GetInt(string key) { return PlayerPrefs.GetInt(key); }
        public static void SetInt(string key, int value) { PlayerPrefs.SetInt(key, value); }
        public static string GetString(string key) { return PlayerPrefs.GetString(key); }
        public static void SetString(string key, string value) { PlayerPrefs.SetString(key, value); }
        public static void SetFloat(string key, float value) { PlayerPrefs.SetFloat(key, value); }
        public static void DeleteAll() { PlayerPrefs.DeleteAll(); }
    }
}
