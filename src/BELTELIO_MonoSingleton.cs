using UnityEngine;

namespace BELTELIO
{
    /// <summary>
    /// One live component of type T. Instance finds the object already in the scene, or else makes
    /// one on a new GameObject named like T. The instance is kept across scene loads (boot-scene
    /// managers such as AudioManager keep their data in the Game scene).
    /// </summary>
    public class BELTELIO_MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T _mInstance;

        public static T Instance
        {
            get
            {
                // A destroyed object compares equal to null, so a singleton of an unloaded scene
                // is looked up again.
                if (_mInstance == null)
                {
                    T found = FindObjectOfType<T>();
                    if (found == null)
                    {
                        found = new GameObject(typeof(T).Name).AddComponent<T>();
                    }
                    F_设为单例(found);
                }
                return _mInstance;
            }
        }

        /// <summary>
        /// The first object to wake becomes the instance (so an Awake reaching Instance does not
        /// make a second one) and, when it is a root object, survives scene loads.
        /// </summary>
        protected virtual void Awake()
        {
            if (_mInstance == null)
            {
                F_设为单例(this as T);
            }
        }

        private static void F_设为单例(T instance)
        {
            _mInstance = instance;
            if (instance.transform.parent == null) DontDestroyOnLoad(instance.gameObject);
        }

        /// <summary>
        /// Makes sure the instance exists.
        /// </summary>
        public virtual void Init()
        {
            _ = Instance;
        }
    }
}
