/*
 * Singleton holding the game's data. It keeps the ScriptableObject tables that Lunch assigns at
 * startup and the player's save, a PlayerItemDataInfo stored as JSON under one PlayerPrefs key.
 * _Data_SL loads the save the first time it is read. The one-off record methods (上香, chapter
 * hints, 打坐, dialogue, bosses, chests, bells) change the save and then write all of it back. Level
 * points live in _修行点, recomputed as saved level minus spent points when the start-game or
 * level-change event fires; _mDict_PlayerBuff_ID_Val sums the buff value of every point spent so
 * far.
 */
using BELTELIO;
using UnityEngine;

public class MyDataManager : BELTELIO_MonoSingleton<MyDataManager>
{
    /// <summary>
    /// Changing this string hides existing saves: F_读取数据 would find no key and start a fresh
    /// PlayerItemDataInfo.
    /// </summary>
    private const string _PlayerData_Key = "PlayerData-0.2";
    private const string _已三连_Key = "已三连";

    private bool _第一次 = true;

    //_数据
    public PlayerItemDataInfo _mData_SL;
    /// <summary>
    /// The first read always reloads from PlayerPrefs and replaces whatever _mData_SL held; after
    /// that it reloads only if it is null. Members that use _mData_SL directly, such as
    /// F_Get_BtnID_加点点数, F_添加BtnID点数 and F_重置数据_再入轮回, depend on some earlier read through this
    /// property.
    /// </summary>
    public PlayerItemDataInfo _Data_SL
    {
        get
        {
            if (_第一次 || _mData_SL == null)
            {
                _第一次 = false;
                F_读取数据();
            }
            return _mData_SL;
        }
    }
    //_玩家数据
    public SOData_Player _SOData_Player;
    public int _玩家等级
    {
        get
        {
            // A saved -1 means no level has been set, so the table's 初始等级 is reported; the setter
            // writes into the save without saving it.
            if (_Data_SL._Player等级 == -1) return _SOData_Player.初始等级;
            return _Data_SL._Player等级;
        }
        set
        {
            _Data_SL._Player等级 = value;
        }
    }
    public SOData_PlayerLevel _SOData_PlayerLevel;
    public SOData_PlayerOther _SOData_PlayerOther;
    public SOData_Map _SOData_Map;


    /// <summary>
    /// Maps a buff ID to the sum of its values over all points spent; rebuilt by F_开始游戏_计算玩家加点.
    /// </summary>
    public MyDictionary<int, float> _mDict_PlayerBuff_ID_Val = new MyDictionary<int, float>();
    public SOData_Enemy _SOData_Enemy;
    public SOData_对话 _SOData_对话;
    public SOData_Audio _SOData_Audio;
    public SOData_Prop _SOData_Prop;

    /// <summary>
    /// 66 marks "not read yet": the first get reads PlayerPrefs with a default of 1, and every set
    /// saves to disk at once.
    /// </summary>
    private float _m已三连 = 66;
    public float _已三连
    {
        get
        {
            if (_m已三连 == 66)
            {
                _m已三连 = PlayerPrefs.GetFloat(_已三连_Key, 1f);
            }
            return _m已三连;
        }
        set
        {
            _m已三连 = value;
            PlayerPrefs.SetFloat(_已三连_Key, _m已三连);
            PlayerPrefs.Save();
        }
    }
    public float _周目加成
    {
        get
        {
            // Example: _周目 2 with 每周目敌人加成 0.25 gives 1 + 2 × 0.25 = 1.5.
            return 1f + _Data_SL._周目 * _SOData_Player.每周目敌人加成;
        }
    }

