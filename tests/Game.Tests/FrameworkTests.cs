using System;
using System.Collections.Generic;
using System.IO;
using BELTELIO;
using UnityEngine;
using UnityEngine.AddressableAssets;
using Xunit;

/// <summary>
/// The framework and data rules: the save round trip, skill points, the event bus, the state
/// machine and the timer.
/// </summary>
public class FrameworkTests
{
    public FrameworkTests()
    {
        EngineHost.Reset();
        var dir = Path.Combine(Path.GetTempPath(), "fw-tests-prefs-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS_DIR", dir);
        PlayerPrefs.Reload();
    }

    static T Load<T>(string name) where T : UnityEngine.Object
    {
        var handle = Addressables.LoadAssetAsync<T>($"Assets/_05_Data/Resources_moved/SOData/{name}.asset");
        for (int i = 0; i < 100 && !handle.IsDone; i++) EngineHost.Step(1 / 60f);
        Assert.NotNull(handle.Result);
        return handle.Result;
    }

    [Fact]
    public void Save_WrittenAndReadBack_KeepsListsAndDictionaries()
    {
        var dm = MyDataManager.Instance;
        PlayerItemDataInfo data = dm._Data_SL;
        Assert.Equal(1, data._周目);
        data._List_Boss已击败.Add((int)Enum_Enemy.小黄龙);
        data._List_所有上香的地图ID.TryAdd(101);
        data._List_所有上香的地图ID.TryAdd(101);
        data._Dict_精魄解锁状态.Add(1006, true);
        data._Dict_宝箱位置.Add(7, new Vector2(1.5f, -2f));
        data._Player_LevelInfo._Dict_BtnID_点数[10] = 2;
        data._Player_BuffInfo_永久._攻击力 = 4;
        data._钟1[2] = true;

        dm.F_保存数据();
        dm._mData_SL = null;
        PlayerPrefs.Reload();
        dm.F_读取数据();

        PlayerItemDataInfo back = dm._mData_SL;
        Assert.NotSame(data, back);
        Assert.Equal(new List<int> { 20101 }, back._List_Boss已击败);
        Assert.Equal(new List<int> { 101 }, back._List_所有上香的地图ID);
        Assert.True(back._Dict_精魄解锁状态[1006]);
        Assert.Equal(new Vector2(1.5f, -2f), back._Dict_宝箱位置[7]);
        Assert.Equal(2, back._Player_LevelInfo.F_Get_BtnID_加点点数(10));
        Assert.Equal(4, back._Player_BuffInfo_永久._攻击力);
        Assert.True(back._钟1[2]);
    }

    [Fact]
    public void Autosave_WritesTheSaveWhilePlaying()
    {
        Boot.StartGame();
        Assert.True(Boot.Click("Btn_新的轮回"));
        Boot.Run(3f);
        MyDataManager.Instance._Data_SL._道具_103 = 7;
        Boot.Run(11f);
        PlayerPrefs.Reload();
        Assert.Contains("\"_道具_103\":7", PlayerPrefs.GetString("PlayerData-0.2"));
    }

    [Fact]
    public void NewGamePlus_KeepsTheHeroAndResetsTheWorld()
    {
        PlayerItemDataInfo data = new PlayerItemDataInfo { _Player等级 = 5, _解锁_定身术 = true, _上香地图ID = 102 };
        data._List_Boss已击败.Add(20101);
        data.F_重置数据_再入轮回();
        Assert.Equal(2, data._周目);
        Assert.Equal(5, data._Player等级);
        Assert.True(data._解锁_定身术);
        Assert.Empty(data._List_Boss已击败);
        Assert.Equal(101, data._上香地图ID);
    }

