// Stand-in for Unity's Input System package (com.unity.inputsystem): input action assets read
// from their .inputactions JSON, action maps, and actions with started/performed/canceled,
// ReadValue, WasPressedThisFrame, WasReleasedThisFrame and IsPressed. Bindings: plain control
// paths ("<Keyboard>/j", "<Gamepad>/buttonSouth", "<Gamepad>/leftStick", "<Gamepad>/leftStick/up",
// "<Keyboard>/anyKey", "<Gamepad>/*") and the composites 2DVector/Dpad (up/down/left/right;
// mode 0 = normalized, as Unity's default), 1DAxis (negative/positive) and
// ButtonWithOneModifier/OneModifier. Processors and interactions are not applied.
// The devices are fed by InputHost (InputSystemHost.cs); actions update on EngineHost.FrameBegin.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;

namespace UnityEngine.InputSystem
{
    /// <summary>Button: started+performed on press, canceled on release. Value/PassThrough: started
    /// when it leaves zero, performed on each change, canceled when back at zero.</summary>
    public enum InputActionType
    {
        Value,
        Button,
        PassThrough
    }

    public enum InputActionPhase
    {
        Disabled,
        Waiting,
        Started,
        Performed,
        Canceled
    }

    /// <summary>A set of action maps, read from the JSON of an .inputactions file.</summary>
    public class InputActionAsset
    {
        public string name { get; set; }

        private readonly List<InputActionMap> _List_Map = new List<InputActionMap>();

        public IReadOnlyList<InputActionMap> actionMaps => _List_Map;

