using System;
using System.IO;
using UnityEngine;
using UnityEngine.InputSystem;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Boots the game the way the start does (GameHost) and drives it.
/// </summary>
public static class Boot
{
    /// <summary>
    /// A fresh engine, an empty save folder, the boot scene, and frames until the Game scene runs
    /// and its main menu is up.
    /// </summary>
    public static Lunch StartGame(bool mobile = false, bool freshSave = true)
    {
        if (freshSave)
        {
            var dir = Path.Combine(Path.GetTempPath(), "game-tests-prefs-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS_DIR", dir);
            PlayerPrefs.Reload();
        }
        var lunch = GameHost.Boot(mobile);
        for (int i = 0; i < 60 * 20 && UnityEngine.Object.FindObjectOfType<GameManager>() == null; i++)
        {
            GameHost.Run(GameHost.Step);
        }
        Run(1f);
        return lunch;
    }

    public static void Run(float seconds) => GameHost.Run(seconds);

    public static void Key(string path, bool down) => InputHost.SetControl(path, down);

    /// <summary>Presses a key for a few frames and lets go.</summary>
    public static void Tap(string path)
    {
        Key(path, true);
        Run(0.05f);
        Key(path, false);
        Run(0.05f);
    }

    public static bool Click(string name) => EngineHost.Click(name);
}
