// Stand-in for Unity's PlayerPrefs: float and string values by key, kept in the JSON file
// playerprefs.json in the folder that the environment variable UNITY_PLAYERPREFS_DIR names
// (default: ~/.local/share/game-playerprefs/). The file is read on first use and
// written on Save and on every Set, so a save survives a restart.
// File format: {"floats": {"key": 0.5}, "strings": {"key": "text"}}; a key
// holds one kind of value, and Get of another kind returns the default, as in the engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>Small values saved between runs of the game.</summary>
    public static class PlayerPrefs
    {
        public const string EnvVar = "UNITY_PLAYERPREFS_DIR";
        private const string FileName = "playerprefs.json";

        private static readonly object _Lock = new object();
        private static Dictionary<string, object> _Dict;
        private static string _Path;

        private static string Folder()
        {
            var dir = Environment.GetEnvironmentVariable(EnvVar);
            if (string.IsNullOrWhiteSpace(dir))
            {
                var home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                if (string.IsNullOrEmpty(home)) home = Environment.GetEnvironmentVariable("HOME") ?? ".";
                dir = Path.Combine(home, ".local", "share", "game-playerprefs");
            }
            return dir;
        }

        private static void Load()
        {
            if (_Dict != null) return;
            _Path = Path.Combine(Folder(), FileName);
            _Dict = new Dictionary<string, object>();
            if (!File.Exists(_Path)) return;
            try
            {
                using (var doc = JsonDocument.Parse(File.ReadAllText(_Path)))
                {
                    var root = doc.RootElement;
                    if (root.TryGetProperty("floats", out var floats))
                    {
                        foreach (var p in floats.EnumerateObject())
                        {
                            if (p.Value.ValueKind == JsonValueKind.Number) _Dict[p.Name] = p.Value.GetSingle();
                        }
                    }
                    if (root.TryGetProperty("strings", out var strings))
                    {
                        foreach (var p in strings.EnumerateObject())
                        {
                            if (p.Value.ValueKind == JsonValueKind.String) _Dict[p.Name] = p.Value.GetString();
                        }
                    }
                }
            }
            catch (Exception e) when (e is JsonException || e is IOException || e is InvalidOperationException)
            {
                Console.Error.WriteLine($"PlayerPrefs: cannot read {_Path}: {e.Message}");
            }
        }

        private static void Write()
        {
            Load();
            Directory.CreateDirectory(Path.GetDirectoryName(_Path));
            var options = new JsonWriterOptions { Indented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
            using (var ms = new MemoryStream())
            {
                using (var w = new Utf8JsonWriter(ms, options))
                {
                    w.WriteStartObject();
                    w.WriteStartObject("floats");
                    foreach (var kv in _Dict)
                    {
                        if (kv.Value is float f && !float.IsNaN(f) && !float.IsInfinity(f)) w.WriteNumber(kv.Key, f);
                    }
                    w.WriteEndObject();
                    w.WriteStartObject("strings");
                    foreach (var kv in _Dict)
                    {
                        if (kv.Value is string s) w.WriteString(kv.Key, s);
                    }
                    w.WriteEndObject();
                    w.WriteEndObject();
                }
                // Written beside and moved over, so a crash never leaves half a file.
                var tmp = _Path + ".tmp";
                File.WriteAllBytes(tmp, ms.ToArray());
                File.Move(tmp, _Path, true);
            }
        }

        private static void Set(string key, object value)
        {
            if (key == null) throw new ArgumentNullException(nameof(key));
            lock (_Lock)
            {
                Load();
                _Dict[key] = value;
                Write();
            }
        }

        private static T Get<T>(string key, T defaultValue)
        {
            if (key == null) return defaultValue;
            lock (_Lock)
            {
                Load();
                return _Dict.TryGetValue(key, out var v) && v is T t ? t : defaultValue;
            }
        }

        public static void SetFloat(string key, float value) => Set(key, value);

        public static void SetString(string key, string value) => Set(key, value ?? "");

        public static float GetFloat(string key, float defaultValue) => Get(key, defaultValue);

        public static string GetString(string key) => Get(key, "");

        public static bool HasKey(string key)
        {
            if (key == null) return false;
            lock (_Lock)
            {
                Load();
                return _Dict.ContainsKey(key);
            }
        }

        /// <summary>Writes every value to the file.</summary>
        public static void Save()
        {
            lock (_Lock)
            {
                Write();
            }
        }
    }
}
