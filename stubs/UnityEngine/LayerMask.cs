// Stand-in for the Unity engine (headless): LayerMask and the project's layer names, read from
// ProjectSettings/TagManager.json under EngineHost.AssetRoot ({"layers": [name by layer number]}).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    [Serializable]
    public struct LayerMask
    {
        [SerializeField] private int m_Mask;

        public int value { get { return m_Mask; } set { m_Mask = value; } }

        public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
        public static implicit operator LayerMask(int intVal) { LayerMask m; m.m_Mask = intVal; return m; }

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

        public static string LayerToName(int layer)
        {
            string[] names = Layers.Names;
            return layer >= 0 && layer < names.Length ? names[layer] ?? "" : "";
        }
    }

    internal static class Layers
    {
        private static string[] _names;
        private static string _root;

        private static readonly string[] Default =
        {
            "Default", "TransparentFX", "Ignore Raycast", "Player", "Water", "UI", "Enemy", "中立", "障碍", "", "Boss", "", "", "NPC"
        };

        internal static string[] Names
        {
            get
            {
                string root = EngineHost.AssetRoot;
                if (_names != null && _root == root) return _names;
                _root = root;
                _names = Default;
                try
                {
                    string path = root == null ? null : Path.Combine(root, "ProjectSettings", "TagManager.json");
                    if (path != null && File.Exists(path))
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
