/*
 * Holds game-wide switches as static flags that other code reads and writes, creates the player on
 * first access from the "Player" resource, and spawns or removes two companion NPCs from save-data
 * unlock flags when the start-game event fires. While _CanPlay is set, Update adds up play time
 * and autosaves. Chest opening, incense, meditation and dialogue callbacks become writes to
 * MyDataManager's save data, event triggers and player refreshes. Each unlock writes a save flag
 * and, for skills, calls F_设置技能CD on the skill's timer ID with 1.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using BELTELIO;

public class GameManager : BELTELIO_MonoSingleton<GameManager>
{
    /// <summary>
    /// Copied from the static flags on every Update, so they show those flags in the Inspector.
    /// Writing to them changes nothing.
    /// </summary>
    public bool _只读_暂停游戏;
    public bool _只读_CanPlay;
    /// <summary>
    /// Starts true. Within this class it is only read to fill the Inspector copy.
    /// </summary>
    public static bool _暂停游戏
    {
        get;

        set;
    } = true;

    /// <summary>
    /// Starts false, and Update does no timing or saving until other code sets it. F_上香 and F_打坐
    /// also return early while it is false.
    /// </summary>
    public static bool _CanPlay
    {
        get;

        set;
    } = false;

    /// <summary>
    /// Seconds before the first autosave. After each save, Update resets it to 5.
    /// </summary>
    public float _SaveTimeTimer = 10;

    /// <summary>
    /// F_上香 clears this, so later incense calls are ignored until something sets it true again.
    /// </summary>
    public static bool _Can上香 = true;
    public static bool _Can传送 = true;
    public static bool _传送动画结束 = false;


    public static bool _开启时间积累 = false;

    PlayerController _mPC;
    /// <summary>
    /// Creates the player on first read. It instantiates the "Player" resource as a child of this
    /// object and keeps the result of Init(). Unity's == null is also true for a destroyed object,
    /// so after the player is destroyed the next read builds a new one. Setting null has the same
    /// effect.
    /// </summary>
    public PlayerController _PC 
    {
        get
        {
            if (_mPC == null)
            {
                PlayerController Prefab = Resources.Load<PlayerController>("Player");
                _mPC = Instantiate(Prefab, transform).Init();

            }
            return _mPC; 
        }
        set => _mPC = value; 
    } 
    public static bool _10倍攻击 = false;
    public static bool _10倍移速 = false;
    public static bool _3豆状态 = false;
    public static bool _免疫伤害 = false;

    /// <summary>
    /// Both companions use the NPCAI_猪八戒 type and differ only in the resource they are loaded from.
    /// </summary>
    public NPCAI_猪八戒 _m_NPCAI_猪八戒;
    public NPCAI_猪八戒 _m_NPCAI_四姐;

    private void Start()
    {
        Debug.Log("设备模型：" + SystemInfo.deviceModel);
        Debug.Log("设备名称：" + SystemInfo.deviceName);
        Debug.Log("设备类型：" + SystemInfo.deviceType.ToString());

        // F_开始游戏Args runs on every start-game event, not just once.
        BELTELIO_EventManager.Instance.Subscribe(EventArgs_开始游戏._EventID, F_开始游戏Args);
    }


    /// <summary>
    /// The args are not read, so the unlock methods call this with null. Reading _PC here may
    /// create the player, since the spawn point is a random spot within one unit of the player's
    /// position, with z dropped by the Vector2 cast. An existing companion is kept rather than
    /// respawned. A companion whose unlock flag is false is destroyed and its reference cleared.
    /// </summary>
    private void F_开始游戏Args(BELTELIO_EventArgs args)
    {
        MyDataManager data = MyDataManager.Instance;

        if (data._Data_SL._解锁_猪八戒)
        {
            if (_m_NPCAI_猪八戒 == null)
            {
                _m_NPCAI_猪八戒 = Instantiate(Resources.Load<NPCAI_猪八戒>("NPCAI_猪八戒"), (Vector2)_PC.transform.position + Random.insideUnitCircle, Quaternion.identity);

                _m_NPCAI_猪八戒.F_切换场景_PlayerTo正常移动(null);
            }
        }
        else
        {
            if (_m_NPCAI_猪八戒 != null)
            {
                Destroy(_m_NPCAI_猪八戒.gameObject);
                _m_NPCAI_猪八戒 = null;
            }
        }

        if (data._Data_SL._解锁_四姐)
        {
            if (_m_NPCAI_四姐 == null)
            {
                _m_NPCAI_四姐 = Instantiate(Resources.Load<NPCAI_猪八戒>("NPCAI_四姐"), (Vector2)_PC.transform.position + Random.insideUnitCircle, Quaternion.identity);

                _m_NPCAI_四姐.F_切换场景_PlayerTo正常移动(null);
            }
        }
        else
        {
            if (_m_NPCAI_四姐 != null)
            {
                Destroy(_m_NPCAI_四姐.gameObject);
                _m_NPCAI_四姐 = null;
            }
        }

    }

    private void Update()
    {
        _只读_暂停游戏 = _暂停游戏;
        _只读_CanPlay = _CanPlay;

        // Play time and the autosave countdown both freeze while play is off.
        if (!_CanPlay)
            return;

        if (_开启时间积累)
            MyDataManager.Instance._Data_SL._该存档游玩时间 += Time.deltaTime;

        // The countdown runs while the timer is zero or above. Starting from 10, it goes negative
        // after about 10 seconds of play. The next frame then saves and sets it to 5, so later
        // saves come roughly every 5 seconds.
        if (_SaveTimeTimer >= 0)
        {
            _SaveTimeTimer -= Time.deltaTime;
        }
        else
        {
            _SaveTimeTimer = 5;
            MyDataManager.Instance.F_保存数据();
        }
    }

    #region 玩家
    /// <summary>
    /// Goes through _PC, so the player is created if it does not exist yet.
    /// </summary>
    public Transform F_EnemyGetPlayerPos()
    {
        return _PC.transform;
    }
    /// <summary>
    /// 显示玩家，返回对象
    /// </summary>
    /// <returns></returns>
    public PlayerController F_显示玩家()
    {
        return _PC;
    }
    /// <summary>
    /// 获得经验
    /// </summary>
    /// <param name="val"></param>
    public void F_获得经验(float val)
    {
        _PC._Data.F_增加经验(val);
    }

    #endregion

    #region 上香传送

    /// <summary>
    /// 敲钟
    /// </summary>
    /// <param name="铜钟ID"></param>
    public void F_敲钟(int 铜钟ID)
    {
        Debug.LogError("敲钟");
        MyDataManager.Instance.F_敲钟(铜钟ID);
    }

    public void F_上香()
    {
        Debug.LogError(string.Format("_Can上香<<{0}", _Can上香));
        // Requires both flags, as the overload below does.
        if (!_CanPlay || !_Can上香)
            return;

        MapController curmap = MapManager.Instance.F_得到当前地图();
        F_上香(curmap._MapID);
    }

    /// <summary>
    /// _Can上香 is cleared before any other work, so a second call that arrives while this one is
    /// running, or afterwards, returns at the check above. The point is recorded first and the map
    /// names are looked up. Then the event fires with 需要提示, the sound plays, and the respawn runs
    /// last.
    /// </summary>
    public void F_上香(int mapID,bool 需要提示 = true)
    {
        if (!_CanPlay || !_Can上香)
            return;

        _Can上香 = false;

        MyDataManager.Instance.F_上香(mapID);
        //得到地图显示名称和ID名称
        MapManager.Instance.F_传入地图ID获得大小地图名字(mapID, out string bigmapName, out string smallmapName);

        EventArgs_上香.Trigger(bigmapName, smallmapName,需要提示);
        AudioManager.Instance.F_Play_SFX_玩家_上香();
        F_重生();

    }

    /// <summary>
    /// The UI's respawn handling runs before the respawn event is broadcast.
    /// </summary>
    public void F_重生()
    {
        UIManager.Instance.F_重生();

        EventArgs_Player重生.Trigger();
    }

    #endregion

    #region  对话系统
    /// <summary>
    /// 开箱，物品ID
    /// </summary>
    /// <param name="物品ID"></param>
    public void F_开箱(int 物品ID)
    {
        DataInfo_Porp prop = MyDataManager.Instance._SOData_Prop.F_Porp_ID_Get_Info(物品ID);

        if (prop == null)
        {
            Debug.LogError(string.Format("没有找到物品ID<<{0}", 物品ID));

            return;
        }

        Debug.LogError(string.Format("获得物品ID<<{0}", 物品ID));

        // The item tip is shown for every item that is found, before any effect is applied.
        EventArgs_道具提示.Trigger(prop);


        //加buff效果的记录
        if (prop._效果ID == 101)
        {
            F_获得经验(prop._效果Val);
            return;
        }
        else if(prop._效果ID == 102)
            MyDataManager.Instance._Data_SL._Player_BuffInfo_永久._攻击力 += prop._效果Val;
        else if(prop._效果ID == 103)
            MyDataManager.Instance._Data_SL._Player_BuffInfo_永久._生命值 += prop._效果Val;
        else if(prop._效果ID == 104)
            MyDataManager.Instance._Data_SL._Player_BuffInfo_永久._法力值 += prop._效果Val;
        else if(prop._效果ID == 105)
            MyDataManager.Instance._Data_SL._Player_BuffInfo_永久._气力值 += prop._效果Val;
        // The bonus counts at once: attack and maxima are taken again from the save.
        _PC.F_加点后调用();

        //获得道具的记录

        if (物品ID == 1001)
        {
            MyDataManager.Instance._Data_SL._获得醒酒石 = true;
        }
        else if (物品ID == 1002)
        {
            MyDataManager.Instance._Data_SL._获得金片 = true;
        }
        else if (物品ID == 1003)
        {
            MyDataManager.Instance._Data_SL._获得石之厉 = true;
        }
        else if (物品ID == 102)
        {
            MyDataManager.Instance._Data_SL._道具_102 ++;
        }
        else if (物品ID == 103)
        {
            MyDataManager.Instance._Data_SL._道具_103++;
        }
        else if (物品ID == 104)
        {
            MyDataManager.Instance._Data_SL._道具_104++;
        }
        else if (物品ID == 105)
        {
            MyDataManager.Instance._Data_SL._道具_105++;
        }
        MyDataManager.Instance.F_保存数据();
    }

    public void F_喝假酒()
    {
        _PC._Data._Curr酒 ++;
        // Adds one to _Curr酒 and 66 to _Curr法力 directly, then lets the player play the drinking
        // action.
        _PC._Data._Curr法力 += 66;
        _PC.F_喝酒();
    }


    /// <summary>
    /// 打坐，打坐点的ID，检查是否第一次打坐，记得玩家位置
    /// </summary>
    /// <param name="打坐点ID"></param>
    public void F_打坐(int 打坐点ID,Vector2 pos)
    {
        if (!_CanPlay)
            return;

        // On the first visit to a meditation point, the player gains exactly the experience the
        // next level needs. Later visits give none.
        if (MyDataManager.Instance.F_判断并保存该打坐点(打坐点ID))
        {
            _PC._Data.F_增加经验(_PC._Data._mMax下一级所需经验);
        }
        _mPC.F_打坐(pos);
    }

    //对话结束回调
    public void F_对话结束回调(int 对话类型ID,int 对话回调事件ID)
    {
        // The raw ID is cast without a range check. A value matching no branch only logs, and the
        // dialogue is still marked complete.
        Enum_对话回调事件 回调事件 = (Enum_对话回调事件)对话回调事件ID;

        Debug.LogError(string.Format("对话类型>>{0}----对话回调事件>>{1}", (Enum_对话)对话类型ID, 回调事件));

        if (回调事件 == Enum_对话回调事件.解锁_定身术)
        {
            F_解锁_定身术();
        }
        else if (回调事件 == Enum_对话回调事件.解锁_聚形散气)
        {
            F_解锁_聚形散气();
        }
        else if (回调事件 == Enum_对话回调事件.解锁_化形_广智)
        {
            F_解锁_化形_广智();
        }
        else if (回调事件 == Enum_对话回调事件.解锁_身外身法)
        {
            F_解锁_身外身法();
        }
        else if (回调事件 == Enum_对话回调事件.解锁_精魄_幽魂)
        {
            F_解锁_精魄_幽魂();
        }
        else if (回调事件 == Enum_对话回调事件.解锁_出租云)
        {
            F_解锁_出租云();
        }
        else if (回调事件 == Enum_对话回调事件.解锁_AK)
        {
            F_解锁_AK();
        }
        else if (回调事件 == Enum_对话回调事件.解锁_削弱黄风大圣)
        {
        }
        else if (回调事件 == Enum_对话回调事件.解锁_猪八戒)
        {
            F_解锁_猪八戒();
        }
        else if (回调事件 == Enum_对话回调事件.解锁_四姐)
        {
            F_解锁_四姐();
        }

        // Runs after whichever unlock was chosen, so the dialogue counts as finished in every
        // case.
        MyDataManager.Instance.F_完成对话(对话类型ID);
    }

    //解锁
    public void F_解锁_定身术()
    {
        MyDataManager.Instance._Data_SL._解锁_定身术 = true;
        // Each skill unlock sets the save flag and then calls F_设置技能CD on that skill's timer with
        // 1.
        _PC._Data.F_设置技能CD(_PC._Data._定身术TimerID, 1);
    }

    public void F_解锁_聚形散气()
    {
        MyDataManager.Instance._Data_SL._解锁_聚形散气 = true;
        _PC._Data.F_设置技能CD(_PC._Data._聚形散气TimerID, 1);
    }

    public void F_解锁_化形_广智()
    {
        MyDataManager.Instance._Data_SL._解锁_化形_广智 = true;
        _PC._Data.F_设置技能CD(_PC._Data._化形TimerID, 1);
    }

    public void F_解锁_身外身法()
    {
        MyDataManager.Instance._Data_SL._解锁_身外身法 = true;
        _PC._Data.F_设置技能CD(_PC._Data._身外身法TimerID, 1);
    }

    public void F_解锁_精魄_幽魂()
    {
        F_解锁_精魄技能(1005);
    }

    /// <summary>
    /// 解锁精魄技能，传入技能ID
    /// </summary>
    /// <param name="技能ID"></param>
    public void F_解锁_精魄技能(int 技能ID)
    {
        // An unknown ID logs an error and returns before the save data is changed.
        if (!MyDataManager.Instance._SOData_Player.F_存在该ID技能(技能ID))
        {
            Debug.LogError(string.Format("不存在技能ID>>{0}", 技能ID));

            return;
        }

        MyDictionary<int, bool> 精魄解锁状态 = MyDataManager.Instance._Data_SL._Dict_精魄解锁状态;
        // The first spirit ever unlocked becomes the equipped one. For example, with an empty
        // dictionary, unlocking 1005 sets _当前使用精魄 to 1005. Later unlocks leave the equipped choice
        // alone.
        if (精魄解锁状态.Count <= 0)
        {
            MyDataManager.Instance._Data_SL._当前使用精魄 = 技能ID;
        }

        // Re-unlocking an ID only sets it true again, so no duplicate key is added.
        if (精魄解锁状态.ContainsKey(技能ID))
        {
            精魄解锁状态[技能ID] = true;
        }
        else
        {

            精魄解锁状态.Add(技能ID, true);
        }
        //弹出提示.
        DataInfo_Player技能 data = MyDataManager.Instance._SOData_Player.F_Get_Player_技能(技能ID);
        EventArgs_Tips_获得精魄.Trigger(data._技能图标, data._技能Name);


        _PC._Data.F_设置技能CD(_PC._Data._精魄TimerID, 1);
    }

    public void F_解锁_出租云()
    {
        MyDataManager data = MyDataManager.Instance;
        data._Data_SL._解锁_出租云 = true;

        List<int> 所有上香的地图ID = data._Data_SL._List_所有上香的地图ID;
        //机场出租云，出租云1级，出租云2级，出租云3级，梦境传送点，火焰山洞口，地瓜洞
        所有上香的地图ID.TryAdd(101);
        所有上香的地图ID.TryAdd(104);
        所有上香的地图ID.TryAdd(105);
        所有上香的地图ID.TryAdd(107);
        所有上香的地图ID.TryAdd(110);
        所有上香的地图ID.TryAdd(201);
        所有上香的地图ID.TryAdd(202);

        UIManager.Instance._Data._UI_InGame._InGame_Main._MyBtn_电话?.gameObject.SetActive(true);

    }

    public void F_解锁_AK()
    {
        MyDataManager.Instance._Data_SL._解锁_AK = true;

        UIManager.Instance._Data._UI_InGame._InGame_Main._MyBtn_AK?.gameObject.SetActive(true);
    }

    /// <summary>
    /// Returns early if already unlocked, so repeat calls spawn nothing. With no position, it
    /// reuses F_开始游戏Args, which spawns near the player and also updates the other companion. With a
    /// position, it spawns there and calls F_To正常移动 instead.
    /// </summary>
    public void F_解锁_猪八戒(Vector2? pos  = null)
    {
        MyDataManager data = MyDataManager.Instance;

        if (data._Data_SL._解锁_猪八戒)
        {
            Debug.LogWarning("已经解锁猪八戒");
            return;
        }
        Debug.LogError(string.Format("1_解锁猪八戒+{0}", pos));

        data._Data_SL._解锁_猪八戒 = true;

        if (pos == null)
        {
            Debug.LogError(string.Format("2+{0}", pos));

            F_开始游戏Args(null);
        }
        else
        {
            Debug.LogError(string.Format("3+{0}", pos.Value));
            if (_m_NPCAI_猪八戒 == null)
            {
                Debug.LogError(string.Format("4+{0}", pos.Value));

                _m_NPCAI_猪八戒 = Instantiate(Resources.Load<NPCAI_猪八戒>("NPCAI_猪八戒"), pos.Value, Quaternion.identity);

                _m_NPCAI_猪八戒.F_To正常移动();
            }
        }
        
    }
    /// <summary>
    /// Same flow as F_解锁_猪八戒, using the 四姐 flag, resource and reference.
    /// </summary>
    public void F_解锁_四姐(Vector2? pos = null)
    {
        MyDataManager data = MyDataManager.Instance;

        if (data._Data_SL._解锁_四姐)
        {
            Debug.LogWarning("已经解锁四姐");
            return;
        }
        Debug.LogError(string.Format("_m_NPCAI_四姐+{0}", pos));

        data._Data_SL._解锁_四姐 = true;

        if (pos == null)
        {
            Debug.LogError(string.Format("2+{0}", pos));

            F_开始游戏Args(null);
        }
        else
        {
            Debug.LogError(string.Format("3+{0}", pos.Value));
            if (_m_NPCAI_四姐 == null)
            {
                Debug.LogError(string.Format("4+{0}", pos.Value));

                _m_NPCAI_四姐 = Instantiate(Resources.Load<NPCAI_猪八戒>("NPCAI_四姐"), pos.Value, Quaternion.identity);

                _m_NPCAI_四姐.F_To正常移动();
            }
        }
    }
    #endregion

}
