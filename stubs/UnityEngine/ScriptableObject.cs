// Stand-in for the Unity engine (headless): ScriptableObject, a data asset that lives outside
// the scene (loaded from the project's JSON assets or made with CreateInstance).
using System;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static ScriptableObject CreateInstance(Type type)
        {
            ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
            so._name = "";
            return so;
        }
    }
}
