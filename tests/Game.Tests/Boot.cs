using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.InputSystem;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Boots the game the way the start does (GameHost) and drives it; the helpers every test file
/// shares.
/// </summary>
public static class Boot
{
    /// <summary>
    /// The run's saves go to a new empty folder, read by PlayerPrefs on first use; a new game then
    /// starts each test's save afresh, as the game does.
    /// </summary>
    [ModuleInitializer]
    internal static void FreshPrefsFolder()
    {
        var dir = Path.Combine(Path.GetTempPath(), "game-tests-prefs-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS_DIR", dir);
    }

    /// <summary>
    /// A fresh engine, the boot scene, and frames until the Game scene runs and its main menu is up.
    /// </summary>
    public static Lunch StartGame(bool mobile = false)
    {
        var lunch = GameHost.Boot(mobile);
        for (int i = 0; i < 60 * 20 && UnityEngine.Object.FindObjectOfType<GameManager>() == null; i++)
        {
            GameHost.Run(GameHost.Step);
        }
        Run(1f);
        return lunch;
    }

    /// <summary>Boots, clicks 新的轮回 and waits until the hero can play on the first map.</summary>
    public static PlayerController NewGame(bool mobile = false)
    {
        StartGame(mobile);
        Assert.True(Click("Btn_新的轮回"));
        Run(3f);
        Assert.True(GameManager._CanPlay);
        return GameManager.Instance._PC;
    }

    /// <summary>Puts the hero somewhere and lets the game react (a teleport takes under 2 s).</summary>
    public static void Put(float x, float y, float seconds = 2f)
    {
        GameManager.Instance._PC.transform.position = new Vector3(x, y, 0);
        Run(seconds);
    }

    public static MapController Map => MapManager.Instance.F_得到当前地图();

    public static PlayerController Hero => GameManager.Instance._PC;

    public static PlayerItemDataInfo Save => MyDataManager.Instance._Data_SL;

    /// <summary>A hit from where the hero stands, with knockback and stagger.</summary>
    public static AttackInfo Hit(float damage) => new AttackInfo
    {
        atk_生命 = damage, atk_击退力度 = 5, atk_有僵直 = true, atk_Pos = Hero.transform.position,
    };

    public static string TipText => UIManager.Instance._Data._UI_InGame._UI_InGame_Tips._Text_前路不通.text;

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

    /// <summary>A real enemy from its prefab, shown the way its map shows it, dx/dy from the hero.</summary>
    public static T Spawn<T>(string prefab, float dx, float dy = 0f) where T : Component
    {
        var handle = Addressables.LoadAssetAsync<GameObject>("Assets/_03_Prefabs/Enemy/" + prefab + ".prefab");
        Run(0.1f);
        var go = UnityEngine.Object.Instantiate(handle.Result, GameManager.Instance._PC.transform.position + new Vector3(dx, dy, 0), Quaternion.identity);
        go.GetComponent<IEnemy>()?.F_显示();
        return go.GetComponent<T>();
    }

    /// <summary>A target that records the hits it takes; its faction is settable.</summary>
    public class 木桩 : MonoBehaviour, IBeAttack
    {
        public int _阵营 { get; set; } = 2;
        public List<AttackInfo> _受击 = new List<AttackInfo>();
        public void BeAttack(AttackInfo attackInfo) => _受击.Add(attackInfo);
    }

    /// <summary>A 木桩 at pos with a solid body on the enemy layer that nothing pushes.</summary>
    public static 木桩 Dummy(Vector3 pos, int faction = 2)
    {
        var go = new GameObject("木桩");
        go.layer = 6;
        go.transform.position = pos;
        go.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        var box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(1, 1.5f);
        box.offset = new Vector2(0, 0.5f);
        var d = go.AddComponent<木桩>();
        d._阵营 = faction;
        return d;
    }
}
