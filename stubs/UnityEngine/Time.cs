// Stand-in for the Unity engine (headless): Time, advanced by EngineHost.Step (deltaTime is the
// step scaled by timeScale; unscaledDeltaTime is the raw step).
namespace UnityEngine
{
    public class Time
    {
        internal static double _time, _unscaledTime;
        internal static float _deltaTime, _unscaledDeltaTime, _timeScale = 1f;
        internal static int _frameCount;

        public static float deltaTime { get { return _deltaTime; } }
        public static float unscaledDeltaTime { get { return _unscaledDeltaTime; } }

        public static float timeScale
        {
            get { return _timeScale; }
            set { _timeScale = value < 0f ? 0f : value; }
        }

        internal static void Reset()
        {
            _time = 0; _unscaledTime = 0; _deltaTime = 0f; _unscaledDeltaTime = 0f; _timeScale = 1f; _frameCount = 0;
        }
    }
}
