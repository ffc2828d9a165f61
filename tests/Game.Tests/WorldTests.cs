/*
 * Drives a booted game through xUnit facts. Each fact starts a new game, moves the hero by placing
 * it at map edges or by clicking cloud buttons, and asserts on the map ID, dialogue text, UI
 * state, enemy state machines and saved data. The helpers share the Boot statics, and Child, Go
 * and Won resolve against whatever Map is loaded at that moment, so they must run after the
 * transition they check. Fight is called before Won: Fight ends with the victory screen dismissed,
 * and Won then checks the save and the arena objects. BeatAll writes the four bosses as beaten
 * straight into the data, so those facts run with every listed boss already recorded.
 */
using UnityEngine;
using Xunit;
using static Boot;

/// <summary>
/// The maps a player walks and flies to, their enemies and their bosses, reached from a
/// new game. Maps: 101 - 104 (mimic, pillar, hopper in its area) - 105 小黄龙 / 107 赤尻马猴 / 110;
/// 110 - 201 亢金星君 / 202 黄眉. Teleport areas: left edge (-28, 0), right edge (28, y).
/// </summary>
public class WorldTests
{
    static MyDataManager Data => MyDataManager.Instance;
    static Enum_UIState UI => UIManager.Instance._当前状态_只读;

    /// <summary>
    /// Places the hero and asserts that mapID is now loaded; at an edge coordinate this checks the
    /// teleport, and a wrong edge fails at once, showing the map ID that actually loaded.
    /// </summary>
    static void Go(float x, float y, int mapID)
    {
        Boot.Put(x, y);
        Assert.Equal(mapID, Map._MapID);
    }

    /// <summary>
    /// Transform.Find returns null for a missing path, so a renamed object throws at .gameObject
    /// instead of failing an assert.
    /// </summary>
    static GameObject Child(string path) => Map.transform.Find(path).gameObject;

    /// <summary>
    /// Each tap is followed by 0.3 seconds of run time, so Keys(5) spends 1.5 seconds of game time
    /// in all.
    /// </summary>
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

    /// <summary>
    /// Looks the dialogue Text up by name on every read, so it returns the line shown at that
    /// moment.
    /// </summary>
    static string Said => EngineHost.Find("Text_对话文本").GetComponent<UnityEngine.UI.Text>().text;

    /// <summary>
    /// Walks into the arena (its wall closes behind the hero and the exits lock), then lowers the
    /// boss's health until it falls and lets the victory screen go with two keys.
    /// </summary>
    static void Fight(EnemyAI_Boss boss, string wall = "上香点/Boss擂台/二进墙/墙", float arenaX = -10f)
    {
        // Stepping to arenaX is what the wall and boss HP bar checks below depend on; the third
        // argument is passed on to Put.
        Boot.Put(arenaX, 0, 0.5f);
        Assert.True(Child(wall).activeSelf);
        Assert.True(boss._Data._UI_BossHP._可见性);
        // At most ten hits, so a boss that never reaches _Is死亡 ends the loop and fails later at
        // the _CanPlay check rather than looping forever.
        for (int i = 0; i < 10 && !boss._Data._Is死亡; i++)
        {
            boss.BeAttack(Hit(100000));
            Boot.Run(0.5f);
        }
        // 2.5 seconds for the victory screen to appear; _CanPlay false shows it holds input, and
        // two taps dismiss it.
        Boot.Run(2.5f);
        Assert.False(GameManager._CanPlay);
        Keys(2);
    }

    /// <summary>The beaten boss is saved; its wall is open, its portal and chest shown.</summary>
    static void Won(Enum_Enemy boss, string wall = "上香点/Boss擂台/二进墙/墙", string arena = "上香点/Boss擂台/")
    {
        // Waits 1.5 seconds so the save and the reopened wall are checked after the victory screen
        // has closed.
        Boot.Run(1.5f);
        Assert.True(Data.F_判断Boss是否已经击败((int)boss));
        Assert.False(Child(wall).activeSelf);
        Assert.True(Child(arena + "筋斗云").activeSelf);
        Assert.True(Child(arena + "Boss宝箱").activeSelf);
    }

