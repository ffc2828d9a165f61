/*
 * Checks the data layer through MyDataManager. It covers a save written with F_保存数据 and read back
 * with F_读取数据, the autosave into PlayerPrefs during play, and how skill points are counted from
 * the level and the stored spend. Load pulls a ScriptableObject table through Addressables and
 * steps the engine until it arrives.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AddressableAssets;
using Xunit;

/// <summary>
/// The data rules: the save round trip, autosave and skill points.
/// </summary>
public class FrameworkTests
{
    /// <summary>
    /// xUnit builds a new instance for each [Fact], so this reset runs before every test in the
    /// class.
    /// </summary>
    public FrameworkTests()
    {
        EngineHost.Reset();
    }

    static T Load<T>(string name) where T : UnityEngine.Object
    {
        var handle = Addressables.LoadAssetAsync<T>($"Assets/_05_Data/Resources_moved/SOData/{name}.asset");
        // At most 100 steps of 1/60 s are given. A handle still not done leaves a null result, and
        // the NotNull check fails.
        for (int i = 0; i < 100 && !handle.IsDone; i++) EngineHost.Step(1 / 60f);
        Assert.NotNull(handle.Result);
        return handle.Result;
    }

    [Fact]
    public void Save_WrittenAndReadBack_KeepsListsAndDictionaries()
    {
        var dm = MyDataManager.Instance;
        dm.F_重置数据();
        PlayerItemDataInfo data = dm._Data_SL;
        Assert.Equal(1, data._周目);
        data._List_Boss已击败.Add((int)Enum_Enemy.小黄龙);
        data._List_所有上香的地图ID.TryAdd(101);
        // The second TryAdd of 101 must not add a duplicate: the list read back holds a single
        // 101.
        data._List_所有上香的地图ID.TryAdd(101);
        data._Dict_精魄解锁状态.Add(1006, true);
        data._Dict_宝箱位置.Add(7, new Vector2(1.5f, -2f));
        data._Player_LevelInfo._Dict_BtnID_点数[10] = 2;
        data._Player_BuffInfo_永久._攻击力 = 4;
        data._钟1[2] = true;

        dm.F_保存数据();
        // Nulling the loaded data makes F_读取数据 rebuild it from the stored save instead of keeping
        // the in-memory object.
        dm._mData_SL = null;
        dm.F_读取数据();

        PlayerItemDataInfo back = dm._mData_SL;
        // The test takes (int)Enum_Enemy.小黄龙, added above, to be 20101.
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
        Boot.NewGame();
        MyDataManager.Instance._Data_SL._道具_103 = 7;
        // 11 s of play must be enough for an autosave. The JSON stored under "PlayerData-0.2" must
        // then hold the changed count 7.
        Boot.Run(11f);
        Assert.Contains("\"_道具_103\":7", PlayerPrefs.GetString("PlayerData-0.2"));
    }

    [Fact]
    public void SkillPoints_RefusedWhenFull_CountedAgainFromTheSave()
    {
        var dm = MyDataManager.Instance;
        dm._SOData_PlayerLevel = Load<SOData_PlayerLevel>("SOData_PlayerLevel");
        dm.F_重置数据();
        dm._Data_SL._Player等级 = 3;
        // At level 3 with nothing spent, the recount gives 3 points.
        dm.F_开始游戏_计算玩家加点();
        Assert.Equal(3, dm._修行点);

        // Button 14 has one level costing 1: the second add is refused as full, points were enough.
        Assert.True(dm.F_添加BtnID点数(14, out bool 足够));
        // The second add returns false even though 足够 stays true, so the refusal comes from the
        // button being full, not from points.
        Assert.False(dm.F_添加BtnID点数(14, out 足够));
        Assert.True(足够);
        Assert.Equal(2, dm._修行点);

        // Recounting after the spend gives 2, not 3, so the point spent on button 14 is read back
        // from the save.
        dm.F_开始游戏_计算玩家加点();
        Assert.Equal(2, dm._修行点);
        Assert.Equal(0.8f, dm.F_Get_PlayerLevel_BuffVal(102));
    }
}
