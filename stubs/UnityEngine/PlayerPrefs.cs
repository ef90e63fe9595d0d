// Stand-in for Unity (UnityEngine): PlayerPrefs, an in-memory key/value store (Host.Reset clears it).
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> s_values = new Dictionary<string, object>();

        public static bool HasKey(string key) => s_values.ContainsKey(key);

        public static float GetFloat(string key) => s_values.GetValueOrDefault(key) is float value ? value : 0f;

        public static void SetFloat(string key, float value) => s_values[key] = value;

        public static string GetString(string key) => s_values.GetValueOrDefault(key) as string ?? "";

        public static void SetString(string key, string value) => s_values[key] = value;

        internal static void Clear() => s_values.Clear();
    }
}
