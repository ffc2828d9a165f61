// Stand-in for the Unity engine (headless): LayerMask and the project's layer names, read from
// ProjectSettings/TagManager.json under EngineHost.AssetRoot ({"layers": [name by layer number]}).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public struct LayerMask
    {
        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            if (layerNames == null) return 0;
            foreach (string n in layerNames)
            {
                int l = NameToLayer(n);
                if (l >= 0) mask |= 1 << l;
            }
            return mask;
        }

        public static int NameToLayer(string layerName)
        {
            string[] names = Layers.Names;
            for (int i = 0; i < names.Length; i++)
                if (!string.IsNullOrEmpty(names[i]) && names[i] == layerName) return i;
            return -1;
        }
    }

    internal static class Layers
    {
        private static string[] _names;

        internal static string[] Names
        {
            get
            {
                if (_names != null) return _names;
                // When TagManager.json is missing or cannot be read, every layer name stays null,
                // so even NameToLayer("Default") gives -1 here, while Unity always names layer 0
                // Default.
                _names = new string[32];
                try
                {
                    string path = Path.Combine(EngineHost.AssetRoot, "ProjectSettings", "TagManager.json");
                    if (File.Exists(path))
                    {
                        using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(path)))
                        {
                            List<string> list = new List<string>();
                            foreach (JsonElement e in doc.RootElement.GetProperty("layers").EnumerateArray())
                                list.Add(e.ValueKind == JsonValueKind.String ? e.GetString() : "");
                            while (list.Count < 32) list.Add("");
                            _names = list.ToArray();
                        }
                    }
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("[engine] cannot read TagManager.json: " + e.Message);
                }
                return _names;
            }
        }
    }
}
