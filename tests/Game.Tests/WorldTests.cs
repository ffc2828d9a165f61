using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The maps a player walks and flies to (issue 11), their enemies and their bosses, reached from a
/// new game. Maps: 101 - 104 (mimic, pillar, hopper in its area) - 105 小黄龙 / 107 赤尻马猴 / 110;
/// 110 - 201 亢金星君 / 202 黄眉. Teleport areas: left edge (-28, 0), right edge (28, y).
/// </summary>
public class WorldTests
{
    static MapController Map => MapManager.Instance.F_得到当前地图();
    static PlayerController Hero => GameManager.Instance._PC;
    static MyDataManager Data => MyDataManager.Instance;

    static void NewGame()
    {
        Boot.StartGame();
        Assert.True(Boot.Click("Btn_新的轮回"));
        Boot.Run(3f);
    }

    /// <summary>Puts the hero somewhere and lets the game react (a teleport takes under 2 s).</summary>
    static void Put(float x, float y, float seconds = 2f)
    {
        Hero.transform.position = new Vector3(x, y, 0);
        Boot.Run(seconds);
    }

    static void Go(float x, float y, int mapID)
    {
        Put(x, y);
        Assert.Equal(mapID, Map._MapID);
    }

    static GameObject Child(string path) => Map.transform.Find(path).gameObject;

    static void Keys(int times)
    {
        for (int i = 0; i < times; i++)
        {
            Boot.Tap("<Keyboard>/space");
            Boot.Run(0.3f);
        }
    }

    static void BeatAll()
    {
        foreach (var boss in new[] { Enum_Enemy.小黄龙, Enum_Enemy.赤尻马猴, Enum_Enemy.亢金星君, Enum_Enemy.黄眉 })
        {
            Data.F_击败Boss((int)boss);
        }
    }

    [Fact]
    public void Walk_From101ToEachNewMapAndBack()
    {
        NewGame();
        BeatAll();
        Go(-28, 0, 104);
        Go(28, 10, 105);
        Go(-28, 0, 104);
        Go(28, -10, 107);
        Go(-28, 0, 104);
        Go(28, 0, 110);
        Go(28, 5, 201);
        Go(-28, 0, 110);
        Go(28, -5, 202);
        Go(-28, 0, 110);
        Go(-28, 0, 104);
        Go(-28, 0, 101);
    }

    [Fact]
    public void Cloud_FliesToEachShrineMapOnceUnlocked()
    {
        NewGame();
        BeatAll();
        Boot.Tap("<Keyboard>/c");
        Assert.Null(EngineHost.Find("Btn_出租云_104"));
        GameManager.Instance.F_对话结束回调((int)Enum_对话.NULL, (int)Enum_对话回调事件.解锁_出租云);
        foreach (int id in new[] { 104, 105, 107, 110, 201, 202, 101 })
        {
            Boot.Tap("<Keyboard>/c");
            Assert.True(Boot.Click("Btn_出租云_" + id));
            Boot.Run(3f);
            Assert.Equal(id, Map._MapID);
            Vector2 d = Hero.transform.position - Map.transform.Find("上香点").GetComponentInChildren<C_土地庙>().transform.position;
            Assert.True(Mathf.Abs(d.x) <= 2.01f && Mathf.Abs(d.y) <= 1.51f, $"at the shrine: {d}");
        }
    }
}
