// Stand-in for the Unity engine (headless): the one loader of the project's assets, used by
// Resources.Load and Addressables. Unity's own asset files do not exist here; every asset is a
// UTF-8 JSON file at the exact path the code names, relative to EngineHost.AssetRoot.
//
// FORMAT
// - Resources.Load<T>("UI/UI_MainMenu") reads Assets/Resources/UI/UI_MainMenu.prefab.
//   Addressables keys are the full path ("Assets/_05_Data/Resources_moved/SOData/SOData_Player.asset").
// - ScriptableObject asset: {"type": "SOData_Player", "fields": { ...field values... }}
//   (made as ScriptableObject.CreateInstance(type); its name is the file name).
// - Prefab: one object node
//     {"name": "Player", "layer": 3, "tag": "Player", "active": true, "position": [0,0,0],
//      "scale": [1,1,1],
//      "components": [ {"type": "Rigidbody2D", "fields": {"drag": 5}},
//                      {"type": "CircleCollider2D", "fields": {"radius": 0.5, "isTrigger": true}},
//                      {"type": "PlayerController", "fields": {"_Mono组件": "#"}} ],
//      "children": [ ...nodes... ]}
//   Every key but "name" is optional (defaults: layer 0, tag "Untagged", active true, position 0,
//   scale 1). "layer" may be a layer name. {"type": "RectTransform"} turns the node's
//   transform into a RectTransform (UI components do it by themselves).
//   Nested prefab: a child node {"prefab": "Assets/....prefab", "name": ..., "position": ...,
//   "active": ..., "scale": ..., "layer": ..., "tag": ...} is a copy of that prefab with those
//   keys overriding the copy's; its "children" are added to the copy; its "components"
//   [{"path": "Child/Sub", "type": ..., "fields": {...}}] set fields on the component of that type
//   on the copy (or on its object at "path"): the instance's overrides.
// - Type names: the plain class name, looked up in every loaded assembly (game and engine types,
//   e.g. "Rigidbody2D", "Text", "Image", "Slider", "Button", "CanvasGroup", "Animator").
// - Field values (set by name: any instance field, public or private, else a settable property):
//   numbers, strings, booleans; Vector2/Vector3 as [x,y(,z)], Color as [r,g,b(,a)]; enums as the
//   member name or number; arrays and List<T> as JSON arrays; [Serializable] plain classes and
//   structs as JSON objects (fields by name); Dictionary<K,V> (or a type implementing it) as a JSON
//   object {"key": value} with keys parsed to K (string or a number type).
// - A field whose type is an engine Object (GameObject, Transform, a Component, Sprite, AudioClip,
//   ScriptableObject, ...) takes a string:
//     "#"                 the prefab's root (its component of the field's type / GameObject / Transform)
//     "#Child/Sub"        a path inside the same prefab, from the root
//     "Assets/....prefab" another prefab (a template: its root's component of the field's type)
//     "Assets/....asset"  a ScriptableObject asset
//     any other string    for Sprite, AudioClip, AnimationClip and other non-component
//                         Objects: a blank placeholder named by that string (same string, same object)
//   or a JSON object that builds that Object inline (fields by name), e.g. an Animator's
//   {"runtimeAnimatorController": {"animationClips": [{"name": "Idle", "length": 0.5}]}}.
//   A clip may list its animation events: "events": [{"time": 0.3, "functionName": "F_Ani_屏幕震动",
//   "floatParameter": 0.2}] (seconds into the clip; optional "floatParameter", passed to a function
//   that takes a float).
//   Lists/arrays of such references are arrays of those strings.
// - UnityEvent fields: {"calls": [{"target": "#Path", "type": "Component", "method": "F_Name"}]},
//   the calls wired in the Inspector (see Events.cs).
// - Loaded prefabs are templates outside the scene (no messages, never updated); Instantiate
//   deep-copies them into the scene. Only serialized fields (public or [SerializeField], not
//   [NonSerialized], of serializable types) survive Instantiate, as in the engine: the loader warns
//   when a prefab sets another field. As the engine's serializer does, serialized string, list,
//   array and [Serializable] class fields left null are filled with empty values.
// Parsed assets are cached per path until EngineHost.Reset.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    internal static class AssetLoader
    {
        private static readonly Dictionary<string, Object> _cache = new Dictionary<string, Object>();
        private static readonly HashSet<string> _loading = new HashSet<string>();
        private static readonly Dictionary<string, Object> _placeholders = new Dictionary<string, Object>();
        private static readonly HashSet<string> _warned = new HashSet<string>();
        private static Dictionary<string, Type> _types;
        private static int _asmCount;
        private static bool _gameLoaded;

        private sealed class Ctx
        {
            public string Key;
            public GameObject Root;
            public readonly List<KeyValuePair<object, JsonElement>> Pending = new List<KeyValuePair<object, JsonElement>>();
        }

        internal static void ClearCache()
        {
            _cache.Clear();
            _loading.Clear();
            _placeholders.Clear();
        }

        private static void Warn(string msg)
        {
            if (_warned.Add(msg)) Console.Error.WriteLine("[asset] " + msg);
        }

        // ---------------- public entry points ----------------
        internal static Object Load(string key)
        {
            if (string.IsNullOrEmpty(key)) return null;
            if (_cache.TryGetValue(key, out Object o)) return o;
            string path = Path.Combine(EngineHost.AssetRoot, key);
            if (!File.Exists(path)) return null;
            if (!_loading.Add(key)) throw new InvalidOperationException("asset " + key + " contains itself as a nested prefab");
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(path), new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip }))
                {
                    JsonElement e = doc.RootElement;
                    return key.EndsWith(".prefab") ? LoadPrefab(key, e) : LoadScriptable(key, e);
                }
            }
            finally { _loading.Remove(key); }
        }

        internal static object As(Object o, Type t)
        {
            if (Object.IsDead(o)) return null;
            if (t.IsInstanceOfType(o)) return o;
            if (o is GameObject g) return FromGameObject(g, t);
            return null;
        }

        private static object FromGameObject(GameObject g, Type t)
        {
            if (g == null) return null;
            if (t == typeof(GameObject)) return g;
            if (typeof(Transform).IsAssignableFrom(t)) return t.IsInstanceOfType(g.transform) ? g.transform : null;
            return g.GetComponent(t);
        }

        // ---------------- ScriptableObject ----------------
        private static Object LoadScriptable(string key, JsonElement e)
        {
            string typeName = e.TryGetProperty("type", out JsonElement te) ? te.GetString() : null;
            Type t = ResolveType(typeName);
            if (t == null || !typeof(ScriptableObject).IsAssignableFrom(t))
            {
                Warn(key + ": unknown ScriptableObject type '" + typeName + "'");
                return null;
            }
            ScriptableObject so = ScriptableObject.CreateInstance(t);
            so.name = Path.GetFileNameWithoutExtension(key);
            _cache[key] = so;
            Ctx ctx = new Ctx { Key = key };
            if (e.TryGetProperty("fields", out JsonElement fields)) SetMembers(so, fields, ctx);
            FillDefaults(so, 0);
            return so;
        }

        // ---------------- prefab ----------------
        private static Object LoadPrefab(string key, JsonElement e)
        {
            Engine._buildingTemplate++;
            try
            {
                Ctx ctx = new Ctx { Key = key };
                GameObject root = BuildNode(e, null, ctx);
                if (root == null) return null;
                ctx.Root = root;
                _cache[key] = root;
                foreach (KeyValuePair<object, JsonElement> p in ctx.Pending) SetMembers(p.Key, p.Value, ctx);
                List<Component> all = new List<Component>();
                root.CollectInChildren(all);
                foreach (Component c in all)
                    if (!(c is Transform)) FillDefaults(c, 0);
                return root;
            }
            finally { Engine._buildingTemplate--; }
        }

        private static GameObject BuildNode(JsonElement n, Transform parent, Ctx ctx)
        {
            GameObject go;
            if (n.TryGetProperty("prefab", out JsonElement pe))
            {
                string path = pe.GetString();
                GameObject template = Load(path) as GameObject;
                if (template == null) { Warn(ctx.Key + ": nested prefab '" + path + "' not found"); return null; }
                go = Cloner.CloneTree(template, parent, new Dictionary<object, object>(ReferenceEqualityComparer.Instance), false);
                if (n.TryGetProperty("components", out JsonElement oc))
                    foreach (JsonElement ce in oc.EnumerateArray())
                    {
                        Transform at = ce.TryGetProperty("path", out JsonElement pp) ? go.transform.Find(pp.GetString()) : go.transform;
                        ctx.Pending.Add(new KeyValuePair<object, JsonElement>(at.gameObject.GetComponent(ResolveType(ce.GetProperty("type").GetString())), ce.GetProperty("fields")));
                    }
            }
            else
            {
                string name = n.TryGetProperty("name", out JsonElement ne) ? ne.GetString() : "GameObject";
                go = new GameObject(name, false, false);
                if (!ReferenceEquals(parent, null))
                {
                    go._transform._parent = parent;
                    parent._children.Add(go._transform);
                }
                if (n.TryGetProperty("components", out JsonElement comps))
                {
                    foreach (JsonElement ce in comps.EnumerateArray())
                    {
                        string tn = ce.TryGetProperty("type", out JsonElement tne) ? tne.GetString() : null;
                        Type t = ResolveType(tn);
                        if (t == null || !typeof(Component).IsAssignableFrom(t) || t.IsAbstract)
                        {
                            Warn(ctx.Key + ": unknown component type '" + tn + "' on '" + name + "'");
                            continue;
                        }
                        Component c = Engine.AddComponent(go, t, false);
                        if (ce.TryGetProperty("fields", out JsonElement fe)) ctx.Pending.Add(new KeyValuePair<object, JsonElement>(c, fe));
                    }
                }
            }
            if (n.TryGetProperty("name", out JsonElement nm) && nm.ValueKind == JsonValueKind.String) go._name = nm.GetString();
            if (n.TryGetProperty("layer", out JsonElement le))
            {
                if (le.ValueKind == JsonValueKind.Number) go._layer = le.GetInt32();
                else
                {
                    int l = LayerMask.NameToLayer(le.GetString());
                    if (l < 0) Warn(ctx.Key + ": unknown layer '" + le.GetString() + "'");
                    go._layer = Math.Max(0, l);
                }
            }
            if (n.TryGetProperty("tag", out JsonElement tg)) go._tag = tg.GetString();
            if (n.TryGetProperty("active", out JsonElement ac)) go._activeSelf = ac.GetBoolean();
            if (n.TryGetProperty("position", out JsonElement po)) go._transform._localPosition = (Vector3)Convert(po, typeof(Vector3), ctx);
            if (n.TryGetProperty("scale", out JsonElement sc)) go._transform._localScale = (Vector3)Convert(sc, typeof(Vector3), ctx);
            if (n.TryGetProperty("children", out JsonElement ch))
                foreach (JsonElement c in ch.EnumerateArray()) BuildNode(c, go._transform, ctx);
            return go;
        }

        // ---------------- members ----------------
        private static void SetMembers(object target, JsonElement fields, Ctx ctx)
        {
            if (fields.ValueKind != JsonValueKind.Object) return;
            foreach (JsonProperty p in fields.EnumerateObject()) SetMember(target, p.Name, p.Value, ctx);
        }

        private static void SetMember(object target, string name, JsonElement value, Ctx ctx)
        {
            Type tt = target.GetType();
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type c = tt; c != null && c != typeof(object); c = c.BaseType)
            {
                FieldInfo f = c.GetField(name, flags);
                if (f == null || f.IsLiteral) continue;
                if (target is Component && f.DeclaringType.Assembly != typeof(Object).Assembly && !Cloner.IsSerializedField(f))
                    Warn(ctx.Key + ": field " + tt.Name + "." + name + " is not serialized by the engine (not public/[SerializeField], or [NonSerialized], or of a type it does not save): Instantiate will not copy it");
                try { f.SetValue(target, Convert(value, f.FieldType, ctx)); }
                catch (Exception e) { Warn(ctx.Key + ": cannot set " + tt.Name + "." + name + ": " + e.Message); }
                return;
            }
            for (Type c = tt; c != null && c != typeof(object); c = c.BaseType)
            {
                PropertyInfo p = c.GetProperty(name, flags);
                if (p == null || p.GetIndexParameters().Length > 0) continue;
                MethodInfo setter = p.GetSetMethod(true);
                if (setter == null) continue;
                if (target is Component && p.DeclaringType.Assembly != typeof(Object).Assembly)
                    Warn(ctx.Key + ": " + tt.Name + "." + name + " is a property: Instantiate will not copy it");
                try { p.SetValue(target, Convert(value, p.PropertyType, ctx)); }
                catch (Exception e) { Warn(ctx.Key + ": cannot set " + tt.Name + "." + name + ": " + e.Message); }
                return;
            }
            Warn(ctx.Key + ": " + tt.Name + " has no field '" + name + "'");
        }

        private static object Convert(JsonElement v, Type t, Ctx ctx)
        {
            if (v.ValueKind == JsonValueKind.Null) return t.IsValueType ? Activator.CreateInstance(t) : null;

            if (t == typeof(string)) return v.GetString();
            if (t == typeof(bool)) return v.GetBoolean();
            if (t.IsEnum)
            {
                if (v.ValueKind == JsonValueKind.Number) return Enum.ToObject(t, v.GetInt64());
                return Enum.Parse(t, v.GetString(), false);
            }
            if (t.IsPrimitive) return System.Convert.ChangeType(v.GetDouble(), t, System.Globalization.CultureInfo.InvariantCulture);
            if (t == typeof(Vector2) && v.ValueKind == JsonValueKind.Array) { float[] a = Floats(v); return new Vector2(At(a, 0), At(a, 1)); }
            if (t == typeof(Vector3) && v.ValueKind == JsonValueKind.Array) { float[] a = Floats(v); return new Vector3(At(a, 0), At(a, 1), At(a, 2)); }
            if (t == typeof(Color) && v.ValueKind == JsonValueKind.Array) { float[] a = Floats(v); return new Color(At(a, 0), At(a, 1), At(a, 2), a.Length > 3 ? a[3] : 1f); }
            if (typeof(Object).IsAssignableFrom(t)) return ConvertObject(v, t, ctx);
            if (t.IsArray)
            {
                Type e = t.GetElementType();
                List<object> items = new List<object>();
                foreach (JsonElement x in v.EnumerateArray()) items.Add(Convert(x, e, ctx));
                Array arr = Array.CreateInstance(e, items.Count);
                for (int i = 0; i < items.Count; i++) arr.SetValue(items[i], i);
                return arr;
            }
            Type dictIface = DictionaryInterface(t);
            if (dictIface != null && v.ValueKind == JsonValueKind.Object) return ConvertDictionary(v, t, dictIface.GetGenericArguments()[0], dictIface.GetGenericArguments()[1], ctx);
            Type listElem = ListElement(t);
            if (listElem != null && v.ValueKind == JsonValueKind.Array)
            {
                object list = Cloner.CreateInstance(t);
                MethodInfo add = t.GetMethod("Add", new[] { listElem });
                foreach (JsonElement x in v.EnumerateArray()) add.Invoke(list, new[] { Convert(x, listElem, ctx) });
                return list;
            }
            if (v.ValueKind == JsonValueKind.Object)
            {
                if (t == typeof(object) || t.IsInterface || t.IsAbstract) { Warn(ctx.Key + ": cannot build a value of type " + t.Name); return null; }
                object o = Cloner.CreateInstance(t);
                SetMembers(o, v, ctx);
                return o;
            }
            Warn(ctx.Key + ": cannot convert " + v.ValueKind + " to " + t.Name);
            return t.IsValueType ? Activator.CreateInstance(t) : null;
        }

        private static float[] Floats(JsonElement v)
        {
            List<float> l = new List<float>();
            foreach (JsonElement x in v.EnumerateArray()) l.Add((float)x.GetDouble());
            return l.ToArray();
        }

        private static float At(float[] a, int i) { return i < a.Length ? a[i] : 0f; }

        private static Type DictionaryInterface(Type t)
        {
            foreach (Type i in t.GetInterfaces())
                if (i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IDictionary<,>)) return i;
            return null;
        }

        private static Type ListElement(Type t)
        {
            if (t == typeof(string)) return null;
            foreach (Type i in t.GetInterfaces())
                if (i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IList<>)) return i.GetGenericArguments()[0];
            return null;
        }

        private static object ConvertDictionary(JsonElement v, Type t, Type k, Type val, Ctx ctx)
        {
            object d = Cloner.CreateInstance(t);
            PropertyInfo indexer = t.GetProperty("Item", new[] { k });
            foreach (JsonProperty p in v.EnumerateObject())
                indexer.SetValue(d, Convert(p.Value, val, ctx), new[] { ConvertKey(p.Name, k) });
            return d;
        }

        private static object ConvertKey(string s, Type k)
        {
            if (k == typeof(string)) return s;
            return System.Convert.ChangeType(s, k, System.Globalization.CultureInfo.InvariantCulture);
        }

        private static object ConvertObject(JsonElement v, Type t, Ctx ctx)
        {
            if (v.ValueKind == JsonValueKind.String)
            {
                string s = v.GetString();
                if (s.Length == 0) return null;
                if (s[0] == '#')
                {
                    if (ctx.Root == null) { Warn(ctx.Key + ": '" + s + "' used outside a prefab"); return null; }
                    Transform target = s == "#" ? ctx.Root.transform : ctx.Root.transform.Find(s.Substring(1));
                    if (target == null) { Warn(ctx.Key + ": no object at '" + s + "'"); return null; }
                    object r = FromGameObject(target.gameObject, t);
                    if (r == null) Warn(ctx.Key + ": '" + s + "' has no " + t.Name);
                    return r;
                }
                if (s.StartsWith("Assets/", StringComparison.Ordinal) && (s.EndsWith(".prefab") || s.EndsWith(".asset")))
                {
                    Object o = Load(s);
                    if (o == null) { Warn(ctx.Key + ": asset '" + s + "' not found"); return null; }
                    object r = As(o, t);
                    if (r == null) Warn(ctx.Key + ": asset '" + s + "' is not a " + t.Name);
                    return r;
                }
                if (typeof(Component).IsAssignableFrom(t) || t == typeof(GameObject) || typeof(ScriptableObject).IsAssignableFrom(t))
                {
                    Warn(ctx.Key + ": cannot resolve '" + s + "' for a " + t.Name + " field");
                    return null;
                }
                return Placeholder(t, s);
            }
            if (v.ValueKind == JsonValueKind.Object)
            {
                if (typeof(Component).IsAssignableFrom(t) || t == typeof(GameObject) || t.IsAbstract)
                {
                    Warn(ctx.Key + ": cannot build a " + t.Name + " inline");
                    return null;
                }
                Object o = (Object)Cloner.CreateInstance(t);
                SetMembers(o, v, ctx);
                FillDefaults(o, 0);
                return o;
            }
            Warn(ctx.Key + ": cannot use " + v.ValueKind + " as a " + t.Name);
            return null;
        }

        private static Object Placeholder(Type t, string name)
        {
            string k = t.FullName + "|" + name;
            if (_placeholders.TryGetValue(k, out Object o)) return o;
            o = (Object)Cloner.CreateInstance(t);
            o.name = name;
            _placeholders[k] = o;
            return o;
        }

        // Serialized string/list/array/[Serializable]-class fields that are null get empty values, as the engine's serializer gives them.
        private static void FillDefaults(object o, int depth)
        {
            if (o == null || depth > 7) return;
            foreach (FieldInfo f in Cloner.SerializedFields(o.GetType()))
            {
                Type ft = f.FieldType;
                if (typeof(Object).IsAssignableFrom(ft) || ft.IsPrimitive || ft.IsEnum) continue;
                object v = f.GetValue(o);
                if (v == null)
                {
                    if (ft == typeof(string)) f.SetValue(o, "");
                    else if (ft.IsArray) f.SetValue(o, Array.CreateInstance(ft.GetElementType(), 0));
                    else if (!ft.IsValueType && !ft.IsAbstract && !ft.IsInterface) { v = Cloner.CreateInstance(ft); f.SetValue(o, v); }
                }
                if (v != null && !ft.IsValueType && !(v is IList) && ft != typeof(string)) FillDefaults(v, depth + 1);
            }
        }

        // ---------------- types ----------------
        internal static Type ResolveType(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (!_gameLoaded)
            {
                _gameLoaded = true;
                try { System.Reflection.Assembly.Load(new AssemblyName("Game")); } catch (Exception) { }
            }
            Assembly[] asms = AppDomain.CurrentDomain.GetAssemblies();
            if (_types == null || (_asmCount != asms.Length && !_types.ContainsKey(name))) BuildTypes(asms);
            return _types.TryGetValue(name, out Type t) ? t : null;
        }

        private static void BuildTypes(Assembly[] asms)
        {
            _asmCount = asms.Length;
            Dictionary<string, Type> map = new Dictionary<string, Type>();
            List<Assembly> ordered = new List<Assembly>();
            foreach (Assembly a in asms) if (!IsFramework(a)) ordered.Add(a);
            foreach (Assembly a in asms) if (IsFramework(a)) ordered.Add(a);
            foreach (Assembly a in ordered)
            {
                Type[] types;
                try { types = a.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = e.Types; }
                catch (Exception) { continue; }
                foreach (Type t in types)
                {
                    if (t == null || t.Name.IndexOf('<') >= 0 || t.IsGenericTypeDefinition) continue;
                    if (!map.ContainsKey(t.Name)) map[t.Name] = t;
                    if (t.FullName != null && !map.ContainsKey(t.FullName)) map[t.FullName] = t;
                }
            }
            _types = map;
        }

        private static bool IsFramework(Assembly a)
        {
            string n = a.GetName().Name ?? "";
            return n.StartsWith("System") || n.StartsWith("Microsoft") || n == "mscorlib" || n == "netstandard" || n.StartsWith("xunit");
        }
    }
}
