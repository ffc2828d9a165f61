// Stand-in for the Unity engine (headless): scenes. A scene is only its key here; activating one
// (Single mode) destroys every root object not marked DontDestroyOnLoad, lets the host build the
// new scene's roots (EngineHost.SceneLoadedHook) and raises SceneManager.sceneLoaded.
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0
    }

    public struct Scene { }

    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        internal static void ResetState() { sceneLoaded = null; }

        internal static void Activate(string key, LoadSceneMode mode)
        {
            foreach (GameObject go in Engine.Roots.ToArray())
                if (!go._dontDestroyOnLoad) Engine.Safe(() => Engine.DestroyNow(go));
            if (EngineHost.SceneLoadedHook != null) Engine.Safe(() => EngineHost.SceneLoadedHook(key));
            UnityAction<Scene, LoadSceneMode> h = sceneLoaded;
            if (h != null)
                foreach (UnityAction<Scene, LoadSceneMode> d in h.GetInvocationList())
                    Engine.Safe(() => d(new Scene(), mode));
        }
    }
}
