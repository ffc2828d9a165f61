// Stand-in for the Unity engine (headless): Resources.Load, reading
// Assets/Resources/<path>.prefab (or .asset) through the JSON asset loader (AssetLoader.cs).
namespace UnityEngine
{
    public static class Resources
    {
        private static Object Find(string path)
        {
            if (string.IsNullOrEmpty(path)) return null;
            string baseKey = "Assets/Resources/" + path;
            foreach (string ext in new[] { ".prefab", ".asset", "" })
            {
                if (!AssetLoader.Exists(baseKey + ext)) continue;
                Object o = AssetLoader.Load(baseKey + ext);
                if (o != null) return o;
            }
            return null;
        }

        public static Object Load(string path) { return Find(path); }

        public static T Load<T>(string path) where T : Object
        {
            return AssetLoader.As(Find(path), typeof(T)) as T;
        }
    }
}
