// Stand-in for the Unity engine (headless): the engine core behind EngineHost. It keeps the scene
// (root objects in hierarchy order), runs the frame loop and the object lifecycle (Awake, OnEnable,
// Start, Update, FixedUpdate, LateUpdate, OnDisable, OnDestroy, found by name and cached per type),
// Invoke timers, delayed and end-of-frame Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal sealed class TypeMessages
    {
        public MethodInfo Awake, OnEnable, Start, Update, FixedUpdate, LateUpdate, OnDisable, OnDestroy;
        public readonly Dictionary<string, MethodInfo> ByName = new Dictionary<string, MethodInfo>();
    }

    internal static class Engine
    {
        internal static int _buildingTemplate;
        internal static bool BuildingTemplate { get { return _buildingTemplate > 0; } }

        internal static readonly List<GameObject> Roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
        internal static readonly List<Component> Others = new List<Component>();   // cameras, audio, animators ...
        private static readonly List<MonoBehaviour> _startQueue = new List<MonoBehaviour>();
        private static readonly List<Object> _pendingDestroy = new List<Object>();

        private sealed class Timer
        {
            public MonoBehaviour Owner;
            public string Method;
            public Object Target;
            public double Time;
        }

        private static readonly List<Timer> _timers = new List<Timer>();
        private static readonly Dictionary<Type, TypeMessages> _messages = new Dictionary<Type, TypeMessages>();
        internal static readonly List<Exception> Exceptions = new List<Exception>();

        // ---------------- error reporting ----------------
        internal static void Report(Exception e)
        {
            if (e is TargetInvocationException tie && tie.InnerException != null) e = tie.InnerException;
            Exceptions.Add(e);
            Console.Error.WriteLine("[Exception] " + e);
        }

        internal static void Safe(Action a)
        {
            try { a(); } catch (Exception e) { Report(e); }
        }

        // ---------------- messages ----------------
        internal static TypeMessages MessagesOf(Type t)
        {
            if (_messages.TryGetValue(t, out TypeMessages m)) return m;
            m = new TypeMessages
            {
                Awake = FindMethod(t, "Awake", null),
                OnEnable = FindMethod(t, "OnEnable", null),
                Start = FindMethod(t, "Start", null),
                Update = FindMethod(t, "Update", null),
                FixedUpdate = FindMethod(t, "FixedUpdate", null),
                LateUpdate = FindMethod(t, "LateUpdate", null),
                OnDisable = FindMethod(t, "OnDisable", null),
                OnDestroy = FindMethod(t, "OnDestroy", null),
            };
            _messages[t] = m;
            return m;
        }

        // A method declared in the class chain below MonoBehaviour, public or not, with no parameter
        // or (when argType is given) one parameter that accepts argType.
        internal static MethodInfo FindMethod(Type t, string name, Type argType)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            MethodInfo noArg = null;
            for (Type c = t; c != null && c != typeof(MonoBehaviour) && c != typeof(Behaviour) && c != typeof(Object); c = c.BaseType)
            {
                foreach (MethodInfo mi in c.GetMethods(flags))
                {
                    if (mi.Name != name || mi.IsGenericMethodDefinition) continue;
                    ParameterInfo[] ps = mi.GetParameters();
                    if (argType != null && ps.Length == 1 && ps[0].ParameterType.IsAssignableFrom(argType)) return mi;
                    if (ps.Length == 0 && noArg == null) noArg = mi;
                }
                if (argType == null && noArg != null) return noArg;
            }
            return noArg;
        }

        internal static MethodInfo MethodByName(Type t, string name, Type argType)
        {
            TypeMessages m = MessagesOf(t);
            string key = argType == null ? name : name + "|" + argType.Name;
            if (!m.ByName.TryGetValue(key, out MethodInfo mi))
            {
                mi = FindMethod(t, name, argType);
                m.ByName[key] = mi;
            }
            return mi;
        }

        internal static object Call(MethodInfo mi, object target, object arg = null)
        {
            if (mi == null) return null;
            try
            {
                object[] args = mi.GetParameters().Length == 1 ? new[] { arg } : null;
                return mi.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
            catch (Exception e) { Report(e); return null; }
        }

        /// <summary>Calls a message with one argument on every script of the object (enabled or not, as the engine does for physics messages).</summary>
        internal static void SendMessageToObject(GameObject go, string message, object arg)
        {
            foreach (Component c in go._components.ToArray())
            {
                if (c._destroyed || !(c is MonoBehaviour mb) || !mb._awoken) continue;
                MethodInfo mi = MethodByName(mb.GetType(), message, arg == null ? null : arg.GetType());
                if (mi != null) Call(mi, mb, arg);
            }
        }

        // ---------------- scene membership ----------------
        internal static void AddRoot(GameObject go) { if (!Roots.Contains(go)) Roots.Add(go); }
        internal static void RemoveRoot(GameObject go) { Roots.Remove(go); }

        internal static void MoveIntoScene(GameObject go)
        {
            go._inScene = true;
            foreach (Component c in go._components) Register(c);
            foreach (Transform child in go._transform._children) MoveIntoScene(child._go);
        }

        internal static void Register(Component c)
        {
            if (c is MonoBehaviour mb) Behaviours.Add(mb);
            else if (c is Collider2D col) PhysicsWorld.Colliders.Add(col);
            else if (c is Rigidbody2D rb) PhysicsWorld.Bodies.Add(rb);
            else if (!(c is Transform)) Others.Add(c);
        }

        internal static IEnumerable<T> OthersOf<T>() where T : Component
        {
            foreach (Component c in Others.ToArray())
                if (!c._destroyed && c is T t) yield return t;
        }

        // ---------------- components ----------------
        internal static Component AddComponent(GameObject go, Type type, bool lifecycle)
        {
            if (type == null) throw new ArgumentNullException(nameof(type));
            if (!typeof(Component).IsAssignableFrom(type)) throw new ArgumentException("AddComponent: " + type.Name + " is not a Component");
            if (type.IsAbstract) throw new ArgumentException("AddComponent: " + type.Name + " is abstract");
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type == typeof(RectTransform)) return MakeRect(go);
                return go._transform;
            }
            if (RequiresRect(type)) MakeRect(go);
            Component c = (Component)Activator.CreateInstance(type, true);
            c._go = go;
            go._components.Add(c);
            if (go._inScene) Register(c);
            c.OnAttached();
            if (lifecycle && c is MonoBehaviour mb && go.activeInHierarchy)
            {
                Awake(mb);
                if (mb.enabled && go.activeInHierarchy && !mb._destroyed) Enable(mb);
            }
            return c;
        }

        private static bool RequiresRect(Type t)
        {
            return typeof(UI.Graphic).IsAssignableFrom(t) || typeof(UI.Selectable).IsAssignableFrom(t)
                || t == typeof(Canvas) || t == typeof(CanvasGroup);
        }

        internal static RectTransform MakeRect(GameObject go)
        {
            if (go._transform is RectTransform r) return r;
            Transform old = go._transform;
            RectTransform rt = new RectTransform();
            rt._go = go;
            rt.CopyLocalFrom(old);
            rt._parent = old._parent;
            if (!ReferenceEquals(old._parent, null))
            {
                int i = old._parent._children.IndexOf(old);
                old._parent._children[i] = rt;
            }
            foreach (Transform ch in old._children) { ch._parent = rt; rt._children.Add(ch); }
            old._children.Clear();
            old._destroyed = true;
            go._components[0] = rt;
            go._transform = rt;
            return rt;
        }

        // ---------------- lifecycle ----------------
        internal static void Awake(MonoBehaviour mb)
        {
            if (mb._awoken) return;
            mb._awoken = true;
            Call(MessagesOf(mb.GetType()).Awake, mb);
        }

        internal static void Enable(MonoBehaviour mb)
        {
            if (mb._onEnableCalled) return;
            mb._onEnableCalled = true;
            if (!mb._started && !mb._startQueued) { mb._startQueued = true; _startQueue.Add(mb); }
            Call(MessagesOf(mb.GetType()).OnEnable, mb);
        }

        internal static void Disable(MonoBehaviour mb)
        {
            if (!mb._onEnableCalled) return;
            mb._onEnableCalled = false;
            Call(MessagesOf(mb.GetType()).OnDisable, mb);
        }

        internal static void BehaviourEnabledChanged(Behaviour b)
        {
            if (!(b is MonoBehaviour mb) || b._destroyed || ReferenceEquals(b._go, null) || !b._go.activeInHierarchy) return;
            if (mb.enabled)
            {
                if (!mb._awoken) Awake(mb);
                if (mb.enabled && mb._go.activeInHierarchy) Enable(mb);
            }
            else Disable(mb);
        }

        /// <summary>Objects of the subtree that are active in hierarchy, parents first.</summary>
        // (the root itself is taken whatever its activeSelf: it may just have been switched off)
        private static List<GameObject> ActiveSubtree(GameObject go)
        {
            List<GameObject> list = new List<GameObject>();
            Collect(go, list, true);
            return list;
        }

        private static void Collect(GameObject go, List<GameObject> list, bool root = false)
        {
            if (go._destroyed || (!root && !go._activeSelf)) return;
            list.Add(go);
            foreach (Transform ch in go._transform._children.ToArray()) Collect(ch._go, list);
        }

        /// <summary>The object's activeInHierarchy changed: Awake/OnEnable or OnDisable (and coroutines stopped) down its subtree.</summary>
        internal static void HierarchyActiveChanged(GameObject go, bool nowActive)
        {
            if (!go._inScene) return;
            if (nowActive) Activate(go);
            else
            {
                foreach (GameObject g in ActiveSubtree(go))
                {
                    foreach (Component c in g._components.ToArray())
                    {
                        if (c is MonoBehaviour mb && !mb._destroyed)
                        {
                            Disable(mb);
                            Coroutines.StopAll(mb);
                        }
                    }
                }
            }
        }

        internal static void Activate(GameObject go)
        {
            foreach (GameObject g in ActiveSubtree(go))
            {
                foreach (Component c in g._components.ToArray())
                {
                    if (c is AudioSource a && g.activeInHierarchy) a.OnActivated();
                    if (!(c is MonoBehaviour mb) || mb._destroyed) continue;
                    if (!g.activeInHierarchy) break;
                    Awake(mb);
                    if (mb.enabled && g.activeInHierarchy && !mb._destroyed) Enable(mb);
                }
            }
        }

        // ---------------- destroy ----------------
        internal static void Destroy(Object obj)
        {
            if (Object.IsDead(obj) || obj._destroyPending) return;
            if (obj is Transform)
            {
                Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
                return;
            }
            obj._destroyPending = true;
            _pendingDestroy.Add(obj);
        }

        internal static void AddDelayedDestroy(Object obj, float t)
        {
            _timers.Add(new Timer { Target = obj, Time = Time._time + t });
        }

        internal static void ProcessPendingDestroys()
        {
            int guard = 0;
            while (_pendingDestroy.Count > 0 && guard++ < 1000)
            {
                Object[] list = _pendingDestroy.ToArray();
                _pendingDestroy.Clear();
                foreach (Object o in list) DestroyNow(o);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (Object.IsDead(obj)) return;
            if (obj is GameObject go) DestroyGameObject(go);
            else if (obj is Component c) DestroyComponent(c);
            else obj._destroyed = true;
        }

        private static void DestroyGameObject(GameObject go)
        {
            if (go.activeInHierarchy) HierarchyActiveChanged(go, false);
            List<GameObject> all = new List<GameObject>();
            CollectAll(go, all);
            foreach (GameObject g in all)
                foreach (Component c in g._components.ToArray())
                    if (c is MonoBehaviour mb && mb._awoken && !mb._destroyed)
                    {
                        Coroutines.StopAll(mb);
                        Call(MessagesOf(mb.GetType()).OnDestroy, mb);
                    }
            Transform t = go._transform;
            if (!ReferenceEquals(t._parent, null)) t._parent._children.Remove(t);
            else RemoveRoot(go);
            foreach (GameObject g in all)
            {
                foreach (Component c in g._components)
                {
                    c._destroyed = true;
                    c.OnDetached();
                }
                g._destroyed = true;
            }
        }

        private static void MarkDestroyed(Object o)
        {
            GameObject go = o as GameObject ?? (o as Component)?._go;
            if (ReferenceEquals(go, null)) { o._destroyed = true; return; }
            List<GameObject> all = new List<GameObject>();
            CollectAll(go, all);
            foreach (GameObject g in all)
            {
                foreach (Component c in g._components) c._destroyed = true;
                g._destroyed = true;
            }
        }

        private static void CollectAll(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (Transform ch in go._transform._children) CollectAll(ch._go, list);
        }

        private static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                Disable(mb);
                Coroutines.StopAll(mb);
                if (mb._awoken) Call(MessagesOf(mb.GetType()).OnDestroy, mb);
            }
            if (!ReferenceEquals(c._go, null)) c._go._components.Remove(c);
            c._destroyed = true;
            c.OnDetached();
        }

        // ---------------- invoke ----------------
        internal static void AddInvoke(MonoBehaviour owner, string method, float t)
        {
            _timers.Add(new Timer { Owner = owner, Method = method, Time = Time._time + t });
        }

        private static void RunTimers()
        {
            foreach (Timer t in _timers.ToArray())
            {
                if (Time._time + 1e-5 < t.Time) continue;
                _timers.Remove(t);
                if (t.Owner != null)
                {
                    if (Object.IsDead(t.Owner)) continue;
                    MethodInfo mi = MethodByName(t.Owner.GetType(), t.Method, null);
                    if (mi == null) { Debug.LogError("Trying to Invoke method: " + t.Owner.GetType().Name + "." + t.Method + " couldn't be called."); continue; }
                    Call(mi, t.Owner);
                }
                else if (t.Target != null) Destroy(t.Target);
            }
        }

        // ---------------- queries ----------------
        internal static IEnumerable<GameObject> Hierarchy()
        {
            foreach (GameObject r in Roots.ToArray())
                foreach (GameObject g in Walk(r)) yield return g;
        }

        private static IEnumerable<GameObject> Walk(GameObject go)
        {
            if (go._destroyed) yield break;
            yield return go;
            foreach (Transform ch in go._transform._children.ToArray())
                foreach (GameObject g in Walk(ch._go)) yield return g;
        }

        internal static IEnumerable<T> FindAll<T>() where T : Object
        {
            foreach (GameObject go in Hierarchy())
            {
                if (!go.activeInHierarchy) continue;
                if (go is T tg) { yield return tg; continue; }
                foreach (Component c in go._components.ToArray())
                    if (!c._destroyed && c is T t) yield return t;
            }
        }

        /// <summary>
        /// Unity's GameObject.Find also accepts a path with '/' separators; this stub compares the
        /// whole string with each object's own name and returns the first active match in hierarchy
        /// order.
        /// </summary>
        internal static GameObject FindByName(string name)
        {
            foreach (GameObject go in Hierarchy())
                if (go._name == name && go.activeInHierarchy) return go;
            return null;
        }

        // ---------------- frame ----------------
        private static void RunStarts()
        {
            for (int pass = 0; pass < 100 && _startQueue.Count > 0; pass++)
            {
                MonoBehaviour[] list = _startQueue.ToArray();
                _startQueue.Clear();
                foreach (MonoBehaviour mb in list)
                {
                    mb._startQueued = false;
                    if (mb._destroyed || mb._started) continue;
                    if (!mb.isActiveAndEnabled) continue;   // queued again on its next OnEnable
                    mb._started = true;
                    object r = Call(MessagesOf(mb.GetType()).Start, mb);
                    if (r is IEnumerator routine && !mb._destroyed && mb.gameObject.activeInHierarchy)
                        mb.StartCoroutine(routine);
                }
            }
        }

        private static void RunPhase(Func<TypeMessages, MethodInfo> pick)
        {
            int n = Behaviours.Count;
            for (int i = 0; i < n && i < Behaviours.Count; i++)
            {
                MonoBehaviour mb = Behaviours[i];
                if (mb._destroyed || !mb._started) continue;
                MethodInfo mi = pick(MessagesOf(mb.GetType()));
                if (mi == null || !mb.isActiveAndEnabled) continue;
                Call(mi, mb);
            }
        }

        internal static void Step(float dt)
        {
            if (dt < 0f) dt = 0f;
            Time._frameCount++;
            Time._unscaledDeltaTime = dt;
            // Unity caps Time.deltaTime at Time.maximumDeltaTime, but this stub applies no cap: a
            // 2-second step with timeScale 1 adds the full 2 seconds to Time._time.
            Time._deltaTime = dt * Time._timeScale;
            Time._time += Time._deltaTime;
            Time._unscaledTime += dt;

            EngineHost.RaiseFrameBegin();
            AsyncOps.Tick();
            RunStarts();
            // Unity runs FixedUpdate zero or more times per frame on a fixed timestep. This stub
            // runs it once per Step, and the physics step uses the frame's scaled delta, only when
            // that delta is above zero, so neither runs while timeScale is 0.
            if (Time._deltaTime > 0f)
            {
                RunPhase(m => m.FixedUpdate);
                Safe(() => PhysicsWorld.Step(Time._deltaTime));
            }
            RunPhase(m => m.Update);
            Coroutines.Tick();
            RunTimers();
            foreach (Animator a in OthersOf<Animator>()) a.Tick(Time._deltaTime);
            EngineHost.RaiseAfterUpdate();
            RunPhase(m => m.LateUpdate);
            Coroutines.EndOfFrame();
            ProcessPendingDestroys();
            Compact();
        }

        private static void Compact()
        {
            Behaviours.RemoveAll(b => b._destroyed);
            Others.RemoveAll(c => c._destroyed);
            PhysicsWorld.Compact();
        }

        internal static void Reset()
        {
            // Messages sent while tearing down may create objects (a singleton looked up in OnDestroy):
            // those go too, and anything left over is marked destroyed.
            for (int pass = 0; pass < 10 && Roots.Count > 0; pass++)
                foreach (GameObject go in Roots.ToArray()) Safe(() => DestroyNow(go));
            foreach (MonoBehaviour mb in Behaviours.ToArray()) MarkDestroyed(mb);
            foreach (Component c in Others.ToArray()) MarkDestroyed(c);
            foreach (Collider2D c in PhysicsWorld.Colliders.ToArray()) MarkDestroyed(c);
            foreach (Rigidbody2D c in PhysicsWorld.Bodies.ToArray()) MarkDestroyed(c);
            foreach (GameObject go in Roots.ToArray()) MarkDestroyed(go);
            Roots.Clear();
            Behaviours.Clear();
            Others.Clear();
            _startQueue.Clear();
            _pendingDestroy.Clear();
            _timers.Clear();
            Exceptions.Clear();
            Coroutines.Reset();
            PhysicsWorld.Reset();
            AsyncOps.Reset();
            Time.Reset();
            // Unity seeds Random with a varying value at startup, but this stub reseeds it with
            // the same fixed value on every Reset, so random sequences repeat from run to run.
            Random.InitState(12345);
            Debug.ResetLogger();
            EventSystems.EventSystem.current = null;
            AudioSource.Reset();
            SceneManagement.SceneManager.ResetState();
            AssetLoader.ClearCache();
            _buildingTemplate = 0;
        }
    }
}
