/*
 * Drives combat through the booted game. Every test starts with the local NewGame, directly or
 * through Boss. It then spawns real enemy prefabs, or hit boxes and dummies, near the hero, runs
 * frames and asserts on enemy state changes, health, layers and spawned attack objects. Record
 * hooks an enemy's state machine and gathers every state it enters. Spawned steps one frame at a
 * time while a boss stays in a state and counts the distinct C_攻击判断 clones of one prefab. All
 * tests share one engine, and Boot turns off parallel runs, so each test rebuilds the game from
 * the boot scene.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Boot;

/// <summary>
/// Combat, enemies and companions, booted as the start does; enemies are the real
/// prefabs instantiated next to the hero. Key: j light attack.
/// </summary>
public class EnemyTests
{

    /// <summary>
    /// A new game, the hero away from the shrine (its interact key) and the map's own enemies.
    /// </summary>
    static void NewGame()
    {
        // Boot.NewGame returns the hero, so it can be moved at once; the 0.2 s run lets the game
        // react to the move before anything is spawned.
        Boot.NewGame().transform.position = new Vector3(12, 5, 0);
        Boot.Run(0.2f);
    }

    /// <summary>
    /// The constraints mirror EnemyAI_Base's own, so any enemy AI can be passed. The list stays
    /// live: it keeps filling as later frames run, with the handler's second argument, the state
    /// entered.
    /// </summary>
    static List<EnemyStateName_Type> Record<TAI, TState, TData>(EnemyAI_Base<TAI, TState, TData> ai)
        where TAI : EnemyAI_Base<TAI, TState, TData>
        where TState : EnemyState_Base<TAI, TState, TData>
        where TData : Enemy_StateData_Base<TAI, TState, TData>
    {
        var list = new List<EnemyStateName_Type>();
        ai._FSM.OnStateChange += (a, b) => list.Add(b);
        return list;
    }

    // ---------------- jobs ----------------

    [Fact]
    public void Hopper_NoticesChasesAndAttacksTheHero()
    {
        NewGame();
        // Spawned 7 units to the right, so the hopper has to notice and close in before it can
        // bite; 8 s leaves room for the chase and an attack.
        var 呱 = Boot.Spawn<EnemyAI_小呱呱>("Enemy_小呱呱", 7f);
        var seen = Record(呱);
        float hp = Hero._Data._Curr生命;
        Boot.Run(8f);
        Assert.Contains(EnemyStateName_Type.追击, seen);
        Assert.Contains(EnemyStateName_Type.攻击, seen);
        Assert.True(Hero._Data._Curr生命 < hp, "the hopper's bite hurt the hero");
    }

    [Fact]
    public void HeroHits_LowerTheBar_Stagger_AndTheKillGivesExperience()
    {
        NewGame();
        // 1.5 units away puts it within reach of a single tapped light attack.
        var 呱 = Boot.Spawn<EnemyAI_小呱呱>("Enemy_小呱呱", 1.5f);
        var seen = Record(呱);
        var data = 呱._Data;
        float max = data._MaxHP, maxHp = Hero._Data._Max生命;
        int level = MyDataManager.Instance._玩家等级;
        Boot.Tap("<Keyboard>/j");
        Boot.Run(0.4f);
        Assert.True(data._Curr生命 < max, "the staff took health");
        Assert.True(data._UI_HP._可见性);
        // The bar's fill must equal current over maximum health to 2 decimals, e.g. 30 of 40 gives
        // 0.75.
        Assert.Equal(data._Curr生命 / max, data._UI_HP._Img_HP.fillAmount, 2);
        Assert.Contains(EnemyStateName_Type.受击, seen);

        // The kill's experience fills the level: the level, the maxima and the HUD go up.
        Hero._Data._Curr经验 = Hero._Data._mMax下一级所需经验 - data._击杀经验值 / 2;
        // One more than the remaining health makes the hit lethal whatever the enemy's stats.
        呱.BeAttack(Hit(data._Curr生命 + 1));
        Assert.Equal(EnemyStateName_Type.死亡, 呱._FSM.currStateName);
        Assert.Equal(level + 1, MyDataManager.Instance._Data_SL._Player等级);
        Assert.True(Hero._Data._Max生命 > maxHp);
        // The level-up is expected to refill health to the new maximum.
        Assert.Equal(Hero._Data._Max生命, Hero._Data._Curr生命);
        // The level text is checked only after one more frame has run.
        Boot.Run(0.1f);
        Assert.Equal($"{level + 1}级", EngineHost.Find("Text_等级").GetComponent<UnityEngine.UI.Text>().text);
        Boot.Run(3f);
        Assert.False(呱.gameObject.activeSelf);
    }

    [Fact]
    public void Jar_BreaksOnTheFirstHit()
    {
        NewGame();
        var 罐 = Boot.Spawn<Enemy_罐子1>("Enemy_罐子1", 1.5f);
        Boot.Tap("<Keyboard>/j");
        Boot.Run(0.3f);
        Assert.True(罐._Is死亡);
        // The collider must be off at once, before the jar is deactivated 3.5 s later.
        Assert.False(罐.GetComponent<Collider2D>().enabled);
        Boot.Run(3.5f);
        Assert.False(罐.gameObject.activeSelf);
    }

    [Fact]
    public void Companion_UnlockedByDialogue_FollowsFightsAndHeals()
    {
        NewGame();
        // Passes NULL as the dialogue, so only the unlock callback takes effect and no
        // conversation has to be played through.
        GameManager.Instance.F_对话结束回调((int)Enum_对话.NULL, (int)Enum_对话回调事件.解锁_猪八戒);
        Boot.Run(0.5f);
        var 八戒 = GameManager.Instance._m_NPCAI_猪八戒;
        Assert.NotNull(八戒);
        Hero.transform.position += new Vector3(8, 0, 0);
        Boot.Run(3f);
        Assert.True(Vector2.Distance(八戒.transform.position, Hero.transform.position) < 6f, "follows the hero");

        // Low health with the heal timer at zero should make the companion drop a C_Test_血包 within
        // 2 s; the hero is then moved onto it to pick it up.
        Hero._Data._Curr生命 = 20;
        八戒._回血术Timer = 0;
        Boot.Run(2f);
        Assert.NotNull(Object.FindObjectOfType<C_Test_血包>());
        Hero.transform.position = Object.FindObjectOfType<C_Test_血包>().transform.position;
        Boot.Run(0.3f);
        Assert.True(Hero._Data._Curr生命 > 20, "the companion's pickup healed the hero");

        // The hero presses no keys from here on, so any loss of health comes from the companion.
        var 呱 = Boot.Spawn<EnemyAI_小呱呱>("Enemy_小呱呱", 3f);
        float hp = 呱._Data._Curr生命;
        Boot.Run(5f);
        Assert.True(呱._Data._Curr生命 < hp, "the companion fought");

        // Stuck behind the map's edge wall (layer 墙), it comes back to the hero.
        Boot.Put(24, 10, 0.5f);
        八戒.transform.position = new Vector3(33, 10, 0);
        Boot.Run(8f);
        // The message reports where the companion ended up if it failed to come back.
        Assert.True(Vector2.Distance(八戒.transform.position, Hero.transform.position) < 6f, $"companion at {八戒.transform.position}");
    }

    // ---------------- rules ----------------

    [Fact]
    public void HitBox_SparesItsOwnFaction_AndHitsOncePerSwing()
    {
        NewGame();
        // Ten units above the hero, so the hero takes no part in the hit box's overlaps.
        Vector3 p = Hero.transform.position + new Vector3(0, 10, 0);
        var 友 = Boot.Dummy(p, 2);
        // Faction 1, half a unit from the faction-2 dummy; both sit inside the 3 by 3 box, so only
        // the faction decides which is hit.
        var 敌 = Boot.Dummy(p + new Vector3(0.5f, 0, 0), 1);
        var go = new GameObject("C_攻击判断");
        go.transform.position = p;
        go.AddComponent<BoxCollider2D>().isTrigger = true;
        go.GetComponent<BoxCollider2D>().size = new Vector2(3, 3);
        var hb = go.AddComponent<C_攻击判断>();
        hb._阵营 = 2;
        int 命中 = 0;
        // The box overlaps the enemy for the whole 0.5 s, yet exactly one hit and one callback are
        // expected.
        hb._攻击命中回调 += () => 命中++;
        Boot.Run(0.5f);
        Assert.Empty(友._受击);
        Assert.Single(敌._受击);
        Assert.Equal(1, 命中);
        // Turning the box off and on again allows a fresh hit, so the enemy's count goes to 2.
        go.SetActive(false);
        Boot.Run(0.1f);
        go.SetActive(true);
        Boot.Run(0.5f);
        Assert.Equal(2, 敌._受击.Count);
    }

    [Fact]
    public void DeadOrIntangibleEnemy_IgnoresHitsAndStateChanges()
    {
        NewGame();
        var 呱 = Boot.Spawn<EnemyAI_小呱呱>("Enemy_小呱呱", 4f, 4f);
        // While intangible, both the hit and the forced state change must be ignored.
        呱._Data._Is虚幻 = true;
        float hp = 呱._Data._Curr生命;
        呱.BeAttack(Hit(5));
        呱.ChangeState(EnemyStateName_Type.攻击);
        Assert.Equal(hp, 呱._Data._Curr生命);
        Assert.NotEqual(EnemyStateName_Type.攻击, 呱._FSM.currStateName);
        呱._Data._Is虚幻 = false;

        呱.BeAttack(Hit(hp + 1));
        呱.BeAttack(Hit(5));
        呱.ChangeState(EnemyStateName_Type.站立);
        Assert.Equal(EnemyStateName_Type.死亡, 呱._FSM.currStateName);
        // A repeat hit after death must not land. For example, with 10 health the first hit of 11
        // leaves -1, while a counted second hit of 5 would give -6, outside the range.
        Assert.True(呱._Data._Curr生命 <= 0 && 呱._Data._Curr生命 > -5);
    }

    [Fact]
    public void TwelveBlockedMoves_SendAnEnemyHome()
    {
        NewGame();
        var 呱 = Boot.Spawn<EnemyAI_小呱呱>("Enemy_小呱呱", 3f);
        // Home is read before the enemy is lifted 2 units, so the final check proves it was sent
        // back.
        Vector2 home = 呱._Data._StartPos;
        呱.transform.position += new Vector3(0, 2, 0);
        var wall = new GameObject("墙");
        // A 1 by 5 box 4 units right of the enemy blocks the straight line to a target 10 units
        // right.
        wall.transform.position = (Vector2)呱.transform.position + new Vector2(4, 0);
        wall.AddComponent<BoxCollider2D>().size = new Vector2(1, 5);
        Vector2 target = (Vector2)呱.transform.position + new Vector2(10, 0);
        // Eleven blocked checks each count a hit against the wall but leave the enemy tangible;
        // the twelfth makes it intangible.
        for (int i = 0; i < 11; i++)
        {
            Assert.True(呱.F_判断撞墙次数是否增加(呱.transform.position, target, out _));
        }
        Assert.False(呱._Data._Is虚幻);
        呱.F_判断撞墙次数是否增加(呱.transform.position, target, out _);
        Assert.True(呱._Data._Is虚幻);
        Boot.Run(1.5f);
        // Within 1.5 s it is expected to be back at its start and tangible again.
        Assert.False(呱._Data._Is虚幻);
        Assert.Equal(home, (Vector2)呱.transform.position);
    }

    // ---------------- bosses' attack states ----------------

    /// <summary>A boss from its prefab with its meeting dialogue already seen.</summary>
    static T Boss<T>(string prefab, Enum_对话 meeting = Enum_对话.NULL) where T : EnemyAI_Boss
    {
        NewGame();
        // Marks the meeting dialogue as done; with the default NULL, nothing that matters is
        // completed.
        MyDataManager.Instance.F_完成对话((int)meeting);
        return Boot.Spawn<T>(prefab, 6f);
    }

    /// <summary>Runs frame by frame while the state holds, and counts the clones of prefab made.</summary>
    static int Spawned(EnemyAI_Boss boss, Component prefab, EnemyStateName_Type state, float seconds)
    {
        var seen = new HashSet<int>();
        // The loop stops as soon as the boss leaves the state. Instance IDs make a clone that
        // stays alive over several frames count once. Clones are matched by Instantiate's
        // "(Clone)" suffix on the prefab's name.
        for (float t = 0; t < seconds && boss._FSM.currStateName == state; t += GameHost.Step)
        {
            GameHost.Run(GameHost.Step);
            foreach (var c in Object.FindObjectsOfType<C_攻击判断>())
            {
                if (c.name == prefab.name + "(Clone)") seen.Add(c.GetInstanceID());
            }
        }
        return seen.Count;
    }

    [Fact]
    public void HuangMei_HammerThrust_SpawnsSmallStrikes_AStaggerStopsTheLunge()
    {
        var boss = Boss<EnemyAI_黄眉>("Boss_黄眉");
        boss._开启固定出招 = true;
        // Fixes the boss on move 4. The first attack must make no big strike, and the next at
        // least two small ones.
        boss._固定出招序号 = 4;
        boss.ChangeState(EnemyStateName_Type.攻击);
        Assert.Equal(0, Spawned(boss, boss._C_大落雷_Prefab, EnemyStateName_Type.攻击, 2f));
        boss.ChangeState(EnemyStateName_Type.攻击);
        Assert.True(Spawned(boss, boss._C_小落雷_Prefab, EnemyStateName_Type.攻击, 2f) >= 2);

        boss.ChangeState(EnemyStateName_Type.攻击);
        Boot.Run(0.45f);
        Vector2 at = boss.transform.position;
        // Staggered 0.45 s into the attack; over the next 0.6 s the boss must move less than 1
        // unit.
        boss.ChangeState(EnemyStateName_Type.受击);
        Boot.Run(0.6f);
        Assert.True(Vector2.Distance(at, boss.transform.position) < 1f, "no lunge while staggered");
    }

    [Fact]
    public void Tiger_StaggeredInItsVanishCombo_StaysHittableAndSeen()
    {
        var boss = Boss<EnemyAI_寅虎>("Boss_寅虎");
        boss._非受击死亡状态_定身中被攻击 = true;
        boss.ChangeState(EnemyStateName_Type.攻击);
        Boot.Run(2f);
        boss.ChangeState(EnemyStateName_Type.受击);
        Boot.Run(1f);
        // Layer 6 is the layer Boot.Dummy uses for enemy bodies, so the tiger stays hittable. A
        // shadow alpha of 1 means it is fully shown.
        Assert.Equal(6, boss.gameObject.layer);
        Assert.Equal(1f, boss._Data._Mono组件._SR_影子.color.a);
    }

    [Fact]
    public void KangJin_ThreeHitCombo_DropsAllThreeLightningWaves()
    {
        var boss = Boss<EnemyAI_亢金星君>("Boss_亢金星君", Enum_对话.亢金星君前置对话);
        boss._开启固定出招 = true;
        boss._固定出招序号 = 5;
        boss.ChangeState(EnemyStateName_Type.攻击);
        // The expected total is the sum of the three combo lists' transforms, read before the
        // attack runs; 4 s is only an upper bound.
        int waves = boss._Tsf_三连1_大落雷.Count + boss._Tsf_三连2_大落雷.Count + boss._Tsf_三连3_大落雷.Count;
        Assert.Equal(waves, Spawned(boss, boss._C_大落雷_Prefab, EnemyStateName_Type.攻击, 4f));
    }
}
