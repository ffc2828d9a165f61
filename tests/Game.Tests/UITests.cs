/*
 * Drives the UI screens through the real UIManager, started as the game's start does. It reads
 * UIManager's state, finds objects by name with EngineHost.Find, and clicks with Boot.Click. Each
 * test checks the state together with GameManager._CanPlay, Time.timeScale, and texts or
 * CanvasGroup alphas. Input comes from keys, gamepad controls, or pointer events on named mobile
 * controls. The last tests cover how overlapping state changes run in order and when pausing is
 * refused.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The UI screens, HUD and input, through the real classes booted as the start does.
/// </summary>
public class UITests
{
    static Enum_UIState State => UIManager.Instance._当前状态_只读;

    static GameObject Find(string name) => EngineHost.Find(name);

    /// <summary>
    /// A missing object makes Find return null, so TextOf and Alpha throw on it instead of
    /// returning a default.
    /// </summary>
    static string TextOf(string name) => Find(name).GetComponent<Text>().text;

    static float Alpha(string name) => Find(name).GetComponent<CanvasGroup>().alpha;

    [Fact]
    public void MainMenu_NewGame_StartsPlayAtTheShrineMap()
    {
        Boot.StartGame();
        Assert.Equal(Enum_UIState.默认主页, State);
        Assert.NotNull(Find("Btn_新的轮回"));
        // Play is off on the main menu. After the click and 3 s, the button must be gone from the
        // scene and the save's shrine map loaded. The hero must stand within 2.5 units of the
        // origin.
        Assert.False(GameManager._CanPlay);

        Assert.True(Boot.Click("Btn_新的轮回"));
        Boot.Run(3f);

        Assert.Equal(Enum_UIState.游戏主界面, State);
        Assert.True(GameManager._CanPlay);
        Assert.Null(Find("Btn_新的轮回"));
        Assert.Equal(MyDataManager.Instance._Data_SL._上香地图ID, MapManager.Instance.F_得到当前地图()._MapID);
        MapManager.Instance.F_传入地图ID获得大小地图名字(MapManager.Instance.F_得到当前地图()._MapID, out _, out string 小地图名字);
        Assert.Equal(小地图名字, TextOf("Text_小地图名字"));
        Assert.True(Vector2.Distance(GameManager.Instance._PC.transform.position, Vector2.zero) < 2.5f, "the hero stands at the shrine");
    }

    [Fact]
    public void Pause_EscShowsPlayTime_ContinueResumes()
    {
        Boot.NewGame();
        // Two of item 102 must be listed as "name x2". Because 1 s runs before the pause, more
        // than 0.5 s of play time is counted.
        MyDataManager.Instance._Data_SL._道具_102 = 2;
        Boot.Run(1f);
        Boot.Tap("<Keyboard>/escape");

        Assert.Equal(Enum_UIState.游戏暂停界面, State);
        string 道具 = MyDataManager.Instance._SOData_Prop.F_Porp_ID_Get_Info(102)._道具Name;
        Assert.Equal($"{道具} x2", TextOf("Text_物品"));
        // Pausing stops time with timeScale 0 and sets _暂停游戏. Continue must undo both within 0.2
        // s.
        Assert.Equal(0f, Time.timeScale);
        Assert.True(GameManager._暂停游戏);
        Assert.Contains("当前存档游玩时间", TextOf("Text_游戏时长"));
        Assert.True(MyDataManager.Instance._Data_SL._该存档游玩时间 > 0.5f);

        Assert.True(Boot.Click("Btn_继续游戏"));
        Boot.Run(0.2f);
        Assert.Equal(Enum_UIState.游戏主界面, State);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(GameManager._暂停游戏);
        Assert.Null(Find("Btn_继续游戏"));
    }

    [Fact]
    public void Pause_ReturnToMainPage_ThenContinueRestoresTheSavedMap()
    {
        Boot.NewGame();
        Boot.Run(1f);
        Boot.Tap("<Keyboard>/escape");
        Assert.True(Boot.Click("Btn_返回主页"));
        Boot.Run(1.5f);

        Assert.Equal(Enum_UIState.默认主页, State);
        Assert.False(GameManager._CanPlay);
        Assert.Equal(1f, Time.timeScale);
        // Returning home stops play and restores time. Continue is enabled because a save exists,
        // and it must reload the saved shrine map.
        Assert.True(Find("Btn_继续").GetComponent<Button>().interactable);

        Assert.True(Boot.Click("Btn_继续"));
        Boot.Run(3f);
        Assert.Equal(Enum_UIState.游戏主界面, State);
        Assert.Equal(MyDataManager.Instance._Data_SL._上香地图ID, MapManager.Instance.F_得到当前地图()._MapID);
    }

    [Fact]
    public void SkillTree_KeyOpensIt_APointIsSpentAndReset()
    {
        Boot.NewGame();
        var data = MyDataManager.Instance;
        // Three points are set by hand. b opens the page at alpha 1, stops play and shows "3".
        data._修行点 = 3;
        Boot.Tap("<Keyboard>/b");
        Assert.Equal(1f, Alpha("修行页面"));
        Assert.False(GameManager._CanPlay);
        Assert.Equal("3", TextOf("Text_修行点数"));

        // Btn_加点_攻击 is button 13. One click spends one point, and the label shows "1/3", the
        // points in it against its levels.
        Assert.True(Boot.Click("Btn_加点_攻击"));
        Assert.Equal(1, data.F_Get_BtnID_加点点数(13));
        Assert.Equal(2, data._修行点);
        Assert.Equal("1/3", Find("Btn_加点_攻击").transform.Find("Text_点数").GetComponent<Text>().text);

        Assert.True(Boot.Click("Btn_重置"));
        Assert.Equal(0, data.F_Get_BtnID_加点点数(13));

        // A second b closes the page and restores play.
        Boot.Tap("<Keyboard>/b");
        Assert.Equal(0f, Alpha("修行页面"));
        Assert.True(GameManager._CanPlay);
    }

    [Fact]
    public void SkillTree_ChoosesTheSpiritAmongTheUnlocked()
    {
        Boot.NewGame();
        // Only unlocked spirits get buttons. 1005 starts as the spirit in use. A click on the
        // missing 1007 button returns false and changes nothing.
        GameManager.Instance.F_解锁_精魄技能(1005);
        GameManager.Instance.F_解锁_精魄技能(1006);
        Boot.Tap("<Keyboard>/b");
        Assert.NotNull(Find("Btn_精魄_1006"));
        Assert.Null(Find("Btn_精魄_1007"));
        Assert.Equal(1005, MyDataManager.Instance._Data_SL._当前使用精魄);

        Assert.True(Boot.Click("Btn_精魄_1006"));
        Assert.Equal(1006, MyDataManager.Instance._Data_SL._当前使用精魄);
        Assert.Contains("小呱呱", TextOf("Text_当前精魄"));
        Assert.False(Boot.Click("Btn_精魄_1007"));
    }

    [Fact]
    public void SkillTree_RefusesAPointWhenShort()
    {
        Boot.NewGame();
        var data = MyDataManager.Instance;
        Boot.Tap("<Keyboard>/b");
        // Points are zeroed after the page opens. The click still lands but adds nothing, and the
        // popup shows 修行点不足.
        data._修行点 = 0;

        Assert.True(Boot.Click("Btn_加点_攻击"));
        Assert.Equal(0, data.F_Get_BtnID_加点点数(13));
        Assert.Equal(1f, Alpha("弹窗"));
        Assert.Equal("修行点不足", TextOf("Text_弹窗提示"));
    }

    [Fact]
    public void Dialogue_TypesOut_KeySkips_CallbackUnlocks()
    {
        Boot.NewGame();
        bool 回调 = false;
        var 对话 = MyDataManager.Instance._SOData_对话.F_得到一条对话((int)Enum_对话.打败小黄龙四妹对话);
        string 第一句 = 对话._对话内容[0]._说话内容;

        // After 0.2 s the dialogue is typing out with time stopped, so the text is shorter than
        // the first line. The first space completes the line. Up to six more spaces, 0.3 s apart,
        // end the dialogue. The callback then runs, the unlock and the dialogue flag are saved,
        // and time resumes.
        UIManager.Instance.F_触发对话(Enum_对话.打败小黄龙四妹对话, () => 回调 = true);
        Boot.Run(0.2f);
        Assert.Equal(Enum_UIState.对话界面, State);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(TextOf("Text_对话文本").Length < 第一句.Length);

        Boot.Tap("<Keyboard>/space");
        Assert.Equal(第一句, TextOf("Text_对话文本"));

        for (int i = 0; i < 6 && State == Enum_UIState.对话界面; i++)
        {
            Boot.Tap("<Keyboard>/space");
            Boot.Run(0.3f);
        }
        Assert.Equal(Enum_UIState.游戏主界面, State);
        Assert.True(回调);
        Assert.True(MyDataManager.Instance._Data_SL._解锁_四姐);
        Assert.True(MyDataManager.Instance.F_判断对话((int)Enum_对话.打败小黄龙四妹对话));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void Hud_ShowsTheHeroBars()
    {
        var pc = Boot.NewGame();
        Boot.Run(0.1f);
        Assert.Equal(1f, Find("Img_生命").GetComponent<Image>().fillAmount, 2);

        // Half of max health must show as a fill of 0.5 after 0.1 s.
        pc._Data._Curr生命 = pc._Data._Max生命 / 2;
        Boot.Run(0.1f);
        Assert.Equal(0.5f, Find("Img_生命").GetComponent<Image>().fillAmount, 2);
    }

    [Fact]
    public void Tips_ShowWhenRaised()
    {
        Boot.NewGame();
        UIManager.Instance.F_显示Tips("前路不通");
        Boot.Run(0.7f);
        Assert.Equal(1f, Alpha("前路不通"), 2);
        Assert.Equal("前路不通", TextOf("Text_前路不通"));

        // F_开箱(1002) must show the item tip, naming item 1002 from the prop table.
        GameManager.Instance.F_开箱(1002);
        Boot.Run(0.5f);
        Assert.Equal(1f, Alpha("道具提示"), 2);
        Assert.Contains(MyDataManager.Instance._SOData_Prop.F_Porp_ID_Get_Info(1002)._道具Name, TextOf("Text_道具提示"));
    }

    [Fact]
    public void Mobile_JoystickMovesTheHero()
    {
        var pc = Boot.NewGame(mobile: true);
        Assert.NotNull(Find("Player_法术"));
        float x0 = pc.transform.position.x;

        // A drag 150 px right of the press gives Horizontal 1 and moves the hero right. Releasing
        // the joystick returns Horizontal to 0.
        Assert.True(EngineHost.PointerDown("Joystick", new Vector2(250, 250)));
        Assert.True(EngineHost.PointerDrag("Joystick", new Vector2(400, 250)));
        Boot.Run(0.5f);
        Assert.Equal(1f, MyInputManager.Horizontal, 2);
        Assert.True(pc.transform.position.x > x0 + 0.5f);

        EngineHost.PointerUp("Joystick", new Vector2(400, 250));
        Boot.Run(0.1f);
        Assert.Equal(0f, MyInputManager.Horizontal);

        // The skill wheel: a release left of its centre is the 定身术 key.
        bool 定身术 = false;
        MyInputManager.Instance._Key_Down_定身术 += () => 定身术 = true;
        // Press at x 1650 and release 100 px to its left.
        Assert.True(EngineHost.PointerDown("Player_法术", new Vector2(1650, 250)));
        Assert.True(EngineHost.PointerUp("Player_法术", new Vector2(1550, 250)));
        Assert.True(定身术);
    }

    [Fact]
    public void Gamepad_StickMovesTheHero_StartPauses()
    {
        var pc = Boot.NewGame();
        float x0 = pc.transform.position.x;
        // Holding the left stick right for 0.5 s moves the hero more than 0.5 units. Gamepad start
        // then pauses like escape does.
        Boot.Key("<Gamepad>/leftStick/right", true);
        Boot.Run(0.5f);
        Boot.Key("<Gamepad>/leftStick/right", false);
        Assert.True(pc.transform.position.x > x0 + 0.5f);

        Boot.Tap("<Gamepad>/start");
        Boot.Run(0.5f);
        Assert.Equal(Enum_UIState.游戏暂停界面, State);
    }

    [Fact]
    public void ChangeState_OverlappingCallsRunInTurn()
    {
        Boot.NewGame();
        // Both calls are made in the same frame. After one step the first state holds, and after
        // 0.3 s the second, with time scale back at 1.
        UIManager.Instance.ChangeState(Enum_UIState.游戏暂停界面, false);
        UIManager.Instance.ChangeState(Enum_UIState.游戏主界面, false);
        Boot.Run(GameHost.Step);
        Assert.Equal(Enum_UIState.游戏暂停界面, State);

        Boot.Run(0.3f);
        Assert.Equal(Enum_UIState.游戏主界面, State);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void Pause_IsRefusedWhilePlayIsNotAllowed()
    {
        Boot.StartGame();
        // Pausing from the main menu is refused while play is not allowed.
        UIManager.Instance.F_InGame_暂停游戏();
        Boot.Run(0.2f);
        Assert.Equal(Enum_UIState.默认主页, State);

        Assert.True(Boot.Click("Btn_新的轮回"));
        Boot.Run(3f);
        // With the skill tree open, play is off, so escape does not pause and the state stays
        // 游戏主界面.
        Boot.Tap("<Keyboard>/b");
        Assert.False(GameManager._CanPlay);
        Boot.Tap("<Keyboard>/escape");
        Assert.Equal(Enum_UIState.游戏主界面, State);
    }
}