    [Fact]
    public void SkillPoints_RefusedWhenShortOrFull_AndGivenBackByReset()
    {
        var dm = MyDataManager.Instance;
        dm._SOData_PlayerLevel = Load<SOData_PlayerLevel>("SOData_PlayerLevel");
        dm._Data_SL._Player等级 = 3;
        dm.F_开始游戏_计算玩家加点();
        Assert.Equal(3, dm._修行点);

        // Button 14 has one level costing 1: the second add is refused as full, points were enough.
        Assert.True(dm.F_添加BtnID点数(14, out bool 足够));
        Assert.False(dm.F_添加BtnID点数(14, out 足够));
        Assert.True(足够);
        // Button 60: level 1 costs 1, level 2 costs 2 with only 1 point left.
        Assert.True(dm.F_添加BtnID点数(60, out 足够));
        Assert.False(dm.F_添加BtnID点数(60, out 足够));
        Assert.False(足够);
        Assert.Equal(1, dm._修行点);

        dm.F_开始游戏_计算玩家加点();
        Assert.Equal(1, dm._修行点);
        Assert.Equal(0.8f, dm.F_Get_PlayerLevel_BuffVal(102));
        Assert.Equal(2f, dm.F_Get_PlayerLevel_BuffVal(1501));

        dm.F_重置修行点();
        Assert.Equal(3, dm._修行点);
        Assert.Equal(0, dm.F_Get_BtnID_加点点数(14));
        Assert.Equal(0f, dm.F_Get_PlayerLevel_BuffVal(102));
    }

    [Fact]
    public void Events_ReachEverySubscriber_AndStopAfterUnSubscribe()
    {
        var got = new List<string>();
        Action<BELTELIO_EventArgs> a = args => got.Add("a" + ((EventArgs_Player_豆子_Change)args)._当前Val);
        Action<BELTELIO_EventArgs> b = args => got.Add("b" + ((EventArgs_Player_豆子_Change)args)._当前Val);
        BELTELIO_EventManager.Instance.Subscribe(EventArgs_Player_豆子_Change._EventID, a);
        BELTELIO_EventManager.Instance.Subscribe(EventArgs_Player_豆子_Change._EventID, b);
        EventArgs_Player_豆子_Change.Trigger(2);
        EventArgs_开始游戏.Trigger();
        BELTELIO_EventManager.Instance.UnSubscribe(EventArgs_Player_豆子_Change._EventID, a);
        EventArgs_Player_豆子_Change.Trigger(3);
        Assert.Equal(new[] { "a2", "b2", "b3" }, got);
    }

    class LogState : BELTELIO_State<LogState, List<string>>
    {
        public string _Name;
        public override void OnEnter() => _Data.Add(_Name + " enter");
        public override void OnExit() => _Data.Add(_Name + " exit");
        public override void OnUpdate() => _Data.Add(_Name + " update");
    }

    [Fact]
    public void Fsm_ExitsOldBeforeEnteringNew_AndReportsTheChange()
    {
        var log = new List<string>();
        var fsm = new BELTELIO_FSM<EnemyStateName_Type, LogState>();
        fsm.AddState(EnemyStateName_Type.站立, new LogState { _Name = "站立" }.Init(log));
        fsm.AddState(EnemyStateName_Type.追击, new LogState { _Name = "追击" }.Init(log));
        fsm.OnStateChange += (from, to) => log.Add($"{from}->{to}");

        fsm.ChangeState(EnemyStateName_Type.站立);
        fsm.ChangeState(EnemyStateName_Type.追击);
        fsm.OnUpdate();

        Assert.Equal(new[] { "站立 enter", "站立->站立", "站立 exit", "追击 enter", "站立->追击", "追击 update" }, log);
        Assert.Equal(EnemyStateName_Type.追击, fsm.currStateName);
        Assert.Same(fsm.states[EnemyStateName_Type.追击], fsm.currState);
    }

    [Fact]
    public void Timer_CountsFramesOrSeconds_AndDiesWithItsOwner()
    {
        var owner = new GameObject("owner");
        var gone = new GameObject("gone");
        var calls = new List<string>();
        BELTELIO_TimerManager.Instance.AddTimer(owner, 5, () => calls.Add("frames"), 0, BELTELIO_UpdateTimeMode.帧计算, 1);
        BELTELIO_TimerManager.Instance.AddTimer(owner, 0.2f, () => calls.Add("seconds"), 0);
        BELTELIO_TimerManager.Instance.AddTimer(gone, 0.1f, () => calls.Add("gone"));
        UnityEngine.Object.Destroy(gone);

        for (int i = 0; i < 5; i++) EngineHost.Step(0.01f);
        Assert.Equal(new[] { "frames" }, calls);
        for (int i = 0; i < 30; i++) EngineHost.Step(0.01f);
        Assert.Equal(new[] { "frames", "seconds" }, calls);
    }
}