    [Fact]
    public void Walk_From101ToEachNewMapAndBack()
    {
        Boot.NewGame();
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
        Boot.NewGame();
        BeatAll();
        Boot.Tap("<Keyboard>/e");
        Boot.Run(3f);
        Boot.Tap("<Keyboard>/c");
        // Before the unlock callback no cloud button exists, even with every boss beaten.
        Assert.Null(EngineHost.Find("Btn_出租云_101"));
        // Fires the dialogue-end callback directly with 解锁_出租云 as the event, without playing a
        // dialogue.
        GameManager.Instance.F_对话结束回调((int)Enum_对话.NULL, (int)Enum_对话回调事件.解锁_出租云);
        // Ends on 101, so the loop also flies back to the starting map.
        foreach (int id in new[] { 104, 105, 107, 110, 201, 202, 101 })
        {
            Boot.Tap("<Keyboard>/c");
            Assert.True(Boot.Click("Btn_出租云_" + id));
            Boot.Run(3f);
            Assert.Equal(id, Map._MapID);
            Vector2 d = Hero.transform.position - Map.transform.Find("上香点").GetComponentInChildren<C_土地庙>().transform.position;
            // The hero must land within 2 by 1.5 units of the shrine; the extra .01 absorbs float
            // error, so d = (2.000001, 0) still passes.
            Assert.True(Mathf.Abs(d.x) <= 2.01f && Mathf.Abs(d.y) <= 1.51f, $"at the shrine: {d}");
        }
    }

    [Fact]
    public void Mimic_WaitsAsChest_AttacksWhenOpened_StaysBeatenAfterReload()
    {
        Boot.NewGame();
        Go(-28, 0, 104);
        var 蟹 = Child("EnemyList/Enemy_宝箱蟹_0").GetComponent<EnemyAI_宝箱蟹>();
        // Beside the closed chest the crab stays in 站立, and a 10-point hit leaves its health
        // unchanged.
        Boot.Put(-13.5f, 8, 0.5f);
        Assert.Equal(EnemyStateName_Type.站立, 蟹._FSM.currStateName);
        float hp = 蟹._Data._Curr生命;
        蟹.BeAttack(Hit(10));
        Assert.Equal(hp, 蟹._Data._Curr生命);

        // Opening with e switches it to 攻击 at once; hp + 1 kills it from its full health, and the
        // defeat is recorded as chest 10401 opened.
        Boot.Tap("<Keyboard>/e");
        Assert.Equal(EnemyStateName_Type.攻击, 蟹._FSM.currStateName);
        蟹.BeAttack(Hit(hp + 1));
        Assert.True(Data.F_判断宝箱已开启_新(10401));

        // The crab's inactive state on returning to 104 is checked only after going through this
        // restart path.
        Boot.StartGame();
        UIManager.Instance.开始游戏();
        Boot.Run(3f);
        Go(-28, 0, 104);
        Assert.False(Child("EnemyList/Enemy_宝箱蟹_0").activeSelf);
    }

    [Fact]
    public void Pillar_ShakesWhenHit_BreaksAndStaysBroken()
    {
        Boot.NewGame();
        Go(-28, 0, 104);
        var 柱 = Child("EnemyList/Enemy_不济谷柱子_1").GetComponent<Enemy_不济谷柱子>();
        // From x 6.8 the j attack reaches the pillar; 0.2 seconds later its Model must be away
        // from (8, 8).
        Boot.Put(6.8f, 8, 0.3f);
        Boot.Tap("<Keyboard>/j");
        Boot.Run(0.2f);
        Assert.NotEqual(new Vector3(8, 8, 0), 柱.transform.Find("Model").position);
        Assert.False(柱._Is死亡);
        柱.BeAttack(Hit(1000));
        Assert.True(柱._Is死亡);
        // Right after breaking it plays 柱子_1; after leaving to 101 and coming back it is in 柱子_2.
        Assert.True(柱.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("柱子_1"));
        Go(-28, 0, 101);
        Go(-28, 0, 104);
        Assert.True(柱.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("柱子_2"));
    }

    [Fact]
    public void Hopper_WandersOnlyInsideItsArea()
    {
        Boot.NewGame();
        Go(-28, 0, 104);
        var 呱 = Child("EnemyList/Enemy_小呱呱_2").GetComponent<EnemyAI_小呱呱>();
        var 目标 = 呱.GetComponent<EnemyMono组件>()._Tsf_移动目标;
        var hops = new System.Collections.Generic.List<Vector2>();
        // Records the move target each time the machine enters 散步; over 10 seconds at least three
        // hops must happen, each inside x 9 to 11 and y -14 to -6.
        呱._FSM.OnStateChange += (a, b) =>
        {
            if (b == EnemyStateName_Type.散步) hops.Add(目标.position);
        };
        Boot.Run(10f);
        Assert.True(hops.Count > 2);
        Assert.All(hops, p => Assert.True(p.x >= 9 && p.x <= 11 && p.y >= -14 && p.y <= -6, $"{p} inside the area"));
    }

