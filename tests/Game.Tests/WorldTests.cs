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
    static AttackInfo Hit(float damage) => new AttackInfo { atk_生命 = damage, atk_Pos = Hero.transform.position };

    [Fact]
    public void Mimic_WaitsAsChest_AttacksWhenOpened_StaysBeatenAfterReload()
    {
        NewGame();
        Go(-28, 0, 104);
        var 蟹 = Child("EnemyList/Enemy_宝箱蟹_0").GetComponent<EnemyAI_宝箱蟹>();
        Assert.Equal(10401, 蟹._宝箱蟹ID);
        Put(-13.5f, 8, 0.5f);
        Assert.Equal(EnemyStateName_Type.站立, 蟹._FSM.currStateName);
        float hp = 蟹._Data._Curr生命;
        蟹.BeAttack(Hit(10));
        Assert.Equal(hp, 蟹._Data._Curr生命);

        Boot.Tap("<Keyboard>/e");
        Assert.Equal(EnemyStateName_Type.攻击, 蟹._FSM.currStateName);
        蟹.BeAttack(Hit(hp + 1));
        Assert.True(Data.F_判断宝箱已开启_新(10401));

        Boot.StartGame(freshSave: false);
        UIManager.Instance.开始游戏();
        Boot.Run(3f);
        Go(-28, 0, 104);
        Assert.False(Child("EnemyList/Enemy_宝箱蟹_0").activeSelf);
    }

    [Fact]
    public void Pillar_ShakesWhenHit_BreaksAndStaysBroken()
    {
        NewGame();
        Go(-28, 0, 104);
        var 柱 = Child("EnemyList/Enemy_不济谷柱子_1").GetComponent<Enemy_不济谷柱子>();
        Put(6.8f, 8, 0.3f);
        Boot.Tap("<Keyboard>/j");
        Boot.Run(0.2f);
        Assert.NotEqual(new Vector3(8, 8, 0), 柱.transform.Find("Model").position);
        Assert.False(柱._Is死亡);
        柱.BeAttack(Hit(1000));
        Assert.True(柱._Is死亡);
        Assert.True(柱.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("柱子_1"));
        Go(-28, 0, 101);
        Go(-28, 0, 104);
        Assert.True(柱.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("柱子_2"));
    }

    [Fact]
    public void Hopper_WandersOnlyInsideItsArea()
    {
        NewGame();
        Go(-28, 0, 104);
        var 呱 = Child("EnemyList/Enemy_小呱呱_2").GetComponent<EnemyAI_小呱呱>();
        var 目标 = 呱.GetComponent<EnemyMono组件>()._Tsf_移动目标;
        int hops = 0;
        呱._FSM.OnStateChange += (a, b) =>
        {
            if (b != EnemyStateName_Type.散步) return;
            hops++;
            Assert.InRange(目标.position.x, 6f, 14f);
            Assert.InRange(目标.position.y, -12f, -8f);
        };
        Boot.Run(10f);
        Assert.True(hops > 2);
    }
}
