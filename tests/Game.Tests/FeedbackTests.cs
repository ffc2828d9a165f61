/*
 * Drives a booted game through Boot and EngineHost and checks what the player sees and hears by
 * searching EngineHost.Screen(), a text print of the screen that also lists music and sounds. Each
 * test starts from Boot.NewGame or Boot.StartGame, feeds key taps and simulated seconds with
 * Boot.Tap and Boot.Run, then looks for the expected lines in the print or reads component values
 * directly. Tip is the shared check for a refused move: its tip must show at once and be gone
 * after 1.5 seconds.
 */
using UnityEngine;
using Xunit;
using static Boot;

/// <summary>
/// What the player sees and hears: state tips over the hero, the low-health warning,
/// music, animation events (an enemy's attack sound, a boss slam's camera shake).
/// </summary>
public class FeedbackTests
{

    /// <summary>
    /// The print must hold the Text_Tips line with the tip in quotes, two spaces after the name
    /// exactly as printed, right after the tap. After 1.5 simulated seconds no Text_Tips line may
    /// remain at all, so a tip that stays longer fails the test.
    /// </summary>
    static void Tip(string key, string tip)
    {
        Boot.Tap(key);
        Assert.Contains("Text_Tips  \"" + tip + "\"", EngineHost.Screen());
        Boot.Run(1.5f);
        Assert.DoesNotContain("Text_Tips", EngineHost.Screen());
    }

    [Fact]
    public void Tips_ShowOverHeroWhenItsMoveIsRefused()
    {
        Boot.NewGame();
        // Four drinks, each given 1.5 s to finish, must empty the gourd, so the fifth tap meets
        // the empty-gourd tip.
        for (int i = 0; i < 4; i++)
        {
            Boot.Tap("<Keyboard>/r");
            Boot.Run(1.5f);
        }
        Tip("<Keyboard>/r", "葫芦空了!");
        bool refused = false;
        // Rolls are repeated up to 30 times, 0.4 s apart, until stamina runs short. The print is
        // read right after each tap, before the tip can fade.
        for (int i = 0; i < 30 && !refused; i++)
        {
            Boot.Tap("<Keyboard>/l");
            refused = EngineHost.Screen().Contains("Text_Tips  \"气力不足!\"");
            Boot.Run(0.4f);
        }
        Assert.True(refused);
        GameManager.Instance.F_解锁_定身术();
        GameManager.Instance.F_解锁_聚形散气();
        GameManager.Instance.F_解锁_身外身法();
        Boot.Run(1.5f);
        // Key 3 is cast first. Key 1 then runs, as the model's 定身术 animation line shows. A second
        // tap on 1 must then show its cooldown tip, and a tap on 2 its mana tip.
        Boot.Tap("<Keyboard>/3");
        Boot.Run(1f);
        Boot.Tap("<Keyboard>/1");
        Boot.Run(0.3f);
        Assert.Contains("Model  anim 定身术", EngineHost.Screen());
        Tip("<Keyboard>/1", "冷却中...");
        Tip("<Keyboard>/2", "法力不足!");
    }

    [Fact]
    public void LowHealthWarning_BlinksBelowThresholdAndStopsAfterDrink()
    {
        Boot.NewGame();
        var warning = EngineHost.Find("生命过低").GetComponent<CanvasGroup>();
        // The hit is 85% of max health, struck from one unit to the hero's right.
        Hero.BeAttack(new AttackInfo { atk_生命 = Hero._Data._Max生命 * 0.85f, atk_Pos = Hero.transform.position + Vector3.right });
        float min = 1f, max = 0f;
        // 120 steps of 1/60 s sample two seconds of the warning's CanvasGroup alpha. A blink must
        // go above 0.5 and below 0.4 within that window, so an alpha held steady at any value
        // fails.
        for (int i = 0; i < 120; i++)
        {
            Boot.Run(1f / 60f);
            min = Mathf.Min(min, warning.alpha);
            max = Mathf.Max(max, warning.alpha);
        }
        Assert.True(max > 0.5f && min < 0.4f, $"blinks between {min} and {max}");
        Assert.Contains("生命过低  [sprite 生命过低警示]", EngineHost.Screen());
        // After a drink and 2 s the alpha must be 0 to two decimals, and the warning must be gone
        // from the print.
        Boot.Tap("<Keyboard>/r");
        Boot.Run(2f);
        Assert.Equal(0f, warning.alpha, 2);
        Assert.DoesNotContain("生命过低", EngineHost.Screen());
    }

    [Fact]
    public void EnemyAttack_PlaysItsSoundFromItsClip()
    {
        Boot.NewGame();
        EngineHost.Screen();
        string sounds = "";
        // Prints from up to ten Boot.Put calls are appended, so the attack sound passes if it
        // shows in any one of them.
        for (int i = 0; i < 10 && !sounds.Contains("小呱呱攻击"); i++)
        {
            Boot.Put(-15, -7, 0.5f);
            sounds += EngineHost.Screen();
        }
        Assert.Contains("小呱呱攻击", sounds);
    }

    [Fact]
    public void Music_PlaysFromMenuOn_BossFightMusicAndSlamShake_DeathMusic()
    {
        Boot.StartGame();
        Assert.Contains("music: 主题曲", EngineHost.Screen());
        Boot.NewGame();
        Assert.Contains("music: 主题曲", EngineHost.Screen());
        // Two Put(28, 0) calls reach the boss map, as MapTests.GoToArena does. Battle music must
        // be playing there.
        Boot.Put(28, 0);
        Boot.Put(28, 0);
        Assert.Contains("music: 云宫迅音 战斗", EngineHost.Screen());
        var boss = Object.FindObjectOfType<EnemyAI_寅虎>();
        boss._磐石几率 = 1f;
        boss.BeAttack(new AttackInfo { atk_生命 = 1, atk_Pos = Hero.transform.position });
        var camera = Camera.main.transform;
        bool slam = false, shaken = false;
        // Up to 180 frames (3 s) are stepped. Once the boss's base layer has been in 攻击_下劈, the
        // camera's local position must move from (0, 3) by more than 0.01.
        for (int i = 0; i < 180 && !shaken; i++)
        {
            Boot.Run(1f / 60f);
            slam |= boss.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("攻击_下劈");
            shaken = slam && Vector2.Distance(camera.localPosition, new Vector2(0, 3)) > 0.01f;
        }
        Assert.True(shaken);
        // A 100000 hit kills the hero. After 5 s the BGM clip is captured, and F_Play_BGM_黑神话_悟空
        // must leave the very same clip object in place.
        Hero.BeAttack(new AttackInfo { atk_生命 = 100000, atk_Pos = Hero.transform.position + Vector3.right });
        Boot.Run(5f);
        var bgm = AudioManager.Instance._AudioS_BGM;
        var clip = bgm.clip;
        AudioManager.Instance.F_Play_BGM_黑神话_悟空();
        Assert.Same(clip, bgm.clip);
    }
}
