/*
 * Plays the hero through key input and checks the state machine Hero._FSM, the Player_StateData in
 * Hero._Data, and the HUD print. Record hooks OnStateChange so a test can check the order of
 * states entered. Fill reads a HUD image's fill value from EngineHost.Screen(), and Hit builds a
 * staggering hit from one unit to the hero's right. Most tests tap or hold keys, run simulated
 * time, then compare states, bars, cooldowns and spawned objects. Some first call GameManager
 * directly to unlock spells or spirits, or set data fields by hand.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Boot;

/// <summary>
/// The hero: moving, the light combo, charge, jump, roll, gourd, spells, death,
/// GameManager's calls; and the rules they rest on. Keys as in QUASARELInput: wasd move, j light,
/// k heavy, space jump, l roll, r drink, 1-4 spells, q spirit.
/// </summary>
public class HeroTests
{
    static Player_StateData Data => Hero._Data;
    static Player_StateName_Type State => Hero._FSM.currStateName;

    /// <summary>
    /// Records every state the hero enters from now on.
    /// </summary>
    static List<Player_StateName_Type> Record()
    {
        var list = new List<Player_StateName_Type>();
        // The handler stays attached for the rest of the test. It keeps only the entered state b,
        // and sees only changes made after this call.
        Hero._FSM.OnStateChange += (a, b) => list.Add(b);
        return list;
    }

    /// <summary>
    /// Fill of a HUD image as the screen print shows it.
    /// </summary>
    static float Fill(string name)
    {
        // Finds the first line that, trimmed, starts with the name and a space and contains "fill
        // ". It parses the next token with the invariant culture, so a line "Img_X fill 0.75 ..."
        // gives 0.75. It returns -1 when no line matches, which fails any check for a positive
        // fill.
        foreach (var line in EngineHost.Screen().Split('\n'))
        {
            var t = line.Trim();
            if (t.StartsWith(name + " ") && t.Contains("fill "))
            {
                return float.Parse(t.Substring(t.IndexOf("fill ") + 5).Split(' ')[0], System.Globalization.CultureInfo.InvariantCulture);
            }
        }
        return -1;
    }

    static AttackInfo Hit(float damage) => new AttackInfo
    {
        atk_生命 = damage, atk_击退力度 = 5, atk_有僵直 = true, atk_Pos = Hero.transform.position + Vector3.right,
    };

    [Fact]
    public void Walk_DiagonalTurnsAndMoves()
    {
        Boot.NewGame();
        Vector2 start = Hero.transform.position;
        // Holding w and a for 0.4 s, then 0.3 s to settle, must move the hero left by more than
        // 0.5 and up by more than 0.5. The hero must also face left.
        Boot.Key("<Keyboard>/w", true);
        Boot.Key("<Keyboard>/a", true);
        Boot.Run(0.4f);
        Boot.Key("<Keyboard>/w", false);
        Boot.Key("<Keyboard>/a", false);
        Boot.Run(0.3f);
        Vector2 moved = (Vector2)Hero.transform.position - start;
        Assert.True(moved.x < -0.5f && moved.y > 0.5f, $"moved {moved}");
        Assert.False(Data._朝向右边);
        Assert.Equal(Player_StateName_Type.正常移动, State);
    }

    [Fact]
    public void LightCombo_RunsFourHits_AndHitsTheEnemy()
    {
        Boot.NewGame();
        // The dummy records each hit in _受击, so four taps must give exactly four entries. The
        // spawned enemy checks that a real health bar drops too.
        var target = Boot.Dummy(Hero.transform.position + new Vector3(1.5f, 0, 0));
        var 呱 = Boot.Spawn<EnemyAI_小呱呱>("Enemy_小呱呱", 1.5f, 0.3f);
        float hp = 呱._Data._Curr生命;
        var seen = Record();
        for (int i = 0; i < 4; i++)
        {
            // Each press after the previous hit ends, inside its combo window.
            Boot.Tap("<Keyboard>/j");
            Boot.Run(0.4f);
        }
        Boot.Run(1.5f);
        var combo = seen.Where(s => s.ToString().StartsWith("轻棍")).ToList();
        Assert.Equal(new[] { Player_StateName_Type.轻棍1, Player_StateName_Type.轻棍2, Player_StateName_Type.轻棍3, Player_StateName_Type.轻棍4 }, combo);
        Assert.Equal(4, target._受击.Count);
        Assert.True(呱._Data._Curr生命 < hp, "the enemy's bar went down");
        // The first hit must carry _攻击力 times move 1002's 伤害系数, to three decimals. The same
        // formula is used in ShortStamina_MakesTheWeakenedMove.
        Assert.Equal(Data._攻击力 * MyDataManager.F_Get_Player_招式系数(1002)._伤害系数, target._受击[0].atk_生命, 3);
        // Landing hits must build either charge or beans.
        Assert.True(Data._Curr蓄力 > 0 || Data._Curr豆子 > 0);
        Assert.Equal(Player_StateName_Type.正常移动, State);
    }

    [Fact]
    public void HeavyHeld_Charges_ReleaseStrikes_AndBeanBuys破棍式()
    {
        Boot.NewGame();
        var seen = Record();
        Boot.Key("<Keyboard>/k", true);
        // Holding k for 3.6 s stays in 蓄力 and earns at least one bean. Releasing must enter 释放蓄力
        // within 0.1 s and spend every bean.
        Boot.Run(3.6f);
        Assert.Equal(Player_StateName_Type.蓄力, State);
        Assert.True(Data._Curr豆子 >= 1, "a bean after charging");
        Boot.Key("<Keyboard>/k", false);
        Boot.Run(0.1f);
        Assert.Equal(Player_StateName_Type.释放蓄力, State);
        Assert.Equal(0, Data._Curr豆子);
        Boot.Run(1.5f);
        Assert.Equal(Player_StateName_Type.正常移动, State);

        // With one bean given by hand, j and k tapped back to back must pass through 破棍式 and spend
        // it.
        Data._Curr豆子 = 1;
        Boot.Tap("<Keyboard>/j");
        Boot.Tap("<Keyboard>/k");
        Boot.Run(0.5f);
        Assert.Contains(Player_StateName_Type.破棍式, seen);
        Assert.Equal(0, Data._Curr豆子);
    }

    [Fact]
    public void Jump_AndJumpSlam()
    {
        Boot.NewGame();
        // The jump starts on the tap itself. Then j while airborne must switch straight to 跳跃重击,
        // which carries the hero more than one unit to the right and lands within 1 s.
        Boot.Tap("<Keyboard>/space");
        Assert.Equal(Player_StateName_Type.跳跃, State);
        Assert.True(Data._Is腾空);
        float x = Hero.transform.position.x;
        Boot.Tap("<Keyboard>/j");
        Assert.Equal(Player_StateName_Type.跳跃重击, State);
        Boot.Run(1f);
        Assert.True(Hero.transform.position.x > x + 1f, "the slam dashes forward");
        Assert.Equal(Player_StateName_Type.正常移动, State);
        Assert.False(Data._Is腾空);
    }

    [Fact]
    public void Roll_PerfectDodgeTakesNoDamage_LaterHitsDo()
    {
        Boot.NewGame();
        float hp = Data._Curr生命;
        // A one-frame press of l starts a roll with the perfect-dodge flag set. A hit during the
        // roll costs no health and clears the flag. After 0.6 s the roll has ended, and the same
        // 30-point hit costs exactly 30.
        Boot.Key("<Keyboard>/l", true);
        Boot.Run(1f / 60);
        Boot.Key("<Keyboard>/l", false);
        Assert.Equal(Player_StateName_Type.翻滚, State);
        Assert.True(Data._触发完美闪避);
        Hero.BeAttack(Hit(30));
        Assert.Equal(hp, Data._Curr生命);
        Assert.False(Data._触发完美闪避);
        Boot.Run(0.6f);
        Assert.Equal(Player_StateName_Type.正常移动, State);
        Hero.BeAttack(Hit(30));
        Assert.Equal(hp - 30, Data._Curr生命, 3);
    }

    [Fact]
    public void Gourd_RestoresHealth()
    {
        Boot.NewGame();
        Data._Curr生命 = 20;
        int drinks = Data._Curr酒;
        Boot.Tap("<Keyboard>/r");
        Assert.Equal(Player_StateName_Type.喝酒, State);
        Boot.Run(1f);
        // Health 20 plus _Max生命 × _葫芦_恢复 must be reached within 1 s. For example, a max of 100 and
        // a factor of 0.3 end at 50.
        Assert.Equal(20 + Data._Max生命 * Data._葫芦_恢复, Data._Curr生命, 3);
        Assert.Equal(drinks - 1, Data._Curr酒);
    }

    [Fact]
    public void Spells_RunOnceUnlocked_SpendManaAndCoolDown()
    {
        Boot.NewGame();
        var gm = GameManager.Instance;
        Boot.Tap("<Keyboard>/1");
        Assert.Equal(Data._Max法力, Data._Curr法力, 3);          // locked: nothing happens
        gm.F_解锁_定身术();
        gm.F_解锁_聚形散气();
        gm.F_解锁_身外身法();
        gm.F_解锁_化形_广智();
        gm.F_解锁_精魄_幽魂();
        // The unlocks get 1.1 s to settle. Mana is then set to 1000 so that no cast in the chain
        // is refused for mana.
        Boot.Run(1.1f);
        Data._Max法力 = 1000;
        Data._Curr法力 = 1000;

        var 呱 = Boot.Spawn<EnemyAI_小呱呱>("Enemy_小呱呱", 3f);
        Boot.Tap("<Keyboard>/1");                                 // 定身术
        Assert.True(Data._Curr法力 < 1000);
        // The cast must start 定身术's timer and freeze the enemy with its animator speed at 0. The
        // HUD cooldown fill must be above 0.5.
        Assert.False(Data.F_技能冷却结束(Data._定身术TimerID));
        Assert.True(呱._Is被定);
        Assert.Equal(0f, 呱.GetComponent<EnemyMono组件>()._Ani.speed);
        Assert.True(Fill("Img_定身术CD") > 0.5f, "the HUD shows the cooldown");

        Boot.Tap("<Keyboard>/2");                                 // 聚形散气
        Assert.Equal(Player_StateName_Type.聚形散气, State);
        // While 聚形散气 runs, enemies cannot find the hero and an EnemyAI_猴子猴孙_聚形散气 is spawned. A
        // light attack breaks it through 破隐一击.
        Assert.False(Hero._可以被敌人发现);
        Assert.NotNull(Object.FindObjectOfType<EnemyAI_猴子猴孙_聚形散气>());
        Boot.Run(0.5f);
        Boot.Tap("<Keyboard>/j");                                 // 破隐一击 ends it
        Assert.Equal(Player_StateName_Type.破隐一击, State);
        Boot.Run(1.5f);
        Assert.True(Hero._可以被敌人发现);

        Boot.Tap("<Keyboard>/3");                                 // 身外身法
        Assert.Equal(Player_StateName_Type.身外身法, State);
        Boot.Run(1f);
        // After 1 s the number of EnemyAI_猴子猴孙 must equal 身外身法数量 from the player table. Then 3 s
        // later the enemy must be gone, inactive, or lower in health.
        Assert.Equal(MyDataManager.Instance._SOData_Player.身外身法数量, Object.FindObjectsOfType<EnemyAI_猴子猴孙>().Length);
        float hp = 呱._Data._Curr生命;
        Boot.Run(3f);
        Assert.True(呱 == null || !呱.gameObject.activeInHierarchy || 呱._Data._Curr生命 < hp, "the clones fight");

        Boot.Tap("<Keyboard>/4");                                 // 化形
        Assert.Equal(Player_StateName_Type.广智救我, State);
        Boot.Run(1.2f);
        Boot.Tap("<Keyboard>/4");                                 // again: the form ends
        Boot.Run(1f);
        Assert.Equal(Player_StateName_Type.正常移动, State);

        Boot.Tap("<Keyboard>/q");                                 // 精魄 (幽魂)
        Assert.Equal(Player_StateName_Type.精魄, State);
        Boot.Run(2f);
        Assert.Equal(Player_StateName_Type.正常移动, State);
        // Every one of the five spell timers must still be cooling after the whole chain, about 9
        // s of play.
        Assert.False(Data._IsOk_精魄);
        foreach (int id in new[] { Data._定身术TimerID, Data._聚形散气TimerID, Data._身外身法TimerID, Data._化形TimerID, Data._精魄TimerID })
        {
            Assert.False(Data.F_技能冷却结束(id));
        }
    }

    [Fact]
    public void Spirits_EachSummonRunsAndReturns()
    {
        Boot.NewGame();
        var gm = GameManager.Instance;
        for (int id = 1005; id <= 1011; id++)
        {
            gm.F_解锁_精魄技能(id);
        }
        Boot.Spawn<EnemyAI_小呱呱>("Enemy_小呱呱", 4f);
        for (int id = 1005; id <= 1011; id++)
        {
            // For each spirit in turn, the test selects it and zeroes the 精魄 cooldown so the cast
            // is not refused. It then runs up to 200 frames while the state stays 精魄, noting
            // whether venom or an arrow ever existed.
            Save._当前使用精魄 = id;
            Data.F_设置技能CD(Data._精魄TimerID, 0);
            Boot.Tap("<Keyboard>/q");
            Assert.Equal(Player_StateName_Type.精魄, State);
            bool venom = false, arrow = false;
            for (int i = 0; i < 200 && State == Player_StateName_Type.精魄; i++)
            {
                Boot.Run(1f / 60);
                venom |= Object.FindObjectOfType<C_毒液>() != null;
                arrow |= Object.FindObjectOfType<C_弹道_弓箭>() != null;
            }
            Assert.Equal(Player_StateName_Type.正常移动, State);
            // Each summon must end with the hero sprite fully opaque again. No engine exception
            // may be logged across all seven spirits.
            Assert.Equal(1f, Hero._Mono组件._SR_Model.color.a);
            if (id == 1007) Assert.True(arrow, "the rat archer shoots");
            if (id == 1011) Assert.True(venom, "二姐 spits venom");
        }
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void ShortStamina_MakesTheWeakenedMove()
    {
        Boot.NewGame();
        Boot.Tap("<Keyboard>/j");
        // The first light hit uses move 1002's factor. With stamina at 0, the same tap still
        // enters 轻棍1 but uses move 1001's factor.
        Assert.Equal(Data._攻击力 * MyDataManager.F_Get_Player_招式系数(1002)._伤害系数, Hero._Mono组件._C_攻击判断._伤害, 3);
        Boot.Run(1.5f);
        Data._Curr气力 = 0;
        Boot.Tap("<Keyboard>/j");
        Assert.Equal(Player_StateName_Type.轻棍1, State);
        Assert.Equal(Data._攻击力 * MyDataManager.F_Get_Player_招式系数(1001)._伤害系数, Hero._Mono组件._C_攻击判断._伤害, 3);
    }

    [Fact]
    public void ChangeState_WaitsForTheStateTime_ChangeToStateDoesNot()
    {
        Boot.NewGame();
        Boot.Tap("<Keyboard>/l");
        Assert.Equal(Player_StateName_Type.翻滚, State);
        // During the roll, ChangeState leaves the state as it is, while ChangeToState switches at
        // once.
        Hero.ChangeState(Player_StateName_Type.跳跃);
        Assert.Equal(Player_StateName_Type.翻滚, State);
        Hero.ChangeToState(Player_StateName_Type.跳跃);
        Assert.Equal(Player_StateName_Type.跳跃, State);
    }

    [Fact]
    public void ZeroHealth_Dies_ThenRespawnsAtTheShrineWithFullBars()
    {
        Boot.NewGame();
        Vector3 shrine = Hero.transform.position;
        // The hero is moved 8 right and 3 up before dying, so ending within 3 units of the start
        // proves a respawn and not just a revival in place.
        Hero.transform.position = shrine + new Vector3(8, 3, 0);
        Boot.Run(0.2f);
        Hero.BeAttack(Hit(Data._Max生命 + 10));
        Assert.Equal(Player_StateName_Type.死亡, State);
        Assert.False(Hero._可以被敌人发现);
        // Input is ignored while dead.
        Boot.Tap("<Keyboard>/j");
        Assert.Equal(Player_StateName_Type.死亡, State);
        Boot.Run(6f);
        Assert.Equal(Player_StateName_Type.正常移动, State);
        Assert.Equal(Data._Max生命, Data._Curr生命);
        Assert.True(Vector2.Distance(shrine, Hero.transform.position) < 3f, $"at {Hero.transform.position}");
    }

    [Fact]
    public void MeditationPoint_GrantsALevelOnce_TheHeroSitsStill()
    {
        Boot.NewGame();
        int level = MyDataManager.Instance._玩家等级;
        // The first e at (10, -8) adds one level. Holding d for 0.5 s must leave the hero exactly
        // at (10, -8) while seated.
        Boot.Put(10, -8, 0.5f);
        Boot.Tap("<Keyboard>/e");
        Assert.Equal(level + 1, MyDataManager.Instance._玩家等级);   // first visit: a level's worth
        Boot.Key("<Keyboard>/d", true);
        Boot.Run(0.5f);
        Boot.Key("<Keyboard>/d", false);
        Assert.Equal(new Vector2(10, -8), (Vector2)Hero.transform.position);
        Boot.Tap("<Keyboard>/e");
        Assert.Equal(level + 1, MyDataManager.Instance._玩家等级);   // second: nothing more
        Boot.Put(-28, 0);
        Boot.Put(-10, -8, 0.5f);
        Boot.Tap("<Keyboard>/e");
        Assert.Equal(level + 2, MyDataManager.Instance._玩家等级);   // map 104's own point

        // After a reload and 开始游戏, the first point must not grant a level again, so its use was
        // kept in the save.
        Boot.StartGame();
        UIManager.Instance.开始游戏();
        Boot.Run(3f);
        Boot.Put(10, -8, 0.5f);
        Boot.Tap("<Keyboard>/e");
        Assert.Equal(level + 2, MyDataManager.Instance._玩家等级);   // used before the continue
    }

    [Fact]
    public void GameManagerCalls_FakeWine_Bell()
    {
        Boot.NewGame();
        var gm = GameManager.Instance;
        Data._Curr法力 = 0;
        int drinks = Data._Curr酒;
        gm.F_喝假酒();
        Assert.Equal(Player_StateName_Type.喝酒, State);
        Assert.Equal(drinks, Data._Curr酒);                          // one added, one drunk
        // F_喝假酒 must refill mana to at least min(66, _Max法力) less 0.01. A max of 50, for example,
        // needs 49.99.
        Assert.True(Data._Curr法力 >= System.Math.Min(66, Data._Max法力) - 0.01f);

        gm.F_敲钟(0);
        Assert.True(Save._钟1[0]);
    }
}
