// Stand-in for the Unity engine's saved settings, JSON and assets (UnityEngine.PlayerPrefs,
// JsonUtility, Resources, ScriptableObject, Sprite, AudioClip).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>Values live in memory; Save() writes them to PlayerPrefs.json in the working
    /// folder, read back at first use.</summary>
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.json";
        static Dictionary<string, object> values;
        static Dictionary<string, object> all => values ??= load();

        static Dictionary<string, object> load()
        {
            var loaded = new Dictionary<string, object>();
            if (File.Exists(file))
                foreach (var p in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file)))
                    loaded[p.Key] = p.Value.ValueKind == JsonValueKind.Number ? p.Value.GetInt32() : p.Value.GetString();
            return loaded;
        }

        public static int GetInt(string key, int defaultValue = 0) => all.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => all[key] = value;
        public static string GetString(string key) => all.TryGetValue(key, out var v) && v is string s ? s : "";
        public static void SetString(string key, string value) => all[key] = value;
        public static void Save() => File.WriteAllText(file, JsonSerializer.Serialize(all));
        public static void DeleteAll() => values = new Dictionary<string, object>();
    }

    public static class JsonUtility
    {
        internal static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        public static T FromJson<T>(string json) => string.IsNullOrEmpty(json) ? default : JsonSerializer.Deserialize<T>(json, options);
        /// <summary>
        /// Public properties are serialized here too, which Unity's JsonUtility leaves out.
        /// </summary>
        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
    }

    /// <summary>Loads Resources/&lt;path&gt;.* beside the program: a .json file fills a
    /// ScriptableObject, a .png gives a Sprite and a .wav an AudioClip.</summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        public static Object Load(string path, Type systemTypeInstance)
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
            string found = Directory.Exists(dir) ? Directory.GetFiles(dir, path + ".*").FirstOrDefault() : null;
            string kind = Path.GetExtension(found);
            // The Sprite and AudioClip made here hold nothing from the file, only the name set
            // below, while Unity's carry the image or the sound.
            Object asset = kind == ".png" ? new Sprite() : kind == ".wav" ? new AudioClip()
                : kind == ".json" && typeof(ScriptableObject).IsAssignableFrom(systemTypeInstance)
                    ? (Object)JsonSerializer.Deserialize(File.ReadAllText(found), systemTypeInstance, JsonUtility.options) : null;
            if (!systemTypeInstance.IsInstanceOfType(asset)) return null;
            asset.name = path;
            return asset;
        }
    }

    public class ScriptableObject : Object { }
    public class Sprite : Object { }
    public class AudioClip : Object { }
}
