// Stand-in for the Unity engine (headless): Debug logging to standard error while
// Debug.unityLogger.logEnabled is true (or EngineHost.ForceLog is set).
using System;

namespace UnityEngine
{
    public interface ILogger
    {
        bool logEnabled { get; set; }
    }

    internal sealed class Logger : ILogger
    {
        public bool logEnabled { get; set; } = true;
    }

    public class Debug
    {
        private static readonly Logger _logger = new Logger();

        public static ILogger unityLogger { get { return _logger; } }

        internal static void ResetLogger() { _logger.logEnabled = true; }

        private static void Write(string kind, object message)
        {
            if (!_logger.logEnabled && !EngineHost.ForceLog) return;
            // Unlike Unity, no stack trace is written, only this one line.
            Console.Error.WriteLine("[" + kind + "] " + (message == null ? "Null" : message.ToString()));
        }

        public static void Log(object message) { Write("Log", message); }
        public static void LogWarning(object message) { Write("Warning", message); }
        public static void LogError(object message) { Write("Error", message); }
    }
}
