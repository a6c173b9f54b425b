// Stand-in for UnityEngine.PlayerPrefs: typed int/float/string values kept in PlayerPrefs.json under
// Application.persistentDataPath, written on every change and on Save, read when the host resets.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> s_Values = new Dictionary<string, object>();
        static string s_File;

        internal static void Load(string folder)
        {
            s_Values.Clear();
            s_File = Path.Combine(folder, "PlayerPrefs.json");
            if (!File.Exists(s_File)) return;
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(s_File)))
                foreach (JsonProperty p in doc.RootElement.EnumerateObject())
                    foreach (JsonProperty v in p.Value.EnumerateObject())
                        s_Values[p.Name] = v.Name == "i" ? v.Value.GetInt32() : v.Name == "f" ? (object)(float)v.Value.GetDouble() : v.Value.GetString();
        }

        static object Get(string key) { object v; return s_Values.TryGetValue(key, out v) ? v : null; }

        static void Set(string key, object value)
        {
            object old = Get(key);
            if (old != null && old.Equals(value)) return;
            s_Values[key] = value;
            Save();
        }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { object v = Get(key); return v is int ? (int)v : defaultValue; }
        public static float GetFloat(string key, float defaultValue) { object v = Get(key); return v is float ? (float)v : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { object v = Get(key); return v is string ? (string)v : defaultValue; }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }
        public static bool HasKey(string key) { return s_Values.ContainsKey(key); }

        public static void Save()
        {
            // Until Load has set the path, values live in memory only and Save writes nothing,
            // unlike Unity, which stores them on disk.
            if (s_File == null) return;
            using (FileStream fs = File.Create(s_File))
            using (Utf8JsonWriter w = new Utf8JsonWriter(fs, new JsonWriterOptions { Indented = true }))
            {
                w.WriteStartObject();
                foreach (KeyValuePair<string, object> kv in s_Values)
                {
                    w.WriteStartObject(kv.Key);
                    if (kv.Value is int) w.WriteNumber("i", (int)kv.Value);
                    else if (kv.Value is float) w.WriteNumber("f", (double)(float)kv.Value);
                    else w.WriteString("s", (string)kv.Value);
                    w.WriteEndObject();
                }
                w.WriteEndObject();
            }
        }
    }
}