    private void Start()
    {
        // Subscribed in Start, so these events are only handled when they fire after this
        // singleton's Start has run.
        BELTELIO_EventManager.Instance.Subscribe(EventArgs_开始游戏._EventID, F_开始游戏_计算玩家加点);
        BELTELIO_EventManager.Instance.Subscribe(EventArgs_Player_等级_Change._EventID, F_玩家升级);
    }
    public void F_开始游戏_计算玩家加点(BELTELIO_EventArgs args = null)
    {
        _修行点 = _Data_SL._Player等级 - _Data_SL._Player_LevelInfo._已用技能点数;
        _mDict_PlayerBuff_ID_Val.Clear();
        foreach (var item in _Data_SL._Player_LevelInfo._Dict_BtnID_点数)
        {
            DataInfo_PlayerLevel_Btn btn = _SOData_PlayerLevel.F_Geto_PlayerLevel_Btn(item.Key);
            // Each point spent on a button adds the buff at the matching index, capped at
            // _Btn_等级上限: 3 points on a button whose _List_BuffID is [a, b, c, d] adds a, b and c
            // once each.
            for (int i = 0; i < item.Value && i < btn._Btn_等级上限; i++)
            {
                F_添加_PlayerLevel_BuffVal(btn._List_BuffID[i]);
            }

        }
    }
    public float F_Get_PlayerLevel_BuffVal(int buffID)
    {
        if (_mDict_PlayerBuff_ID_Val.ContainsKey(buffID))
        {
            return _mDict_PlayerBuff_ID_Val[buffID];
        }
        return 0;
    }
    public void F_添加_PlayerLevel_BuffVal(int buffID)
    {
        // Each call adds _每一级数值 once: two calls for a buff worth 5 leave 10 in the dictionary.
        DataInfo_PlayerLevel_Buff buff = _SOData_PlayerLevel.F_Geto_PlayerLevel_Buff(buffID);
        if (_mDict_PlayerBuff_ID_Val.ContainsKey(buffID))
        {
            _mDict_PlayerBuff_ID_Val[buffID] += buff._每一级数值;
        }
        else
        {
            _mDict_PlayerBuff_ID_Val.Add(buffID, buff._每一级数值);
        }

    }

    public void F_玩家升级(BELTELIO_EventArgs args)
    {
        _修行点 = _Data_SL._Player等级 - _Data_SL._Player_LevelInfo._已用技能点数;
    }
    private int _m修行点;
    public int _修行点
    {
        get
        {
            return _m修行点;
        }
        set
        {
            _m修行点 = value;
            // Every set triggers EventArgs_Player_修行点_Change, even if the value is unchanged.
            EventArgs_Player_修行点_Change.Trigger(_m修行点);
        }
    }
    public void F_重置修行点()
    {
        // Clears the spent points in the save, then rebuilds _修行点 and the buff dictionary; nothing
        // is written to disk here.
        _Data_SL.F_重置修行点();
        F_开始游戏_计算玩家加点(null);
    }
    public int F_Get_BtnID_加点点数(int btnID)
    {
        return _mData_SL._Player_LevelInfo.F_Get_BtnID_加点点数(btnID);
    }
    public int F_Get_BtnID_最大点数(int btnID)
    {
        return _SOData_PlayerLevel.F_Get_BtnID_最大点数(btnID);
    }
    public bool F_判断该BtnID未满级(int btnID)
    {
        int point = F_Get_BtnID_加点点数(btnID);
        int maxpoint = F_Get_BtnID_最大点数(btnID);
        // Example: 2 points on a button whose maximum is 5 returns true.
        return point < maxpoint;
    }
    public int F_得到下一级所需消耗点数(int btnID)
    {
        int point = F_Get_BtnID_加点点数(btnID);
        // The cost comes from the buff at index equal to the current point count, which is the
        // first buff not yet bought.
        int buffID = _SOData_PlayerLevel.F_Geto_PlayerLevel_Btn(btnID)._List_BuffID[point];
        return _SOData_PlayerLevel.F_Geto_PlayerLevel_Buff(buffID)._每一级消耗点数;
    }
    /// <summary>
    /// A false result with is修行点足够 still true means the button is already full; false with false
    /// means too few points. The change is not saved here.
    /// </summary>
    public bool F_添加BtnID点数(int btnID, out bool is修行点足够)
    {
        is修行点足够 = true;
        if (F_判断该BtnID未满级(btnID))
        {
            int 消耗点数 = F_得到下一级所需消耗点数(btnID);
            Debug.LogError($"消耗点数<<{消耗点数}");
            if (_修行点 >= 消耗点数)
            {
                _修行点 -= 消耗点数;
                _mData_SL._Player_LevelInfo.F_添加点数(btnID);
                return true;
            }
            else { is修行点足够 = false; }
        }

        return false;
    }
    public DataInfo_PlayerLevel_Buff F_Get_PlayerLevel_Buff(int btnID)
    {
        // Index is points minus one, the most recently bought buff, so the button needs at least
        // one point.
        int buffID = _SOData_PlayerLevel._Dict_PlayerLevel_Info_Btn[btnID]._List_BuffID[F_Get_BtnID_加点点数(btnID) - 1];
        return _SOData_PlayerLevel.F_Geto_PlayerLevel_Buff(buffID);
    }
    public DataInfo_PlayerLevel_Buff F_Get_PlayerLevel_Buff_预选(int btnID)
    {
        // Index equals the point count, the next buff to buy, so the button must not be at the end
        // of its list.
        int buffID = _SOData_PlayerLevel._Dict_PlayerLevel_Info_Btn[btnID]._List_BuffID[F_Get_BtnID_加点点数(btnID)];
        return _SOData_PlayerLevel.F_Geto_PlayerLevel_Buff(buffID);
    }