        /// <summary>True while any action of the asset is enabled.</summary>
        public bool enabled
        {
            get
            {
                foreach (var m in _List_Map)
                {
                    if (m.enabled) return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Reads {"name", "maps":[{"name","id","actions":[{"name","type","id","expectedControlType"}],
        /// "bindings":[{"name","path","action","isComposite","isPartOfComposite"}]}]}.
        /// </summary>
        public static InputActionAsset FromJson(string json)
        {
            if (json == null) throw new ArgumentNullException(nameof(json));
            InputHost.EnsureHooked();
            var asset = new InputActionAsset();
            var opts = new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip };
            using (var doc = JsonDocument.Parse(json, opts))
            {
                var root = doc.RootElement;
                asset.name = Str(root, "name");
                if (root.TryGetProperty("maps", out var maps) && maps.ValueKind == JsonValueKind.Array)
                {
                    foreach (var m in maps.EnumerateArray())
                    {
                        asset._List_Map.Add(ReadMap(asset, m));
                    }
                }
            }
            return asset;
        }

        private static InputActionMap ReadMap(InputActionAsset asset, JsonElement m)
        {
            var map = new InputActionMap(Str(m, "name"), ParseId(Str(m, "id")), asset);
            if (m.TryGetProperty("actions", out var actions) && actions.ValueKind == JsonValueKind.Array)
            {
                foreach (var a in actions.EnumerateArray())
                {
                    var type = InputActionType.Value;
                    var typeText = Str(a, "type");
                    if (!string.IsNullOrEmpty(typeText))
                    {
                        Enum.TryParse(typeText, true, out type);
                    }
                    var action = new InputAction(Str(a, "name"), ParseId(Str(a, "id")), type, Str(a, "expectedControlType"), map);
                    action._InitialStateCheck = type == InputActionType.Value || Bool(a, "initialStateCheck");
                    map._List_Action.Add(action);
                }
            }
            if (m.TryGetProperty("bindings", out var bindings) && bindings.ValueKind == JsonValueKind.Array)
            {
                InputBindingData composite = null;
                foreach (var b in bindings.EnumerateArray())
                {
                    var data = new InputBindingData
                    {
                        Name = Str(b, "name"),
                        Path = Str(b, "path"),
                        IsComposite = Bool(b, "isComposite"),
                        IsPartOfComposite = Bool(b, "isPartOfComposite"),
                    };
                    if (data.IsPartOfComposite)
                    {
                        if (composite != null)
                        {
                            data.Path = InputHost.Normalize(data.Path);
                            composite.Parts.Add(data);
                        }
                        continue;
                    }
                    var action = map.FindAction(Str(b, "action"));
                    if (data.IsComposite)
                    {
                        data.ParseComposite();
                        composite = data;
                    }
                    else
                    {
                        composite = null;
                        data.Path = InputHost.Normalize(data.Path);
                    }
                    action?._List_Binding.Add(data);
                }
            }
            foreach (var a in map._List_Action)
            {
                a.F_定值类型();
            }
            return map;
        }

        private static string Str(JsonElement e, string key)
        {
            if (e.TryGetProperty(key, out var v) && v.ValueKind == JsonValueKind.String)
            {
                return v.GetString();
            }
            return "";
        }

        private static bool Bool(JsonElement e, string key)
        {
            if (!e.TryGetProperty(key, out var v)) return false;
            if (v.ValueKind == JsonValueKind.True) return true;
            if (v.ValueKind == JsonValueKind.String) return string.Equals(v.GetString(), "true", StringComparison.OrdinalIgnoreCase);
            return false;
        }

        private static Guid ParseId(string id)
        {
            return Guid.TryParse(id, out var g) ? g : Guid.NewGuid();
        }

        /// <summary>The map with that name (any case) or id.</summary>
        public InputActionMap FindActionMap(string nameOrId, bool throwIfNotFound = false)
        {
            foreach (var m in _List_Map)
            {
                if (InputActionMap.Matches(m.name, m.id, nameOrId)) return m;
            }
            if (throwIfNotFound)
            {
                throw new ArgumentException($"Cannot find action map '{nameOrId}' in '{name}'", nameof(nameOrId));
            }
            return null;
        }

        /// <summary>An action by "map/action", by name (first map that has it) or by id.</summary>
        public InputAction FindAction(string actionNameOrId, bool throwIfNotFound = false)
        {
            if (actionNameOrId != null)
            {
                int slash = actionNameOrId.IndexOf('/');
                if (slash > 0)
                {
                    var found = FindActionMap(actionNameOrId.Substring(0, slash))?.FindAction(actionNameOrId.Substring(slash + 1));
                    if (found != null) return found;
                }
                foreach (var m in _List_Map)
                {
                    var found = m.FindAction(actionNameOrId);
                    if (found != null) return found;
                }
            }
            if (throwIfNotFound)
            {
                throw new ArgumentException($"Cannot find action '{actionNameOrId}' in '{name}'", nameof(actionNameOrId));
            }
            return null;
        }

        public InputAction this[string actionNameOrId] => FindAction(actionNameOrId, true);

        public void Enable()
        {
            foreach (var m in _List_Map) m.Enable();
        }

        public void Disable()
        {
            foreach (var m in _List_Map) m.Disable();
        }
    }

    /// <summary>A named group of actions.</summary>
    public sealed class InputActionMap
    {
        public string name { get; }
        public Guid id { get; }
        public InputActionAsset asset { get; }

        internal readonly List<InputAction> _List_Action = new List<InputAction>();

        public IReadOnlyList<InputAction> actions => _List_Action;

        internal InputActionMap(string name, Guid id, InputActionAsset asset)
        {
            this.name = name;
            this.id = id;
            this.asset = asset;
        }

        /// <summary>True while any of its actions is enabled.</summary>
        public bool enabled
        {
            get
            {
                foreach (var a in _List_Action)
                {
                    if (a.enabled) return true;
                }
                return false;
            }
        }

        internal static bool Matches(string name, Guid id, string nameOrId)
        {
            if (nameOrId == null) return false;
            if (string.Equals(name, nameOrId, StringComparison.OrdinalIgnoreCase)) return true;
            return Guid.TryParse(nameOrId, out var g) && g == id;
        }

        /// <summary>The action with that name (any case) or id.</summary>
        public InputAction FindAction(string actionNameOrId, bool throwIfNotFound = false)
        {
            foreach (var a in _List_Action)
            {
                if (Matches(a.name, a.id, actionNameOrId)) return a;
            }
            if (throwIfNotFound)
            {
                throw new ArgumentException($"Cannot find action '{actionNameOrId}' in map '{name}'", nameof(actionNameOrId));
            }
            return null;
        }

        public InputAction this[string actionNameOrId] => FindAction(actionNameOrId, true);

        public void Enable()
        {
            foreach (var a in _List_Action) a.Enable();
        }

        public void Disable()
        {
            foreach (var a in _List_Action) a.Disable();
        }

        public override string ToString() => (asset?.name ?? "") + ":" + name;
    }

    /// <summary>One binding of an action: a control path, or a composite with its parts.</summary>
    internal sealed class InputBindingData
    {
        public string Name;
        public string Path;
        public bool IsComposite;
        public bool IsPartOfComposite;
        /// <summary>Composite kind in lower case ("2dvector", "1daxis", ...).</summary>
        public string CompositeKind;
        public int Mode;
        public readonly List<InputBindingData> Parts = new List<InputBindingData>();

        /// <summary>"2DVector(mode=2)" -> kind "2dvector", mode 2.</summary>
        public void ParseComposite()
        {
            var p = Path ?? "";
            int open = p.IndexOf('(');
            CompositeKind = (open >= 0 ? p.Substring(0, open) : p).Trim().ToLowerInvariant();
            if (open >= 0)
            {
                var args = p.Substring(open + 1).TrimEnd(')').Split(',');
                foreach (var arg in args)
                {
                    var kv = arg.Split('=');
                    if (kv.Length == 2 && kv[0].Trim().Equals("mode", StringComparison.OrdinalIgnoreCase))
                    {
                        float.TryParse(kv[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var mode);
                        Mode = (int)mode;
                    }
                }
            }
        }

        private float Part(string partName)
        {
            float best = 0;
            foreach (var p in Parts)
            {
                if (string.Equals(p.Name, partName, StringComparison.OrdinalIgnoreCase))
                {
                    best = Math.Max(best, Math.Abs(InputHost.ReadFloat(p.Path)));
                }
            }
            return best;
        }

        /// <summary>The binding's current value; isVector tells whether (x, y) or only x is meant.</summary>
        public void Read(out float x, out float y, out bool isVector)
        {
            x = 0;
            y = 0;
            isVector = false;
            if (!IsComposite)
            {
                isVector = InputHost.TryReadVector(Path, out x, out y);
                if (!isVector)
                {
                    x = InputHost.ReadFloat(Path);
                }
                return;
            }
            switch (CompositeKind)
            {
                case "2dvector":
                case "dpad":
                    isVector = true;
                    x = Part("right") - Part("left");
                    y = Part("up") - Part("down");
                    if (Mode == 0)
                    {
                        float len = (float)Math.Sqrt(x * x + y * y);
                        if (len > 0)
                        {
                            x /= len;
                            y /= len;
                        }
                    }
                    return;
                case "1daxis":
                case "axis":
                    x = Part("positive") - Part("negative");
                    return;
                case "buttonwithonemodifier":
                case "onemodifier":
                    x = Part("modifier") >= InputHost.PressPoint ? Math.Max(Part("button"), Part("binding")) : 0f;
                    return;
                case "buttonwithtwomodifiers":
                case "twomodifiers":
                    x = Part("modifier1") >= InputHost.PressPoint && Part("modifier2") >= InputHost.PressPoint
                        ? Math.Max(Part("button"), Part("binding")) : 0f;
                    return;
                default:
                    foreach (var p in Parts)
                    {
                        x = Math.Max(x, Math.Abs(InputHost.ReadFloat(p.Path)));
                    }
                    return;
            }
        }

        /// <summary>Whether a change of that control can change this binding.</summary>
        public bool DependsOn(string controlPath)
        {
            if (!IsComposite)
            {
                return InputHost.Affects(Path, controlPath);
            }
            foreach (var p in Parts)
            {
                if (InputHost.Affects(p.Path, controlPath)) return true;
            }
            return false;
        }
    }

    /// <summary>
    /// An input action. Its value is that of its most actuated binding. Events are raised while the
    /// action is enabled, when the devices update (EngineHost.FrameBegin).
    /// </summary>
    public sealed class InputAction
    {
        public string name { get; }
        public Guid id { get; }
        public InputActionType type { get; }
        public string expectedControlType { get; }
        public InputActionMap actionMap { get; }
        public bool enabled { get; private set; }
        public InputActionPhase phase { get; private set; } = InputActionPhase.Disabled;

        public event Action<CallbackContext> started;
        public event Action<CallbackContext> performed;
        public event Action<CallbackContext> canceled;

        internal readonly List<InputBindingData> _List_Binding = new List<InputBindingData>();
        internal bool _InitialStateCheck;
        /// <summary>The action gives a Vector2 (expected control type or a 2D composite).</summary>
        internal bool _IsVector;
        private float _X, _Y, _Magnitude;
        private bool _Actuated;
        private bool _Pressed;
        private int _PressedFrame = -1, _ReleasedFrame = -1, _PerformedFrame = -1;

        internal InputAction(string name, Guid id, InputActionType type, string expectedControlType, InputActionMap map)
        {
            this.name = name;
            this.id = id;
            this.type = type;
            this.expectedControlType = expectedControlType ?? "";
            actionMap = map;
        }

        internal void F_定值类型()
        {
            var ect = expectedControlType.ToLowerInvariant();
            _IsVector = ect == "vector2" || ect == "stick" || ect == "dpad";
            foreach (var b in _List_Binding)
            {
                if (b.IsComposite && (b.CompositeKind == "2dvector" || b.CompositeKind == "dpad")) _IsVector = true;
            }
        }

        public void Enable()
        {
            if (enabled) return;
            enabled = true;
            phase = InputActionPhase.Waiting;
            _Actuated = false;
            _Pressed = false;
            _X = _Y = _Magnitude = 0;
            InputHost.AddEnabled(this, _InitialStateCheck);
        }

        /// <summary>Stops the action; one in progress is canceled first.</summary>
        public void Disable()
        {
            if (!enabled) return;
            bool wasActuated = _Actuated;
            _X = _Y = _Magnitude = 0;
            _Actuated = false;
            _Pressed = false;
            if (wasActuated)
            {
                phase = InputActionPhase.Canceled;
                Raise(canceled, "canceled");
            }
            enabled = false;
            phase = InputActionPhase.Disabled;
            InputHost.RemoveEnabled(this);
        }

        /// <summary>Forgets the action without events (InputHost.Reset).</summary>
        internal void F_静默停用()
        {
            enabled = false;
            phase = InputActionPhase.Disabled;
            _Actuated = false;
            _Pressed = false;
            _X = _Y = _Magnitude = 0;
        }

        internal bool DependsOn(string controlPath)
        {
            foreach (var b in _List_Binding)
            {
                if (b.DependsOn(controlPath)) return true;
            }
            return false;
        }

        /// <summary>Reads the bindings again and raises started/performed/canceled on a change.</summary>
        internal void F_刷新()
        {
            if (!enabled) return;
            float bx = 0, by = 0, bestMag = 0;
            foreach (var b in _List_Binding)
            {
                b.Read(out float x, out float y, out bool isVector);
                if (!isVector) y = 0;
                float mag = isVector ? (float)Math.Sqrt(x * x + y * y) : Math.Abs(x);
                if (mag > bestMag)
                {
                    bestMag = mag;
                    bx = x;
                    by = y;
                }
            }
            bool changed = bx != _X || by != _Y;
            _X = bx;
            _Y = by;
            _Magnitude = bestMag;

            int frame = InputHost.Frame;
            bool pressed = bestMag >= InputHost.PressPoint;
            if (pressed && !_Pressed) _PressedFrame = frame;
            if (!pressed && _Pressed) _ReleasedFrame = frame;
            _Pressed = pressed;

            bool actuated = type == InputActionType.Button ? pressed : bestMag > 0f;
            if (actuated && !_Actuated)
            {
                _Actuated = true;
                phase = InputActionPhase.Started;
                Raise(started, "started");
                if (!enabled || !_Actuated) return;
                phase = InputActionPhase.Performed;
                _PerformedFrame = frame;
                Raise(performed, "performed");
            }
            else if (actuated && _Actuated)
            {
                if (changed && type != InputActionType.Button)
                {
                    _PerformedFrame = frame;
                    Raise(performed, "performed");
                }
            }
            else if (!actuated && _Actuated)
            {
                _Actuated = false;
                phase = InputActionPhase.Canceled;
                Raise(canceled, "canceled");
                if (enabled) phase = InputActionPhase.Waiting;
            }
        }

        private void Raise(Action<CallbackContext> handlers, string what)
        {
            if (handlers == null) return;
            var ctx = new CallbackContext(this, phase);
            foreach (Action<CallbackContext> h in handlers.GetInvocationList())
            {
                try
                {
                    h(ctx);
                }
                catch (Exception e)
                {
                    // As the Input System: an exception in one callback is reported (printed and kept
                    // in EngineHost.Exceptions) and the rest run.
                    Console.Error.WriteLine($"{e.GetType().Name} while executing '{what}' callbacks of '{this}'");
                    Engine.Report(e);
                }
            }
        }

        /// <summary>The current value: Vector2, float, int, bool or double.</summary>
        public TValue ReadValue<TValue>() where TValue : struct
        {
            return Convert<TValue>(_X, _Y, _Magnitude, _IsVector);
        }

        internal static TValue Convert<TValue>(float x, float y, float mag, bool isVector) where TValue : struct
        {
            var t = typeof(TValue);
            object v;
            if (t == typeof(Vector2)) v = isVector ? new Vector2(x, y) : new Vector2(0, 0);
            else if (t == typeof(float)) v = isVector ? mag : x;
            else if (t == typeof(double)) v = (double)(isVector ? mag : x);
            else if (t == typeof(int)) v = (int)Math.Round(isVector ? mag : x);
            else if (t == typeof(bool)) v = mag >= InputHost.PressPoint;
            else return default;
            return (TValue)v;
        }

        /// <summary>Went past the press point in this frame.</summary>
        public bool WasPressedThisFrame() => enabled && _PressedFrame == InputHost.Frame;

        /// <summary>Went back under the press point in this frame.</summary>
        public bool WasReleasedThisFrame() => enabled && _ReleasedFrame == InputHost.Frame;

        public bool WasPerformedThisFrame() => enabled && _PerformedFrame == InputHost.Frame;

        /// <summary>Held past the press point now.</summary>
        public bool IsPressed() => enabled && _Pressed;

        public bool triggered => WasPerformedThisFrame();

        public override string ToString() => (actionMap != null ? actionMap.name + "/" : "") + name;

        /// <summary>What a started/performed/canceled callback receives.</summary>
        public struct CallbackContext
        {
            private readonly InputAction m_Action;
            private readonly InputActionPhase m_Phase;

            internal CallbackContext(InputAction action, InputActionPhase phase)
            {
                m_Action = action;
                m_Phase = phase;
            }

            public InputAction action => m_Action;
            public InputActionPhase phase => m_Phase;
            public bool started => m_Phase == InputActionPhase.Started;
            public bool performed => m_Phase == InputActionPhase.Performed;
            public bool canceled => m_Phase == InputActionPhase.Canceled;

            public TValue ReadValue<TValue>() where TValue : struct
            {
                return m_Action == null ? default : m_Action.ReadValue<TValue>();
            }

            public bool ReadValueAsButton() => m_Action != null && m_Action.ReadValue<bool>();
        }
    }
}
