// Stand-in for Unity (UnityEngine): PlayerPrefs, a key/value store kept, as Unity keeps it between runs, in a file:
// PlayerPrefs.json in the working folder (beside the game's SaveData.dat), written on each change and read on first
// use. Host.Reset forgets what was read, so a new start reads the file of its working folder again.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private const string FILE = "PlayerPrefs.json";

        private static Dictionary<string, object> s_values;

        private static Dictionary<string, object> Values => s_values ??= Load();

        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static float GetFloat(string key) => Values.GetValueOrDefault(key) is float value ? value : 0f;

        public static void SetFloat(string key, float value) => Set(key, value);

        public static string GetString(string key) => Values.GetValueOrDefault(key) as string ?? "";

        public static void SetString(string key, string value) => Set(key, value);

        internal static void Clear() => s_values = null;

        private static void Set(string key, object value)
        {
            Values[key] = value;
            // Every change rewrites the file at once; Unity writes only on PlayerPrefs.Save or on
            // quit.
            File.WriteAllText(FILE, JsonSerializer.Serialize(Values));
        }

        /// <summary>The values of the file: numbers are floats, the rest strings.</summary>
        private static Dictionary<string, object> Load()
        {
            if (!File.Exists(FILE))
            {
                return new Dictionary<string, object>();
            }
            return JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FILE)).ToDictionary(
                pair => pair.Key,
                pair => pair.Value.ValueKind == JsonValueKind.Number ? (object)pair.Value.GetSingle() : pair.Value.GetString());
        }
    }
}
