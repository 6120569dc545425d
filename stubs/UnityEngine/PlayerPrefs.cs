// Stand-in for the Unity engine (not the real engine): PlayerPrefs kept in memory, and in a JSON
// file where the host names one (PlayerPrefs.File).
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        static Store store = new Store();
        static string file;

        /// <summary>
        /// Set by the host: the saved values are read from this file and Save writes them back.
        /// </summary>
        public static string File
        {
            get { return file; }
            set
            {
                file = value;
                store = file != null && System.IO.File.Exists(file)
                    ? JsonSerializer.Deserialize<Store>(System.IO.File.ReadAllText(file)) : new Store();
            }
        }

        public static bool HasKey(string key)
        {
            return store.ints.ContainsKey(key) || store.floats.ContainsKey(key) || store.strings.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            store.ints.Remove(key);
            store.floats.Remove(key);
            store.strings.Remove(key);
        }

        public static void DeleteAll() { store = new Store(); }

        public static void SetInt(string key, int value) { DeleteKey(key); store.ints[key] = value; }
        public static void SetFloat(string key, float value) { DeleteKey(key); store.floats[key] = value; }
        public static void SetString(string key, string value) { DeleteKey(key); store.strings[key] = value; }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return store.ints.TryGetValue(key, out int v) ? v : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0); }
        public static float GetFloat(string key, float defaultValue) { return store.floats.TryGetValue(key, out float v) ? v : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return store.strings.TryGetValue(key, out string v) ? v : defaultValue; }

        public static void Save()
        {
            // With no File set this writes nothing, so values last only as long as the process;
            // Unity's Save always writes to the platform's own store.
            if (file != null) System.IO.File.WriteAllText(file, JsonSerializer.Serialize(store));
        }
    }
}
