// Stand-in for the Unity engine (headless): EngineHost, the host side of the stand-in (not a Unity
// API). The start (example/) and the tests use it to reset the engine, step frames, build scenes,
// print the screen as text and press UI buttons and pointer handlers by object name.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class EngineHost
    {
        private static string _assetRoot;

        /// <summary>Raised at the start of every frame, after Time advanced (input devices refresh here).</summary>
        public static event Action FrameBegin;

        /// <summary>Raised every frame after Update, coroutines and Invoke timers, before LateUpdate (tweens run here).</summary>
        public static event Action AfterUpdate;

        /// <summary>Raised at the end of Reset (stand-ins that keep their own state clear it here).</summary>
        public static event Action Resetting;

        /// <summary>When true, Debug.Log* print even while Debug.unityLogger.logEnabled is false.</summary>
        public static bool ForceLog;

        /// <summary>Called with the scene path when a scene is activated: the host builds that scene's root objects.</summary>
        public static Action<string> SceneLoadedHook;

        /// <summary>Exceptions thrown by game code inside engine calls since the last Reset (also printed to stderr).</summary>
        public static IReadOnlyList<Exception> Exceptions { get { return Engine.Exceptions; } }

        /// <summary>Folder holding Assets/ and ProjectSettings/: the first folder with Assets/ found walking up
        /// from the current directory, then from AppContext.BaseDirectory, then from the engine's source folder.</summary>
        public static string AssetRoot
        {
            get
            {
                if (_assetRoot == null) _assetRoot = FindRoot();
                return _assetRoot;
            }
        }

        // The folder of this source file when it was compiled: the last place to look from (build
        // outputs may live outside the project, e.g. under /tmp/build-<tag>/).
        private static string SourceDir([System.Runtime.CompilerServices.CallerFilePath] string file = "")
        {
            return string.IsNullOrEmpty(file) ? null : Path.GetDirectoryName(file);
        }

        private static string FindRoot()
        {
            List<string> starts = new List<string> { Directory.GetCurrentDirectory(), AppContext.BaseDirectory };
            string src = SourceDir();
            if (src != null && Directory.Exists(src)) starts.Add(src);
            foreach (string start in starts)
            {
                for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
                    if (Directory.Exists(Path.Combine(d.FullName, "Assets"))) return d.FullName;
            }
            return Directory.GetCurrentDirectory();
        }

        /// <summary>Destroys every object, clears scenes, timers, coroutines, physics, loaded assets; Time back to 0.</summary>
        public static void Reset()
        {
            Engine.Reset();
            Action r = Resetting;
            if (r != null) foreach (Action a in r.GetInvocationList()) Engine.Safe(a);
            Engine.Exceptions.Clear();
        }

        /// <summary>One frame of dt seconds (see the contract for the order of the phases).</summary>
        public static void Step(float dt) { Engine.Step(dt); }

        internal static void RaiseFrameBegin() { Raise(FrameBegin); }
        internal static void RaiseAfterUpdate() { Raise(AfterUpdate); }

        private static void Raise(Action e)
        {
            if (e == null) return;
            foreach (Action a in e.GetInvocationList()) Engine.Safe(a);
        }

        // ---------------- finding ----------------
        /// <summary>First active object in the scene with that name (hierarchy order); else one named name + "(Clone)".</summary>
        public static GameObject Find(string name)
        {
            return Engine.FindByName(name) ?? Engine.FindByName(name + "(Clone)");
        }

        private static IEnumerable<GameObject> Named(string name)
        {
            foreach (GameObject go in Engine.Hierarchy()) if (go._name == name && go.activeInHierarchy) yield return go;
            foreach (GameObject go in Engine.Hierarchy()) if (go._name == name + "(Clone)" && go.activeInHierarchy) yield return go;
        }

        // A CanvasGroup with blocksRaycasts off on the object or a parent keeps the pointer from reaching it.
        private static bool Reachable(GameObject go)
        {
            for (Transform t = go.transform; !ReferenceEquals(t, null); t = t._parent)
            {
                CanvasGroup g = t._go.GetComponent<CanvasGroup>();
                if (g != null && g.enabled && !g.blocksRaycasts) return false;
            }
            return true;
        }

        // ---------------- UI input ----------------
        /// <summary>Invokes onClick of the active, interactable Button on the object of that name.</summary>
        public static bool Click(string buttonName)
        {
            foreach (GameObject go in Named(buttonName))
            {
                Button b = go.GetComponent<Button>();
                if (b == null || !b.isActiveAndEnabled || !b.IsInteractable() || !Reachable(go)) continue;
                Engine.Safe(() => b.onClick.Invoke());
                return true;
            }
            return false;
        }

        public static bool PointerDown(string name, Vector2 screenPos)
        {
            GameObject target = Handler<IPointerDownHandler>(name);
            if (target == null) return false;
            PointerEventData e = Data(screenPos);
            foreach (IPointerDownHandler h in Handlers<IPointerDownHandler>(target)) Engine.Safe(() => h.OnPointerDown(e));
            return true;
        }

        public static bool PointerDrag(string name, Vector2 screenPos)
        {
            GameObject target = Handler<IDragHandler>(name);
            PointerEventData e = Data(screenPos);
            if (target == null) return false;
            foreach (IDragHandler h in Handlers<IDragHandler>(target)) Engine.Safe(() => h.OnDrag(e));
            return true;
        }

        public static bool PointerUp(string name, Vector2 screenPos)
        {
            GameObject target = Handler<IPointerUpHandler>(name);
            if (target == null) return false;
            PointerEventData e = Data(screenPos);
            foreach (IPointerUpHandler h in Handlers<IPointerUpHandler>(target)) Engine.Safe(() => h.OnPointerUp(e));
            return true;
        }

        private static PointerEventData Data(Vector2 pos)
        {
            return new PointerEventData { position = pos };
        }

        // The named object, or its nearest parent, that has an active and enabled handler of type T.
        private static GameObject Handler<T>(string name) where T : class
        {
            foreach (GameObject go in Named(name))
            {
                if (!Reachable(go)) continue;
                for (Transform t = go.transform; !ReferenceEquals(t, null); t = t._parent)
                    if (Handlers<T>(t._go).Count > 0) return t._go;
            }
            return null;
        }

        private static List<T> Handlers<T>(GameObject go) where T : class
        {
            List<T> list = new List<T>();
            foreach (Component c in go._components.ToArray())
                if (!c._destroyed && c is T h && (!(c is Behaviour b) || b.isActiveAndEnabled)) list.Add(h);
            return list;
        }

        // ---------------- screen ----------------
        /// <summary>What a player sees and hears: one line per visible thing in hierarchy order, indented by depth,
        /// then the music playing and the sounds played since the last print.</summary>
        public static string Screen()
        {
            StringBuilder sb = new StringBuilder();
            foreach (GameObject root in Engine.Roots.ToArray()) Print(root, 0, sb);
            List<string> music = new List<string>();
            foreach (AudioSource s in Engine.OthersOf<AudioSource>())
                if (s.isPlaying && s.loop && s.isActiveAndEnabled && s.clip != null) music.Add(s.clip.name);
            if (music.Count > 0) sb.Append("music: ").Append(string.Join(", ", music)).Append('\n');
            if (AudioSource.SoundsSincePrint.Count > 0)
            {
                sb.Append("sounds: ").Append(string.Join(", ", AudioSource.SoundsSincePrint)).Append('\n');
                AudioSource.SoundsSincePrint.Clear();
            }
            return sb.ToString();
        }

        private static string F(float f) { return f.ToString("0.##", CultureInfo.InvariantCulture); }

        private static void Print(GameObject go, int depth, StringBuilder sb)
        {
            if (go._destroyed || !go.activeInHierarchy || Mathf.Abs(go._transform._localScale.x) < 0.001f || Mathf.Abs(go._transform._localScale.y) < 0.001f) return;   // scaled to nothing: nothing shows
            string alpha = "";
            CanvasGroup g = go.GetComponent<CanvasGroup>();
            if (g != null && g.enabled)
            {
                if (g.alpha <= 0.001f) return;
                if (g.alpha < 0.999f) alpha = " (alpha " + g.alpha.ToString("0.00", CultureInfo.InvariantCulture) + ")";
            }
            List<string> items = new List<string>();
            foreach (Component c in go._components)
            {
                if (c._destroyed) continue;
                if (c is SpriteRenderer sr && sr.color.a > 0.001f)
                {
                    Vector3 p = go.transform.position;
                    string s = "[sprite " + (sr.sprite != null ? sr.sprite.name : "-") + "] (" + F(p.x) + ", " + F(p.y) + ")";
                    if (sr.color.a < 0.999f) s += " alpha " + F(sr.color.a);
                    items.Add(s);
                }
                else if (c is Text t && t.enabled && !string.IsNullOrEmpty(t.text) && t.color.a > 0.001f)
                    items.Add("\"" + t.text.Replace("\n", "\\n") + "\"");
                else if (c is Image im && im.enabled && im.color.a > 0.001f)
                    items.Add((im.sprite != null ? "[sprite " + im.sprite.name + "] " : "") + "fill " + im.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
                else if (c is Animator an && an.enabled && !string.IsNullOrEmpty(an.State))
                    items.Add("anim " + an.State);
                else if (c is Slider sl && sl.enabled)
                    items.Add("slider " + sl.value.ToString("0.00", CultureInfo.InvariantCulture));
                else if (c is Camera cam && cam.enabled)
                    items.Add("camera (" + F(go.transform.position.x) + ", " + F(go.transform.position.y) + ") offset (" + F(go.transform.localPosition.x) + ", " + F(go.transform.localPosition.y) + ")");
            }
            string indent = new string(' ', depth * 2);
            // An object that draws nothing is named only when something below it draws.
            StringBuilder below = new StringBuilder();
            foreach (Transform ch in go._transform._children.ToArray()) Print(ch._go, depth + 1, below);
            if (items.Count == 0 && (alpha.Length > 0 || below.Length > 0)) sb.Append(indent).Append(go._name).Append(alpha).Append('\n');
            for (int i = 0; i < items.Count; i++)
                sb.Append(indent).Append(go._name).Append("  ").Append(items[i]).Append(i == 0 ? alpha : "").Append('\n');
            sb.Append(below);
        }
    }
}
