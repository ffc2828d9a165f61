// Stand-in for the Unity engine (headless): Instantiate's deep copy. It copies an object tree
// (GameObjects, transforms, components) and the components' serialized fields by the engine's
// rule: public or [SerializeField] instance fields, not [NonSerialized], of serializable types
// (primitives, strings, enums, engine value types, Object references, [Serializable] plain
// classes/structs, arrays and List<T> of those). Object references inside the copied tree are
// remapped to the copies; references outside are kept.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    /// <summary>
    /// Instantiate works in two passes through CloneTree. First, CopyObjects walks the source tree
    /// depth first, skipping destroyed children and components. It builds each GameObject and a
    /// fresh component instance, records every source-to-copy pair in the reference-identity map,
    /// and registers copies only when inScene. Only then does CopyFields copy serialized values, so
    /// a reference to any object in the tree, even one created later in the walk, finds its copy in
    /// the map. SerializedFields caches each type's field list under a lock. InstantiateAny then
    /// parents or roots the copy, applies any given position and rotation, and activates it only if
    /// it is in the scene and active. For a component original it returns that component's copy,
    /// looked up in the map.
    /// </summary>
    internal static class Cloner
    {
        private static readonly Dictionary<Type, FieldInfo[]> _fields = new Dictionary<Type, FieldInfo[]>();

        /// <summary>A copy of a GameObject, or of the object of a Component (then that copied component).</summary>
        internal static Object InstantiateAny(Object original, Transform parent, Vector3? position, Quaternion? rotation)
        {
            if (Object.IsDead(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? ((Component)original).gameObject;

            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject root = CloneTree(srcGo, null, map, !Engine.BuildingTemplate);
            root._name = srcGo._name + "(Clone)";
            Transform rt = root._transform;
            if (!ReferenceEquals(parent, null))
            {
                rt._parent = parent;
                parent._children.Add(rt);
            }
            else if (root._inScene) Engine.AddRoot(root);
            if (position.HasValue) rt.position = position.Value;
            if (rotation.HasValue) rt.rotation = rotation.Value;

            if (root._inScene && root.activeInHierarchy) Engine.Activate(root);

            if (original is GameObject) return root;
            return (Object)map[original];
        }

        /// <summary>Copies a tree without any lifecycle message; the caller places and activates it.</summary>
        internal static GameObject CloneTree(GameObject src, Transform newParent, Dictionary<object, object> map, bool inScene)
        {
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            GameObject root = CopyObjects(src, newParent, map, inScene, pairs);
            foreach (KeyValuePair<Component, Component> p in pairs) CopyFields(p.Key, p.Value, map);
            return root;
        }

        private static GameObject CopyObjects(GameObject src, Transform newParent, Dictionary<object, object> map, bool inScene, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject go = new GameObject(src._name, inScene, false);
            go._layer = src._layer;
            go._tag = src._tag;
            go._activeSelf = src._activeSelf;
            if (src._transform is RectTransform) Engine.MakeRect(go);
            go._transform.CopyLocalFrom(src._transform);
            map[src] = go;
            map[src._transform] = go._transform;
            if (!ReferenceEquals(newParent, null))
            {
                go._transform._parent = newParent;
                newParent._children.Add(go._transform);
            }
            foreach (Component c in src._components)
            {
                if (c is Transform || c._destroyed) continue;
                Component copy = (Component)CreateInstance(c.GetType());
                copy._go = go;
                go._components.Add(copy);
                if (inScene) Engine.Register(copy);
                copy.OnAttached();
                map[c] = copy;
                pairs.Add(new KeyValuePair<Component, Component>(c, copy));
            }
            foreach (Transform ch in src._transform._children)
                if (!ch._destroyed) CopyObjects(ch._go, go._transform, map, inScene, pairs);
            return go;
        }

        internal static object CreateInstance(Type t)
        {
            if (t.IsValueType) return Activator.CreateInstance(t);
            ConstructorInfo ctor = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (ctor != null) return ctor.Invoke(null);
            return RuntimeHelpers.GetUninitializedObject(t);
        }

        // ---------------- serialization rule ----------------
        internal static FieldInfo[] SerializedFields(Type t)
        {
            lock (_fields)
            {
                if (_fields.TryGetValue(t, out FieldInfo[] fs)) return fs;
                List<FieldInfo> list = new List<FieldInfo>();
                for (Type c = t; c != null && c != typeof(Object) && c != typeof(object) && c != typeof(ValueType); c = c.BaseType)
                {
                    foreach (FieldInfo f in c.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (IsSerializedField(f)) list.Add(f);
                }
                fs = list.ToArray();
                _fields[t] = fs;
                return fs;
            }
        }

        internal static bool IsSerializedField(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral) return false;
            if (f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
            if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) return false;
            return IsSerializableType(f.FieldType, 0);
        }

        internal static bool IsSerializableType(Type t, int depth)
        {
            if (depth > 8) return false;
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal)) return true;
            if (typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && IsSerializableType(t.GetElementType(), depth + 1);
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type e = t.GetGenericArguments()[0];
                return !e.IsArray && !(e.IsGenericType && e.GetGenericTypeDefinition() == typeof(List<>)) && IsSerializableType(e, depth + 1);
            }
            if (t.IsInterface || t.IsAbstract || t.IsPointer || typeof(Delegate).IsAssignableFrom(t)) return false;
            if (t.Assembly == typeof(Object).Assembly && t.IsValueType) return true;   // Vector2, Color, LayerMask, ...
            if (t.Namespace != null && t.Namespace.StartsWith("System")) return false;
            return t.IsDefined(typeof(SerializableAttribute), false);
        }

        internal static void CopyFields(object src, object dst, Dictionary<object, object> map)
        {
            foreach (FieldInfo f in SerializedFields(src.GetType()))
            {
                object v = f.GetValue(src);
                f.SetValue(dst, CopyValue(v, f.FieldType, map, 0));
            }
        }

        private static object CopyValue(object v, Type declared, Dictionary<object, object> map, int depth)
        {
            if (v == null) return null;
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal)) return v;
            if (v is Object o) return map.TryGetValue(o, out object m) ? m : o;
            if (depth > 10) return null;
            if (t.IsArray)
            {
                Array a = (Array)v;
                Array copy = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(CopyValue(a.GetValue(i), t.GetElementType(), map, depth + 1), i);
                return copy;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)v;
                IList copy = (IList)Activator.CreateInstance(t);
                Type e = t.GetGenericArguments()[0];
                foreach (object item in list) copy.Add(CopyValue(item, e, map, depth + 1));
                return copy;
            }
            if (t.IsValueType && t.Assembly == typeof(Object).Assembly) return v;
            object dst = CreateInstance(t);
            foreach (FieldInfo f in SerializedFields(t))
                f.SetValue(dst, CopyValue(f.GetValue(v), f.FieldType, map, depth + 1));
            return dst;
        }
    }
}
