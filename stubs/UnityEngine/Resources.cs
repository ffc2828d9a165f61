// Stand-in for the Unity engine (headless): Resources.Load, reading
// Assets/Resources/<path>.prefab through the JSON asset loader (AssetLoader.cs).
namespace UnityEngine
{
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            return AssetLoader.As(AssetLoader.Load("Assets/Resources/" + path + ".prefab"), typeof(T)) as T;
        }
    }
}
