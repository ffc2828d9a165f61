/*
 * Drives the top-level UI through a finite-state machine whose states share one UIStateData.
 * Public helpers for pausing, dialogue, respawn and map transfer write what the next state needs
 * into that data and then call ChangeState. ChangeState's coroutine serializes transitions, can
 * wait for the old state to finish exiting, and swaps the FSM's current state. UIStateData finds
 * or instantiates the main UI prefabs under the manager on first use. The manager's shortcut
 * getters reach through it into the in-game UI.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BELTELIO;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.UI;

public class UIManager : BELTELIO_MonoSingleton<UIManager>
{
    public UIStateData _mData;
    /// <summary>
    /// The first read always builds a new UIStateData bound to this manager, replacing any
    /// serialized instance. Such an instance's private manager reference would be empty, which
    /// would make _Mono throw.
    /// </summary>
    public UIStateData _Data
    {
        get
        {
            if (_首次更新Data || _mData == null)
            {
                _首次更新Data = false;
                _mData = new UIStateData(this);
            }
            return _mData;
        }
    }
    /// <summary>
    /// UI状态机
    /// </summary>
    public BELTELIO_FSM<Enum_UIState, UIState_Base> _FSM = new BELTELIO_FSM<Enum_UIState, UIState_Base>();

    void Start()
    {
        // Data is created before the states so that each Init receives the same live instance.
        _ = _Data;//初始化数据
        _FSM.AddState(Enum_UIState.默认主页, new UIState_默认主页().Init(_Data));
        _FSM.AddState(Enum_UIState.切换地图, new UIState_切换地图().Init(_Data));
        _FSM.AddState(Enum_UIState.游戏主界面, new UIState_游戏InGame界面().Init(_Data));
        _FSM.AddState(Enum_UIState.游戏暂停界面, new UIState_游戏暂停界面().Init(_Data));
        _FSM.AddState(Enum_UIState.对话界面, new UIState_对话界面().Init(_Data));
        // With no wait and no switch running, the coroutine reaches OnEnter before its first
        // yield, so 默认主页 is active by the end of Start.
        ChangeState(Enum_UIState.默认主页, false);//启动状态
    }

    public void F_触发对话(Enum_对话 对话类型, Action 对话回调 = null)
    {
        // The id and callback go into shared data before the switch is queued, so the dialogue
        // state can reach them through that data.
        _Data._下一个对话ID = (int)对话类型;
        _Data._下一个对话回调 = 对话回调;
        ChangeState(Enum_UIState.对话界面, false);
    }

    public void F_设置摇杆类型(bool 是固定摇杆)
    {
    }
    [HideInInspector]
    public bool _是固定摇杆 = false;
    bool _已经在切换中 = false;


    /// <summary>
    /// 需要等待的时候就是返回主页
    /// </summary>
    /// <param name="stateName"></param>
    /// <param name="需要等待"></param>
    public void ChangeState(Enum_UIState stateName, bool 需要等待)
    {
        StartCoroutine(Cor_ChangeState(stateName, 需要等待));
    }
    public Enum_UIState _当前状态_只读;
    /// <summary>
    /// Only one transition runs at a time. A request made during another waits on _已经在切换中, and each
    /// transition holds that flag for five frames after entering, so two calls in one frame run one
    /// after the other.
    /// </summary>
    IEnumerator Cor_ChangeState(Enum_UIState stateName, bool 需要等待)
    {
        while (_已经在切换中)
        {
            yield return null;
        }
        _已经在切换中 = true;
        // Without waiting, the flag starts true and the exit loop is skipped. With waiting, it
        // starts false, so something during or after OnExit must set _Exit结束; otherwise this
        // switch and every later one stall.
        _Data._Exit结束 = !需要等待;
        if (_FSM.states.TryGetValue(stateName, out var state))
        {
            // currState is null before the first switch, so the first state entered triggers no
            // exit call.
            _FSM.currState?.OnExit();
            while (需要等待 && _Data._Exit结束 == false)
            {
                yield return null;
            }

            _当前状态_只读 = stateName;

            // The old name is recorded before it is overwritten, so the entered state can see
            // where it came from.
            _Data._上一个状态 = _FSM.currStateName;
            _FSM.currStateName = stateName;
            _FSM.currState = state;
            _FSM.currState.OnEnter();
        }
        else
        {
            // For an unknown state, the current state keeps running, but the lock is still held
            // for the trailing frames.
            Debug.LogError($"不存在状态--{stateName}--无法切换。");
        }
        yield return null;
        yield return null;
        yield return null;
        yield return null;
        yield return null;
        _已经在切换中 = false;
    }

    //快捷获取部分接口
    public ItemUI_EnemyHP F_Get_ItemUI_EnemyHP()
    {
        return _Data._UI_InGame.F_Get_ItemUI_EnemyHP();
    }

    public ItemUI_EnemyHP_带盾 F_Get_ItemUI_EnemyHP_带盾()
    {
        return _Data._UI_InGame.F_Get_ItemUI_EnemyHP_带盾();
    }

    public ItemUI_BossHP F_Get_ItemUI_BossHP()
    {
        return _Data._UI_InGame.F_Get_ItemUI_BossHP();
    }

    public ItemUI_交互 F_Get_ItemUI_交互()
    {
        return _Data._UI_InGame.F_Get_ItemUI_交互();
    }

    public ItemUI_文本 F_Get_ItemUI_文本()
    {
        return _Data._UI_InGame.F_Get_ItemUI_文本();
    }

    public ItemUI_出租云 F_Get_ItemUI_出租云()
    {
        return _Data._UI_InGame.F_Get_ItemUI_出租云();
    }


    //状态机用的到的一些快捷事件

    //开始1次新的轮回，重置
    public void 开始游戏()
    {
        // F_重生 queues the map switch first, so the EventArgs_开始游戏 trigger fires after that switch
        // has been requested.
        F_重生();//重生！
        /// <see cref="UIState_默认主页.OnEnter"/>
        EventArgs_开始游戏.Trigger();
    }

    /// <summary>
    /// Both restarts reset saved data and then share 开始游戏; they differ only in which MyDataManager
    /// reset runs.
    /// </summary>
    public void F_再入轮回()
    {
        MyDataManager.Instance.F_重置数据_再入轮回();
        开始游戏();
    }

    public void F_新的轮回()
    {
        MyDataManager.Instance.F_重置数据();
        开始游戏();
    }

    public void F_InGame_暂停游戏()
    {
        // Ignored when the game is already paused or play is not allowed.
        if (GameManager._暂停游戏) { return; }
        if (GameManager._CanPlay == false)
        {
            return;
        }
        ChangeState(Enum_UIState.游戏暂停界面, false);
    }

    public void F_InGame_继续游戏()
    {
        ChangeState(Enum_UIState.游戏主界面, false);
    }

    public void F_InGame_返回主页()
    {
        _FSM.currState.F_InGame_返回主页();
    }


    /// <summary>
    /// 里面会设置下一个地图和传送点
    /// </summary>
    /// <param name="next_MapID"></param>
    /// <param name="next_传送点ID"></param>
    public void F_通过传送区域切换场景(int next_MapID, int next_传送点ID)
    {
        // With the flag false, both IDs are stored for the map-switch state to use.
        _Data.F_Set_Next_MapInfo(false, next_MapID, next_传送点ID);
        ChangeState(Enum_UIState.切换地图, false);
    }

    public void F_UI_定身术CD(float time)
    {
        _Data._UI_InGame._InGame_Main.F_UI_定身术CD(time);
    }
    public void F_UI_聚形散气CD(float time)
    {
        _Data._UI_InGame._InGame_Main.F_UI_聚形散气CD(time);

    }
    public void F_UI_身外身法CD(float time)
    {
        _Data._UI_InGame._InGame_Main.F_UI_身外身法CD(time);

    }
    public void F_UI_化形CD(float time)
    {
        _Data._UI_InGame._InGame_Main.F_UI_化形CD(time);
    }
    public void F_UI_精魄CD(float time)
    {
        _Data._UI_InGame._InGame_Main.F_UI_精魄CD(time);
    }
    /// <summary>
    /// 重生
    /// </summary>
    public void F_重生()
    {
        _Data._Is重生 = true;

        MapManager.Instance.F_重置();
        // With the flag true, F_Set_Next_MapInfo returns before storing the two IDs. Only the flag
        // changes, and the previous map and portal IDs stay as they were.
        _Data.F_Set_Next_MapInfo(true, 114, 514);

        ChangeState(Enum_UIState.切换地图, false);
    }

    //通知相关
    public void F_显示Tips(string str)
    {
        _Data._UI_InGame._UI_InGame_Tips.F_显示Tips_前路不通(str);
    }


    public void F_隐藏Tips()
    {
        _Data._UI_InGame._UI_InGame_Tips.F_隐藏Tips_前路不通();
    }

    public void F_显示得胜(Enum_Enemy boss, Action action)
    {
        _Data._UI_InGame._UI_InGame_得胜.F_显示得胜(boss, action);
    }

    //字段
    bool _首次更新Data = true;
}
/// <summary>
/// 菜单UI状态机
/// </summary>
[Serializable]
public class UIStateData : IStateData
{
    /// <summary>
    /// Set only by the constructor; _Mono throws rather than return null when it is missing.
    /// </summary>
    UIManager _mMono;
    public UIManager _Mono
    {
        get
        {
            if (_mMono == null)
            {
                throw new Exception($"_mMono为空！");
            }
            return _mMono;
        }
    }
    public Enum_UIState _上一个状态;
    /// <summary>
    /// true表示可以去启动下一个状态
    /// </summary>
    public bool _Exit结束 = false;

    UI_MainMenu _mUI_MainMenu;
    public UI_MainMenu _UI_MainMenu
    {
        get
        {

            if (_mUI_MainMenu == null)
            {
                // Each UI root is looked up among the manager's children first, loaded from
                // Resources only if absent, and then cached. A cached reference that Unity has
                // destroyed compares equal to null, which triggers the lookup again.
                _mUI_MainMenu = _Mono.transform.GetComponentInChildren<UI_MainMenu>();
                if (_mUI_MainMenu == null)
                {
                    _mUI_MainMenu = GameObject.Instantiate<UI_MainMenu>(Resources.Load<UI_MainMenu>("UI/UI_MainMenu"), _Mono.transform);
                }
            }
            return _mUI_MainMenu;
        }
    }
    UI_InGame _mUI_InGame;
    public UI_InGame _UI_InGame
    {
        get
        {
            if (_mUI_InGame == null)
            {
                _mUI_InGame = _Mono.transform.GetComponentInChildren<UI_InGame>();
                if (_mUI_InGame == null)
                {
                    // The PC flag picks between two prefabs; whichever is found or built first is
                    // kept from then on.
                    if (Lunch._PCUI)
                    {
                        _mUI_InGame = GameObject.Instantiate<UI_InGame>(Resources.Load<UI_InGame>("UI/UI_InGame_PC"), _Mono.transform);
                    }
                    else
                    {
                        _mUI_InGame = GameObject.Instantiate<UI_InGame>(Resources.Load<UI_InGame>("UI/UI_InGame"), _Mono.transform);
                    }
                }
            }
            return _mUI_InGame;
        }
    }
    UI_遮罩 _mUI_遮罩;
    public UI_遮罩 _UI_遮罩
    {
        get
        {
            if (_mUI_遮罩 == null)
            {
                _mUI_遮罩 = _Mono.transform.GetComponentInChildren<UI_遮罩>();
                if (_mUI_遮罩 == null)
                {
                    _mUI_遮罩 = GameObject.Instantiate<UI_遮罩>(Resources.Load<UI_遮罩>("UI/UI_遮罩"), _Mono.transform);
                }
            }
            return _mUI_遮罩;
        }
    }
    UI_地图提示 _mUI_地图提示;
    public UI_地图提示 _UI_地图提示
    {
        get
        {
            if (_mUI_地图提示 == null)
            {
                _mUI_地图提示 = _Mono.transform.GetComponentInChildren<UI_地图提示>();
                if (_mUI_地图提示 == null)
                {
                    _mUI_地图提示 = GameObject.Instantiate<UI_地图提示>(Resources.Load<UI_地图提示>("UI/UI_地图提示"), _Mono.transform);
                }
            }
            return _mUI_地图提示;
        }
    }

    public UIStateData(UIManager mono)
    {
        _mMono = mono;
        //保证能创建
        _ = _UI_地图提示 == null;

    }

    #region 游戏数据

    #region 刚刚重生过，防止再死循环
    public bool _Is重生;
    #endregion

    #endregion



    #region 下一个场景信息
    //赋值前会先设置是否上香点
    public void F_Set_Next_MapInfo(bool next_Is_上香点, int next_MapID, int next_传送点ID)
    {
        // The flag is always written; the IDs are written only when the target is not a 上香点.
        _Next_Is_上香点 = next_Is_上香点;

        if (next_Is_上香点) { return; }

        _Next_MapID = next_MapID;
        _Next_传送点ID = next_传送点ID;

    }
    public bool _Next_Is_上香点 = false;
    /// <summary>
    /// These stay -1 until a map transfer sets them.
    /// </summary>
    public int _Next_MapID = -1;
    public int _Next_传送点ID = -1;



    //直接对话
    public int _下一个对话ID;
    /// <summary>
    /// Left null when F_触发对话 is called without a callback.
    /// </summary>
    public Action _下一个对话回调 = null;
    #endregion
}
