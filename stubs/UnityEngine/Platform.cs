// Stand-in for the Unity engine (headless): Application, QualitySettings, SystemInfo and Shader
// as plain settings/values (no real device behind them).
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Application
    {
        public static int targetFrameRate { get; set; } = -1;
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; } = 1;
    }

    public enum DeviceType
    {
        Desktop = 3
    }

    public sealed class SystemInfo
    {
        /// <summary>
        /// These are fixed values here; Unity reports the real device.
        /// </summary>
        public static string deviceModel { get { return "Headless"; } }
        public static string deviceName { get { return "headless"; } }
        public static DeviceType deviceType { get { return DeviceType.Desktop; } }
    }

    public class Shader : Object
    {
        private static readonly Dictionary<string, int> _ids = new Dictionary<string, int>();

        public static int PropertyToID(string name)
        {
            lock (_ids)
            {
                if (!_ids.TryGetValue(name, out int id)) { id = _ids.Count + 1; _ids[name] = id; }
                return id;
            }
        }
    }
}
