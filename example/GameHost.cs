using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;
using UnityEngine.UI;

/// <summary>
/// Plays the engine host's part: builds the boot scene as the engine would load it, builds the
/// Game scene's root objects when that scene is activated, and runs the frame loop at a fixed step.
/// No game rule lives here.
/// </summary>
public static class GameHost
{
    public const float Step = 1f / 60f;
    public const string GameScene = "Assets/_01_Scenes/Game.unity";

    public static float Now { get; private set; }

    /// <summary>
    /// Starts the engine afresh and builds the boot scene (Lunch with its bar and text, AudioManager
    /// with its three sources). The game then loads itself.
    /// </summary>
    public static Lunch Boot(bool mobile)
    {
        EngineHost.Reset();
        InputHost.Reset();
        Now = 0;
        EngineHost.SceneLoadedHook = path =>
        {
            if (path == GameScene)
            {
                BuildGameScene();
            }
        };

        // Objects are built inactive so that their Inspector values are set before Awake, as a
        // scene load does.
        var lunchGo = new GameObject("Lunch");
        lunchGo.SetActive(false);
        var lunch = lunchGo.AddComponent<Lunch>();
        lunch._Slider_进度 = Child("Slider_进度", lunchGo).AddComponent<Slider>();
        lunch._Text_进度 = Child("Text_进度", lunchGo).AddComponent<Text>();
        lunch._mPCUI = !mobile;
        lunch._m镜头偏移 = new Vector2(0, 3);
        lunch._mEnemy_再入轮回Boss = Enum_Enemy.黄眉;

        var audioGo = new GameObject("AudioManager");
        audioGo.SetActive(false);
        var audio = audioGo.AddComponent<AudioManager>();
        audio._AudioS_BGM = Child("AudioS_BGM", audioGo).AddComponent<AudioSource>();
        audio._AudioS_BGM.clip = new AudioClip { name = "主题曲" };   // the theme (SOData_Audio 主题曲)
        audio._AudioS_BGM.loop = true;
        audio._AudioS_UISFX = Child("AudioS_UISFX", audioGo).AddComponent<AudioSource>();
        audio._AudioS_SFX = Child("AudioS_SFX", audioGo).AddComponent<AudioSource>();

        lunchGo.SetActive(true);
        audioGo.SetActive(true);
        return lunch;
    }

    /// <summary>
    /// The root objects of the Game scene.
    /// </summary>
    static void BuildGameScene()
    {
        new GameObject("UIManager").AddComponent<UIManager>();
        new GameObject("GameManager").AddComponent<GameManager>();
        new GameObject("MapManager").AddComponent<MapManager>();
        new GameObject("EventSystem").AddComponent<EventSystem>();

        var cameraGo = new GameObject("CameraController");
        cameraGo.SetActive(false);
        var cameraController = cameraGo.AddComponent<CameraController>();
        var rig = Child("CameraPos", cameraGo);
        var mainCamera = Child("Main Camera", rig);
        mainCamera.tag = "MainCamera";
        mainCamera.AddComponent<Camera>().orthographic = true;
        cameraController._Tsf_CameraPos = rig.transform;
        cameraGo.SetActive(true);
    }

    static GameObject Child(string name, GameObject parent)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    /// <summary>
    /// Steps the frame loop for the given simulated seconds.
    /// </summary>
    public static void Run(float seconds)
    {
        float end = Now + seconds - Step / 2;
        while (Now < end)
        {
            EngineHost.Step(Step);
            Now += Step;
        }
    }

    /// <summary>
    /// Runs a key script: lines "time action [args]"; actions: down/up/tap with a binding path,
    /// click with a button's object name, press/drag/release with an object name and a screen
    /// position, screen to print what the player sees. Blank lines and lines starting with # are
    /// skipped.
    /// </summary>
    public static void RunScript(IEnumerable<string> lines, TextWriter output)
    {
        foreach (var raw in lines)
        {
            var line = raw.Trim();
            if (line.Length == 0 || line.StartsWith("#"))
            {
                continue;
            }
            var parts = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            float time = float.Parse(parts[0], CultureInfo.InvariantCulture);
            if (time > Now)
            {
                Run(time - Now);
            }
            switch (parts[1])
            {
                case "down": InputHost.SetControl(parts[2], true); break;
                case "up": InputHost.SetControl(parts[2], false); break;
                case "tap":
                    InputHost.SetControl(parts[2], true);
                    Run(Step * 3);
                    InputHost.SetControl(parts[2], false);
                    break;
                case "click": Check(EngineHost.Click(parts[2]), line, output); break;
                case "press": Check(EngineHost.PointerDown(parts[2], Position(parts)), line, output); break;
                case "drag": Check(EngineHost.PointerDrag(parts[2], Position(parts)), line, output); break;
                case "release": Check(EngineHost.PointerUp(parts[2], Position(parts)), line, output); break;
                case "screen":
                    output.WriteLine($"===== screen at {Now.ToString("0.00", CultureInfo.InvariantCulture)} s =====");
                    output.WriteLine(EngineHost.Screen());
                    break;
                case "end": break;
                default: throw new FormatException("unknown action in key script: " + line);
            }
        }
    }

    static Vector2 Position(string[] parts)
    {
        return new Vector2(float.Parse(parts[3], CultureInfo.InvariantCulture), float.Parse(parts[4], CultureInfo.InvariantCulture));
    }

    static void Check(bool done, string line, TextWriter output)
    {
        if (!done)
        {
            output.WriteLine($"(nothing to act on: {line})");
        }
    }
}
