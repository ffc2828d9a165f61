using System;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: boots the game and runs it from a key script.
/// Usage: Example KEYSCRIPT [--mobile] [--log]
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        var script = args.FirstOrDefault(a => !a.StartsWith("--"));
        if (script == null)
        {
            Console.Error.WriteLine("usage: Example KEYSCRIPT [--mobile] [--log]");
            return 2;
        }
        EngineHost.ForceLog = args.Contains("--log");
        GameHost.Boot(args.Contains("--mobile"));
        GameHost.RunScript(File.ReadLines(script), Console.Out);
        return 0;
    }
}
