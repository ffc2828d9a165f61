using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The save (JsonUtility in PlayerPrefs): the hero's growth, unlocks, items and the world's
/// progress. A new object is a new game.
/// </summary>
[Serializable]
public class PlayerItemDataInfo
{
    #region 玩家
    public int _周目 = 1;
    /// <summary>
    /// -1 means the starting level of SOData_Player.
    /// </summary>
    public int _Player等级 = 1;
    public PlayerLevelInfo _Player_LevelInfo = new PlayerLevelInfo();
    public PlayerBuffInfo _Player_BuffInfo_永久 = new PlayerBuffInfo();
    public float _该存档游玩时间;
    public int _当前使用精魄;
    public MyDictionary<int, bool> _Dict_精魄解锁状态 = new MyDictionary<int, bool>();
    #endregion

    #region 解锁
    public bool _解锁_定身术;
    public bool _解锁_聚形散气;
    public bool _解锁_化形_广智;
    public bool _解锁_身外身法;
    public bool _解锁_精魄_幽魂;
    public bool _解锁_出租云;
    public bool _解锁_AK;
    public bool _解锁_猪八戒;
    public bool _解锁_四姐;
    #endregion

    #region 道具
    public bool _获得醒酒石;
    public bool _获得金片;
    public bool _获得石之厉;
    public int _道具_102;
    public int _道具_103;
    public int _道具_104;
    public int _道具_105;
    #endregion

    #region 世界
    /// <summary>
    /// The shrine map the hero respawns at.
    /// </summary>
    public int _上香地图ID = 101;
    public List<int> _List_所有上香的地图ID = new List<int>();
    public List<int> _List_章节提示_ID_已经触发 = new List<int>();
    public List<int> _List_打坐点_ID_已经打坐 = new List<int>();
    public List<int> _List_对话类型_ID_已完成 = new List<int>();
    public List<int> _List_Boss已击败 = new List<int>();
    public List<int> _List_已开启箱子ID_新 = new List<int>();
    public List<int> _List_已开启箱子ID_旧 = new List<int>();
    public MyDictionary<int, Vector2> _Dict_宝箱位置 = new MyDictionary<int, Vector2>();
    /// <summary>
    /// One flag per bell (GameManager.F_敲钟).
    /// </summary>
    public bool[] _钟1 = new bool[10];
    #endregion

    /// <summary>
    /// Gives back every skill-tree point.
    /// </summary>
    public void F_重置修行点()
    {
        _Player_LevelInfo.F_重置();
    }

    /// <summary>
    /// New game plus: the hero keeps level, skill points, item bonuses, spells, spirits, items and
    /// play time; the world (shrines, bosses, chests, dialogues and the companions and cloud they
    /// unlock, meditation points, chapter tips, bells) starts over, one playthrough further.
    /// </summary>
    public void F_重置数据_再入轮回()
    {
        PlayerItemDataInfo 新 = new PlayerItemDataInfo();
        _周目++;
        _上香地图ID = 新._上香地图ID;
        _List_所有上香的地图ID = 新._List_所有上香的地图ID;
        _List_章节提示_ID_已经触发 = 新._List_章节提示_ID_已经触发;
        _List_打坐点_ID_已经打坐 = 新._List_打坐点_ID_已经打坐;
        _List_对话类型_ID_已完成 = 新._List_对话类型_ID_已完成;
        _List_Boss已击败 = 新._List_Boss已击败;
        _List_已开启箱子ID_新 = 新._List_已开启箱子ID_新;
        _List_已开启箱子ID_旧 = 新._List_已开启箱子ID_旧;
        _Dict_宝箱位置 = 新._Dict_宝箱位置;
        _钟1 = 新._钟1;
        _解锁_出租云 = false;
        _解锁_猪八戒 = false;
        _解锁_四姐 = false;
    }
}
