// Stand-in for Unity's Input System package (com.unity.inputsystem): input action assets read
// from their .inputactions JSON, action maps, and actions with started/performed/canceled,
// ReadValue<Vector2> and WasPressedThisFrame. Bindings: plain control paths ("<Keyboard>/j",
// "<Gamepad>/buttonSouth", "<Gamepad>/leftStick/up", "<Keyboard>/anyKey", "<Gamepad>/*") and the
// composite 2DVector (up/down/left/right, normalized as Unity's default mode). Processors and
// interactions are not applied.
// The devices are fed by InputHost (InputSystemHost.cs); actions update on EngineHost.FrameBegin.
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace UnityEngine.InputSystem
{
    /// <summary>Button: started+performed on press, canceled on release. Value: started
    /// when it leaves zero, performed on each change, canceled when back at zero.</summary>
    public enum InputActionType
    {
        Value,
        Button
    }

    /// <summary>A set of action maps, read from the JSON of an .inputactions file.</summary>
    public class InputActionAsset
    {
        public string name { get; set; }

        private readonly List<InputActionMap> _List_Map = new List<InputActionMap>();

        /// <summary>
        /// Reads {"name", "maps":[{"name","actions":[{"name","type","expectedControlType","initialStateCheck"}],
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
                        asset._List_Map.Add(ReadMap(m));
                    }
                }
            }
            return asset;
        }

        private static InputActionMap ReadMap(JsonElement m)
        {
            var map = new InputActionMap(Str(m, "name"));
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
                    var action = new InputAction(Str(a, "name"), type, Str(a, "expectedControlType"), map);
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
            return v.ValueKind == JsonValueKind.True;
        }

        /// <summary>The map with that name (any case).</summary>
        public InputActionMap FindActionMap(string nameOrId, bool throwIfNotFound = false)
        {
            foreach (var m in _List_Map)
            {
                if (InputActionMap.Matches(m.name, nameOrId)) return m;
            }
            // the game always asks with throwIfNotFound
            throw new ArgumentException($"Cannot find action map '{nameOrId}' in '{name}'", nameof(nameOrId));
        }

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

        internal readonly List<InputAction> _List_Action = new List<InputAction>();

        internal InputActionMap(string name)
        {
            this.name = name;
        }

        internal static bool Matches(string name, string nameOrId)
        {
            return string.Equals(name, nameOrId, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The action with that name (any case).</summary>
        public InputAction FindAction(string actionNameOrId, bool throwIfNotFound = false)
        {
            foreach (var a in _List_Action)
            {
                if (Matches(a.name, actionNameOrId)) return a;
            }
            if (throwIfNotFound)
            {
                throw new ArgumentException($"Cannot find action '{actionNameOrId}' in map '{name}'", nameof(actionNameOrId));
            }
            return null;
        }

        public void Enable()
        {
            foreach (var a in _List_Action) a.Enable();
        }

        public void Disable()
        {
            foreach (var a in _List_Action) a.Disable();
        }
    }

    /// <summary>One binding of an action: a control path, or a 2DVector composite with its parts.</summary>
    internal sealed class InputBindingData
    {
        public string Name;
        public string Path;
        public bool IsComposite;
        public bool IsPartOfComposite;
        public readonly List<InputBindingData> Parts = new List<InputBindingData>();

        private float Part(string partName)
        {
            float best = 0;
            foreach (var p in Parts)
            {
                if (string.Equals(p.Name, partName, StringComparison.OrdinalIgnoreCase))
                {
                    best = Math.Max(best, InputHost.ReadFloat(p.Path));
                }
            }
            return best;
        }

        /// <summary>The binding's current value; isVector tells whether (x, y) or only x is meant.</summary>
        public void Read(out float x, out float y, out bool isVector)
        {
            y = 0;
            isVector = IsComposite;
            if (!IsComposite)
            {
                x = InputHost.ReadFloat(Path);
                return;
            }
            x = Part("right") - Part("left");
            y = Part("up") - Part("down");
            float len = (float)Math.Sqrt(x * x + y * y);
            if (len > 0)
            {
                x /= len;
                y /= len;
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
        public InputActionType type { get; }
        public string expectedControlType { get; }
        public InputActionMap actionMap { get; }
        public bool enabled { get; private set; }

        public event Action<CallbackContext> started;
        public event Action<CallbackContext> performed;
        public event Action<CallbackContext> canceled;

        internal readonly List<InputBindingData> _List_Binding = new List<InputBindingData>();
        internal bool _InitialStateCheck;
        /// <summary>The action gives a Vector2 (expected control type Vector2).</summary>
        internal bool _IsVector;
        private float _X, _Y;
        private bool _Actuated;
        private bool _Pressed;
        private int _PressedFrame = -1;

        internal InputAction(string name, InputActionType type, string expectedControlType, InputActionMap map)
        {
            this.name = name;
            this.type = type;
            this.expectedControlType = expectedControlType ?? "";
            actionMap = map;
        }

        internal void F_定值类型()
        {
            _IsVector = expectedControlType.ToLowerInvariant() == "vector2";
        }

        public void Enable()
        {
            if (enabled) return;
            enabled = true;
            _Actuated = false;
            _Pressed = false;
            _X = _Y = 0;
            InputHost.AddEnabled(this, _InitialStateCheck);
        }

        /// <summary>Stops the action; one in progress is canceled first.</summary>
        public void Disable()
        {
            if (!enabled) return;
            bool wasActuated = _Actuated;
            _X = _Y = 0;
            _Actuated = false;
            _Pressed = false;
            if (wasActuated)
            {
                Raise(canceled, "canceled");
            }
            enabled = false;
            InputHost.RemoveEnabled(this);
        }

        /// <summary>Forgets the action without events (InputHost.Reset).</summary>
        internal void F_静默停用()
        {
            enabled = false;
            _Actuated = false;
            _Pressed = false;
            _X = _Y = 0;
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

            bool pressed = bestMag >= InputHost.PressPoint;
            if (pressed && !_Pressed) _PressedFrame = InputHost.Frame;
            _Pressed = pressed;

            bool actuated = type == InputActionType.Button ? pressed : bestMag > 0f;
            if (actuated && !_Actuated)
            {
                _Actuated = true;
                Raise(started, "started");
                if (!enabled || !_Actuated) return;
                Raise(performed, "performed");
            }
            else if (actuated && _Actuated)
            {
                if (changed && type != InputActionType.Button)
                {
                    Raise(performed, "performed");
                }
            }
            else if (!actuated && _Actuated)
            {
                _Actuated = false;
                Raise(canceled, "canceled");
            }
        }

        private void Raise(Action<CallbackContext> handlers, string what)
        {
            if (handlers == null) return;
            var ctx = new CallbackContext();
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

        /// <summary>The current value as a Vector2 ((0, 0) for an action that gives no Vector2).</summary>
        public TValue ReadValue<TValue>() where TValue : struct
        {
            if (typeof(TValue) != typeof(Vector2)) return default;
            return (TValue)(object)(_IsVector ? new Vector2(_X, _Y) : new Vector2(0, 0));
        }

        /// <summary>Went past the press point in this frame.</summary>
        public bool WasPressedThisFrame() => enabled && _PressedFrame == InputHost.Frame;

        public override string ToString() => (actionMap != null ? actionMap.name + "/" : "") + name;

        /// <summary>What a started/performed/canceled callback receives (the game reads nothing from it).</summary>
        public struct CallbackContext { }
    }
}