    [Fact]
    public void XiaoHuangLong_MeetingDialogue_Fight_SisterDialogue_SisterFollows()
    {
        Boot.NewGame();
        Go(-28, 0, 104);
        Go(28, 10, 105);
        // The first entry to 105 opens the meeting dialogue; five keys end it, save it as seen and
        // give control back.
        Assert.Equal(Enum_UIState.对话界面, UI);
        Assert.Equal("何方猴头,敢闯我的地界?", Said);
        Keys(5);
        Assert.True(Data.F_判断对话((int)Enum_对话.小黄龙BOSS战前置对话));
        Assert.True(GameManager._CanPlay);

        Fight(Object.FindObjectOfType<EnemyAI_小黄龙>());
        // The sister dialogue follows the fight and sets _解锁_四姐 before Won checks the arena.
        Boot.Run(1f);
        Assert.Equal(Enum_UIState.对话界面, UI);
        Assert.Equal("多谢大圣出手相救。", Said);
        Keys(5);
        Assert.True(Save._解锁_四姐);
        Won(Enum_Enemy.小黄龙);
        Assert.True(Child("EnemyList/Enemy_Boss精魄控制器_0/Model").activeSelf);
        var 四姐 = GameManager.Instance._m_NPCAI_四姐;
        Assert.NotNull(四姐);
        // Moves the hero to (0, -10) and runs 4 seconds; 四姐 must then be within 6 units.
        Boot.Put(0, -10, 4f);
        Assert.True(Vector2.Distance(四姐.transform.position, Hero.transform.position) < 6f, "四姐 follows");
    }

    [Fact]
    public void KangJin_MeetingDialogue_ThenTheFight()
    {
        Boot.NewGame();
        Go(-28, 0, 104);
        Go(28, 0, 110);
        Go(28, 5, 201);
        Assert.Equal(Enum_UIState.对话界面, UI);
        Assert.Equal("此路不通,回头去吧。", Said);
        Keys(5);
        Assert.True(Data.F_判断对话((int)Enum_对话.亢金星君前置对话));
        Fight(Object.FindObjectOfType<EnemyAI_亢金星君>());
        Won(Enum_Enemy.亢金星君);
    }

    [Fact]
    public void ChiKaoMaHou_FightInItsArena()
    {
        Boot.NewGame();
        Go(-28, 0, 104);
        Go(28, -10, 107);
        // No meeting dialogue on this map, so play is allowed on arrival.
        Assert.True(GameManager._CanPlay);
        Fight(Object.FindObjectOfType<EnemyAI_赤尻马猴>());
        Won(Enum_Enemy.赤尻马猴);
    }

    /// <summary>
    /// 黄眉's spawner walls the arena in when it spawns; only the third body's defeat is saved, and
    /// that offers new game plus on the main menu.
    /// </summary>
    [Fact]
    public void HuangMei_ThreeBodies_ThenNewGamePlus()
    {
        Boot.NewGame();
        Go(-28, 0, 104);
        Go(28, 0, 110);
        Go(28, -5, 202);
        var first = Object.FindObjectOfType<EnemyAI_黄眉>();
        Assert.False(first._是二阶段);
        // Current health + 1 kills each body in one hit; 3 seconds later the next body, with _是二阶段
        // set, is found by excluding the earlier ones.
        first.BeAttack(Hit(first._Data._Curr生命 + 1));
        Boot.Run(3f);
        var second = System.Array.Find(Object.FindObjectsOfType<EnemyAI_黄眉>(), b => b != first);
        Assert.True(second._是二阶段);
        second.BeAttack(Hit(second._Data._Curr生命 + 1));
        Boot.Run(3f);
        // After two bodies the boss is not saved as beaten and the main menu has no new game plus
        // button.
        Assert.False(Data.F_判断Boss是否已经击败((int)Enum_Enemy.黄眉));
        UIManager.Instance._Data._UI_MainMenu.F_显示();
        Assert.Null(EngineHost.Find("Btn_再入轮回"));
        UIManager.Instance._Data._UI_MainMenu.F_隐藏();
        var last = System.Array.Find(Object.FindObjectsOfType<EnemyAI_黄眉>(), b => b != first && b != second);
        // This arena's wall and chest sit directly under 上香点, and its entry is at x -20.
        Fight(last, "上香点/二进墙/墙", -20f);
        Won(Enum_Enemy.黄眉, "上香点/二进墙/墙", "上香点/");

        Boot.Tap("<Keyboard>/escape");
        Assert.True(Boot.Click("Btn_返回主页"));
        Boot.Run(1.5f);
        Assert.True(Boot.Click("Btn_再入轮回"));
        Boot.Run(3f);
        // New game plus sets _周目 to 2, clears the beaten list and puts the shrine map back to 101.
        Assert.Equal(2, Save._周目);
        Assert.Empty(Save._List_Boss已击败);
        Assert.Equal(101, Save._上香地图ID);
        var 呱 = Child("EnemyList/Enemy_小呱呱_0").GetComponent<EnemyAI_小呱呱>();
        Assert.Equal(120f, 呱._Data._MaxHP);   // 周目 2: the map is built afresh
        Assert.Equal(16f, 呱._Data._Atk);
    }
}