    public static DataInfo_Player等级 F_Get_Player_等级数值(int level)
    {
        return MyDataManager.Instance._SOData_Player.F_Get_Player_等级数值(level);
    }
    public static DataInfo_Player招式 F_Get_Player_招式系数(int 招式ID)
    {
        return MyDataManager.Instance._SOData_Player.F_Get_Player_招式系数(招式ID);
    }
    public static DataInfo_Player技能 F_Get_Player_技能(int 技能ID)
    {
        return MyDataManager.Instance._SOData_Player.F_Get_Player_技能(技能ID);
    }

    //_数据管理方法
    public void F_读取数据()
    {
        Debug.LogError("读取--" + _PlayerData_Key);
        // Without the key a fresh PlayerItemDataInfo is created; nothing is written until F_保存数据.
        if (PlayerPrefs.HasKey(_PlayerData_Key))
        {
            string dataString = PlayerPrefs.GetString(_PlayerData_Key);
            Debug.LogError(dataString);
            _mData_SL = JsonUtility.FromJson<PlayerItemDataInfo>(dataString);
            // With _解锁_精魄_幽魂 set, entry 1005 of _Dict_精魄解锁状态 is set to true on every load.
            if (_mData_SL._解锁_精魄_幽魂)
            {
                if (_mData_SL._Dict_精魄解锁状态.ContainsKey(1005))
                {
                    _mData_SL._Dict_精魄解锁状态[1005] = true;
                }
                else
                {
                    _mData_SL._Dict_精魄解锁状态.Add(1005, true);
                }
            }
        }
        else
        {
            _mData_SL = new PlayerItemDataInfo();
        }
    }
    public void F_保存数据()
    {
        if (_mData_SL == null) _mData_SL = new PlayerItemDataInfo();
        // Every save sets GameManager's _SaveTimeTimer back to 5.
        GameManager.Instance._SaveTimeTimer = 5;

        string dataString = JsonUtility.ToJson(_mData_SL);
        Debug.LogError("保存-" + _PlayerData_Key + "-DataInfo:" + dataString);
        PlayerPrefs.SetString(_PlayerData_Key, dataString);
        PlayerPrefs.Save();
        
    }

    public void F_重置数据_再入轮回()
    {
        _mData_SL.F_重置数据_再入轮回();
        F_保存数据();
    }
    public void F_重置数据()
    {
        _mData_SL = new PlayerItemDataInfo();
        F_保存数据();
    }

    //对外方法

