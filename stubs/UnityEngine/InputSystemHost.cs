// Stand-in for Unity's Input System devices (keyboard, gamepad): not Unity's API but the host's
// side of the stand-in. The host (the start's key script, tests) presses and releases controls
// by their binding path with InputHost.SetControl; the changes are applied in order at the next
// EngineHost.FrameBegin, and each enabled action bound to a changed control updates then
// (started/performed/canceled, WasPressedThisFrame in that frame only). EngineHost.Reset also
// resets the devices (InputHost.Reset).
// Paths are matched without regard to case: "<Keyboard>/j", "<Keyboard>/space", "<Keyboard>/escape",
// "<Gamepad>/buttonSouth", "<Gamepad>/start", "<Gamepad>/leftStick/up" (a stick or dpad direction).
// "<Keyboard>/anyKey" is pressed while any keyboard control is; "<Gamepad>/*" while any gamepad
// control is.
using System.Collections.Generic;

namespace UnityEngine.InputSystem
{
    /// <summary>The keyboard and gamepad of the stand-in, fed by the host.</summary>
    public static class InputHost
    {
        internal const float PressPoint = 0.5f;

        private static readonly Dictionary<string, float> _Dict_Control = new Dictionary<string, float>();
        private static readonly List<KeyValuePair<string, bool>> _List_待处理 = new List<KeyValuePair<string, bool>>();
        private static readonly List<InputAction> _List_Enabled = new List<InputAction>();
        private static readonly List<InputAction> _List_初始检查 = new List<InputAction>();
        private static bool _已挂接;

        /// <summary>Counts device updates (one per EngineHost frame).</summary>
        internal static int Frame { get; private set; }

        /// <summary>
        /// Presses (down) or releases a control, by binding path. Applied at the next frame's start,
        /// in the order given, so a press and release before one frame still start and cancel.
        /// </summary>
        public static void SetControl(string path, bool down)
        {
            EnsureHooked();
            if (string.IsNullOrWhiteSpace(path)) return;
            _List_待处理.Add(new KeyValuePair<string, bool>(Normalize(path), down));
        }

        /// <summary>Releases every control without events and forgets every enabled action.</summary>
        public static void Reset()
        {
            EnsureHooked();
            _Dict_Control.Clear();
            _List_待处理.Clear();
            foreach (var a in _List_Enabled.ToArray())
            {
                a.F_静默停用();
            }
            _List_Enabled.Clear();
            _List_初始检查.Clear();
        }

        internal static void EnsureHooked()
        {
            if (_已挂接) return;
            _已挂接 = true;
            EngineHost.FrameBegin += F_FrameBegin;
            EngineHost.Resetting += Reset;
        }

        internal static void AddEnabled(InputAction a, bool initialCheck)
        {
            EnsureHooked();
            if (!_List_Enabled.Contains(a)) _List_Enabled.Add(a);
            if (initialCheck && !_List_初始检查.Contains(a)) _List_初始检查.Add(a);
        }

        internal static void RemoveEnabled(InputAction a)
        {
            _List_Enabled.Remove(a);
            _List_初始检查.Remove(a);
        }

        /// <summary>Device update: initial checks of newly enabled actions, then every queued change.</summary>
        private static void F_FrameBegin()
        {
            Frame++;
            if (_List_初始检查.Count > 0)
            {
                var check = _List_初始检查.ToArray();
                _List_初始检查.Clear();
                foreach (var a in check) a.F_刷新();
            }
            if (_List_待处理.Count == 0) return;
            var changes = _List_待处理.ToArray();
            _List_待处理.Clear();
            foreach (var change in changes)
            {
                float value = change.Value ? 1f : 0f;
                _Dict_Control.TryGetValue(change.Key, out float old);
                if (old == value) continue;
                if (value == 0f) _Dict_Control.Remove(change.Key);
                else _Dict_Control[change.Key] = value;
                foreach (var a in _List_Enabled.ToArray())
                {
                    if (a.enabled && a.DependsOn(change.Key)) a.F_刷新();
                }
            }
        }

        /// <summary>Lower case, without surrounding blanks.</summary>
        internal static string Normalize(string path)
        {
            return string.IsNullOrEmpty(path) ? "" : path.Trim().ToLowerInvariant();
        }

        private static string Device(string path)
        {
            int close = path.IndexOf('>');
            return close > 0 ? path.Substring(0, close + 1) : "";
        }

        /// <summary>First control name after the device: "&lt;gamepad&gt;/leftstick/up" -> "leftstick".</summary>
        private static string Root(string path)
        {
            int close = path.IndexOf('>');
            var rest = close > 0 ? path.Substring(close + 1) : path;
            rest = rest.TrimStart('/');
            int slash = rest.IndexOf('/');
            return slash >= 0 ? rest.Substring(0, slash) : rest;
        }

        private static bool IsAnyControl(string path, out string device)
        {
            device = Device(path);
            var root = Root(path);
            return root == "*" || root == "anykey";
        }

        /// <summary>Whether a change of controlPath can change what bindingPath reads.</summary>
        internal static bool Affects(string bindingPath, string controlPath)
        {
            if (string.IsNullOrEmpty(bindingPath)) return false;
            var device = Device(bindingPath);
            if (device != Device(controlPath)) return false;
            if (IsAnyControl(bindingPath, out _)) return true;
            return Root(bindingPath) == Root(controlPath);
        }

        private static float Raw(string path)
        {
            return _Dict_Control.TryGetValue(path, out float v) ? v : 0f;
        }

        /// <summary>A control's value: 0 or 1 for a button, a direction or anyKey.</summary>
        internal static float ReadFloat(string path)
        {
            if (string.IsNullOrEmpty(path)) return 0f;
            if (IsAnyControl(path, out var device))
            {
                foreach (var kv in _Dict_Control)
                {
                    if (kv.Key.StartsWith(device) && kv.Value > 0f) return 1f;
                }
                return 0f;
            }
            return Raw(path);
        }
    }
}
