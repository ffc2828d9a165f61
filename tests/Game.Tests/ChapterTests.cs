using UnityEngine;
using Xunit;

/// <summary>
/// Issue 11: the chapter title, the boss spirit beside 寅虎 (map 103), the walls on layer 11.
/// </summary>
public class ChapterTests
{
    static MapController Map => MapManager.Instance.F_得到当前地图();
    static PlayerController Hero => GameManager.Instance._PC;
    static bool TitleShown => EngineHost.Screen().Contains("章节提示  \"第一回 山中\"");

    /// <summary>Copied from MapTests.NewGame and MapTests.Put.</summary>
    static void Start(string button, bool freshSave = true)
    {
        Boot.StartGame(freshSave: freshSave);
        bool clicked = false;
        for (int i = 0; i < 50 && !clicked; i++)
        {
            Boot.Run(0.1f);
            clicked = Boot.Click(button);
        }
        Assert.True(clicked);
        Boot.Run(1f);
    }

    static void Put(float x, float y, float seconds = 2f)
    {
        Hero.transform.position = new Vector3(x, y, 0);
        Boot.Run(seconds);
    }

    [Fact]
    public void ChapterTitle_ShowsOncePerSave()
    {
        Start("Btn_新的轮回");
        Assert.True(TitleShown);
        Boot.Run(6f); // past the autosave, so the menu offers to continue
        Assert.False(TitleShown);
        Put(28, 0);
        Assert.Equal(102, Map._MapID);
        Put(-28, 0, 0.5f);
        Assert.Equal(101, Map._MapID);
        Assert.False(TitleShown);

        Start("Btn_继续", freshSave: false);
        Assert.Equal(101, Map._MapID);
        Assert.False(TitleShown);
        Assert.Equal(new[] { 1 }, MyDataManager.Instance._Data_SL._List_章节提示_ID_已经触发);
    }

    [Fact]
    public void BossSpirit_HiddenUntil寅虎IsBeatenThenShown()
    {
        Start("Btn_新的轮回");
        Put(28, 0);
        Put(28, 0);
        Assert.Equal(103, Map._MapID);
        var model = Map.transform.Find("EnemyList/Enemy_Boss精魄_寅虎/Model").gameObject;
        Assert.False(model.activeSelf);

        var boss = Object.FindObjectOfType<EnemyAI_寅虎>();
        for (int i = 0; i < 10 && !boss._Data._Is死亡; i++)
        {
            boss._Data._Curr生命 = 1;
            boss.BeAttack(new AttackInfo { atk_生命 = 10, atk_Pos = Hero.transform.position });
            Boot.Run(0.5f);
        }
        Boot.Run(2.5f);
        Boot.Tap("<Keyboard>/space");
        Boot.Tap("<Keyboard>/space");
        Assert.True(MyDataManager.Instance.F_判断Boss是否已经击败((int)Enum_Enemy.寅虎));

        Put(-38, 0);
        Assert.Equal(102, Map._MapID);
        Assert.False(model.activeInHierarchy);
        Put(28, 0);
        Assert.Equal(103, Map._MapID);
        Assert.True(model.activeInHierarchy);
        Assert.Contains("Boss精魄", EngineHost.Screen());
    }

    [Fact]
    public void Companion_BehindEdgeWall_ReturnsToHero()
    {
        Start("Btn_新的轮回");
        GameManager.Instance.F_对话结束回调((int)Enum_对话.NULL, (int)Enum_对话回调事件.解锁_猪八戒);
        Put(24, 10, 0.5f);
        var 八戒 = GameManager.Instance._m_NPCAI_猪八戒;
        八戒.transform.position = new Vector3(33, 10, 0);
        Boot.Run(8f);
        Assert.True(Vector2.Distance(八戒.transform.position, Hero.transform.position) < 3f, $"companion at {八戒.transform.position}");
    }
}