    //上香，章节提示——次数
    //上香
    public void F_上香(int 上香地图ID)
    {
        Debug.LogError($"上香地点<<{上香地图ID}>>");
        _Data_SL._List_所有上香的地图ID.TryAdd(上香地图ID);
        _Data_SL._上香地图ID = 上香地图ID;
        F_保存数据();
    }

    //章节提示——次数
    public bool F_判断并保存该章节提示(int 章节ID)
    {
        // Returns true only the first time an ID is seen, recording and saving it; later calls
        // return false.
        if (_Data_SL._List_章节提示_ID_已经触发.Contains(章节ID)) return false;

        _Data_SL._List_章节提示_ID_已经触发.Add(章节ID);
        F_保存数据();
        return true;
    }
    //打坐——次数
    public bool F_判断并保存该打坐点(int 打坐点ID)
    {
        if (_Data_SL._List_打坐点_ID_已经打坐.Contains(打坐点ID)) return false;
        _Data_SL._List_打坐点_ID_已经打坐.Add(打坐点ID);

        F_保存数据();
        return true;
    }

    //对话_一次性
    public bool F_判断对话(int 对话ID)
    {
        // ID 0 always counts as already completed.
        if (对话ID == 0) return true;

        if (_Data_SL._List_对话类型_ID_已完成.Contains(对话ID))
        {
            return true;
        }
        return false;
    }

    public void F_完成对话(int 对话ID)
    {
        _Data_SL._List_对话类型_ID_已完成.TryAdd(对话ID);
        F_保存数据();
    }

    public void F_敲钟(int 钟id)
    {
        // An ID outside _钟1 is only logged; the save is unchanged and not written.
        if (钟id >= 0 && 钟id < _Data_SL._钟1.Length)
        {
            _Data_SL._钟1[钟id] = true;
            F_保存数据();
        }
        else
        {
            Debug.LogError($"敲钟失败<<{钟id}>>");
        }
    }
    //Boss——一次性
    public bool F_判断Boss是否已经击败(int bossID)
    {
        if (_Data_SL._List_Boss已击败.Contains(bossID))
        {
            return true;
        }

        return false;
    }
    public void F_击败Boss(int bossID)
    {
        Debug.LogError($"击败Bosss<<{bossID}>>");
        _Data_SL._List_Boss已击败.TryAdd(bossID);
        F_保存数据();
    }

    //宝箱完成_一次性
    public bool F_判断宝箱已开启_新(int 宝箱ID)
    {

        if (_Data_SL._List_已开启箱子ID_新.Contains(宝箱ID))
        {
            return true;
        }

        return false;
    }
    public bool F_判断宝箱已开启_旧(int 宝箱ID)
    {

        if (_Data_SL._List_已开启箱子ID_旧.Contains(宝箱ID))
        {
            return true;
        }

        return false;
    }
    public void F_打开宝箱_新(int 宝箱ID)
    {
        _Data_SL._List_已开启箱子ID_新.TryAdd(宝箱ID);
        F_保存数据();
    }
    public void F_打开宝箱_旧(int 宝箱ID)
    {
        // An old-style chest is also recorded in the new list, so F_判断宝箱已开启_新 reports it as opened
        // too.
        _Data_SL._List_已开启箱子ID_新.TryAdd(宝箱ID);
        _Data_SL._List_已开启箱子ID_旧.TryAdd(宝箱ID);
        F_保存数据();
    }
    public void F_保存空降宝箱位置(int 宝箱ID, Vector2 pos)
    {
        // Not saved here; the position is written out by the next F_保存数据.
        _Data_SL._Dict_宝箱位置.TryAdd(宝箱ID, pos);
    }
    public bool F_TryGet空降宝箱位置(int 宝箱ID,out Vector2 宝箱pos)
    {

        if (_Data_SL._Dict_宝箱位置.TryGetValue(宝箱ID, out Vector2 pos))
        {
            宝箱pos =pos;
            return true;
        }
        // When no position is stored, the out value is Vector2.zero.
        宝箱pos = Vector2.zero;
        return false;
    }

}
