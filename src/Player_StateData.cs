using System.Collections.Generic;
using BELTELIO;
using UnityEngine;

/// <summary>
/// The hero's shared state: bars and their maxima, charge and beans, level and experience, skill
/// cooldowns, the clip-length table and the flags the states hand to each other. Built once by
/// PlayerController.Init and given to every state.
/// </summary>
[System.Serializable]
public class Player_StateData : IStateData
{
    public PlayerController _Mono;
    public PlayerMono组件 _Mono组件;

    #region 加点ID
    // Skill-tree buffs (MyDataManager.F_Get_PlayerLevel_BuffVal) that raise the four base values.
    public const int _BuffID_攻击力 = 108;
    public const int _BuffID_生命 = 101;
    public const int _BuffID_法力 = 104;
    public const int _BuffID_气力 = 105;
    #endregion

    #region 基础数值
    public float _攻击力;
    public float _Max生命;
    public float _Max法力;
    public float _Max气力;

    /// <summary>
    /// Charge needed for one bean; the bar fills again for the next one, up to three beans.
    /// </summary>
    public float _Max蓄力 = 100f;
    public int _Max豆子 = 3;
    public int _Max酒 = 4;

    /// <summary>
    /// Share of max health one gourd drink gives back.
    /// </summary>
    public float _葫芦_恢复 = 0.4f;

    /// <summary>
    /// Stamina per second once _气力恢复延迟 has passed since it was last spent.
    /// </summary>
    public float _气力恢复速度 = 35f;
    public float _气力恢复延迟 = 0.6f;
    public float _法力恢复速度 = 0.5f;

    /// <summary>
    /// Extra charge per second while holding a charge (added to the move's 棍势值).
    /// </summary>
    public float _蓄力额外速度 = 0f;

    /// <summary>
    /// Damage multiplier while a charged strike is being released (it is not interrupted).
    /// </summary>
    public float 蓄力状态承受伤害 = 0.5f;
    #endregion

    #region 当前数值
    float _mCurr生命;
    public float _Curr生命
    {
        get { return _mCurr生命; }
        set
        {
            bool 之前过低 = _Max生命 > 0 && _mCurr生命 / _Max生命 < 0.2f;
            _mCurr生命 = Mathf.Min(value, _Max生命);
            bool 现在过低 = _Max生命 > 0 && _mCurr生命 / _Max生命 < 0.2f;
            if (之前过低 != 现在过低)
            {
                EventArgs_Player状态提示_生命过低.Trigger(现在过低);
            }
        }
    }

    float _mCurr法力;
    public float _Curr法力
    {
        get { return _mCurr法力; }
        set { _mCurr法力 = Mathf.Clamp(value, 0, _Max法力); }
    }

    float _mCurr气力;
    public float _Curr气力
    {
        get { return _mCurr气力; }
        set
        {
            // Spending stamina holds back its regeneration for a moment.
            if (value < _mCurr气力)
            {
                _气力恢复Timer = _气力恢复延迟;
            }
            _mCurr气力 = Mathf.Clamp(value, 0, _Max气力);
        }
    }
    float _气力恢复Timer;

    float _mCurr蓄力;
    /// <summary>
    /// Each time the bar fills a bean is added and the bar starts again; with three beans it stays
    /// full.
    /// </summary>
    public float _Curr蓄力
    {
        get { return _mCurr蓄力; }
        set
        {
            _mCurr蓄力 = Mathf.Max(0, value);
            while (_mCurr蓄力 >= _Max蓄力)
            {
                if (_Curr豆子 >= _Max豆子)
                {
                    _mCurr蓄力 = _Max蓄力;
                    break;
                }
                _mCurr蓄力 -= _Max蓄力;
                _Curr豆子++;
            }
        }
    }

    int _mCurr豆子;
    public int _Curr豆子
    {
        get { return _mCurr豆子; }
        set
        {
            int 豆子 = Mathf.Clamp(value, 0, _Max豆子);
            if (豆子 == _mCurr豆子) return;
            _mCurr豆子 = 豆子;
            EventArgs_Player_豆子_Change.Trigger(_mCurr豆子);
        }
    }

    public int _Curr酒;

    public float _Curr经验;
    public float _mMax下一级所需经验;
    #endregion

    #region 状态间共享
    public Dictionary<string, float> _Dict_AniName_time;

    public bool _朝向右边 = true;
    public Vector2 _Dir;

    public bool _可以受击 = true;
    public bool _触发完美闪避;
    public bool _Is聚形散气;
    public bool _Is腾空;
    public bool _释放蓄力状态;
    public bool _是影身蓄力;
    public bool _能保留豆子;
    public int _释放豆子;
    public bool _重攻击衔接切手技;
    public bool _强制退出化形;

    public Player_StateName_Type _State_攻击连段_判定 = Player_StateName_Type.轻棍1;
    public float _State_攻击连段_判定Timer;
    #endregion

    #region 技能冷却
    public int _定身术TimerID = 0;
    public int _聚形散气TimerID = 1;
    public int _化形TimerID = 2;
    public int _身外身法TimerID = 3;
    public int _精魄TimerID = 4;

    public float[] _技能CD = new float[5];

    public void F_设置技能CD(int timerID, float cd)
    {
        _技能CD[timerID] = cd;
        UIManager ui = UIManager.Instance;
        if (timerID == _定身术TimerID) ui.F_UI_定身术CD(cd);
        else if (timerID == _聚形散气TimerID) ui.F_UI_聚形散气CD(cd);
        else if (timerID == _化形TimerID) ui.F_UI_化形CD(cd);
        else if (timerID == _身外身法TimerID) ui.F_UI_身外身法CD(cd);
        else if (timerID == _精魄TimerID) ui.F_UI_精魄CD(cd);
    }

    public bool F_技能冷却结束(int timerID)
    {
        return _技能CD[timerID] <= 0;
    }

    /// <summary>
    /// A spirit is unlocked and the equipped one is off cooldown.
    /// </summary>
    public bool _IsOk_精魄
    {
        get
        {
            PlayerItemDataInfo sl = MyDataManager.Instance._Data_SL;
            return sl._Dict_精魄解锁状态.TryGetValue(sl._当前使用精魄, out bool 解锁) && 解锁
                && F_技能冷却结束(_精魄TimerID);
        }
    }

    public bool _IsOk_化形
    {
        get
        {
            return MyDataManager.Instance._Data_SL._解锁_化形_广智
                && F_技能冷却结束(_化形TimerID);
        }
    }
    #endregion

    public Player_StateData(PlayerController mono)
    {
        _Mono = mono;
        _Mono组件 = mono._Mono组件;
        _Dict_AniName_time = new Dictionary<string, float>();
        // TryAdd keeps the first length when two clips share a name.
        foreach (AnimationClip clip in _Mono组件._Ani.runtimeAnimatorController.animationClips)
        {
            _Dict_AniName_time.TryAdd(clip.name, clip.length);
        }
        F_计算属性();
        F_回满();
    }

    /// <summary>
    /// Maxima and attack from the level row, the permanent buffs (items) and the skill tree.
    /// </summary>
    public void F_计算属性()
    {
        MyDataManager data = MyDataManager.Instance;
        int 等级 = data._玩家等级;
        DataInfo_Player等级 row = data._SOData_Player.F_Get_Player_等级数值(等级);
        var 永久 = data._Data_SL._Player_BuffInfo_永久;
        _攻击力 = row._攻击力 + 永久._攻击力 + data.F_Get_PlayerLevel_BuffVal(_BuffID_攻击力);
        _Max生命 = row._生命值 + 永久._生命值 + data.F_Get_PlayerLevel_BuffVal(_BuffID_生命);
        _Max法力 = row._法力值 + 永久._法力值 + data.F_Get_PlayerLevel_BuffVal(_BuffID_法力);
        _Max气力 = row._气力值 + 永久._气力值 + data.F_Get_PlayerLevel_BuffVal(_BuffID_气力);
        _mMax下一级所需经验 = row._升级所需经验;
        if (GameManager._10倍攻击) _攻击力 *= 10;
        // Keeps the current values inside the new maxima.
        _Curr生命 = _Curr生命;
        _Curr法力 = _Curr法力;
        _mCurr气力 = Mathf.Min(_mCurr气力, _Max气力);
    }

    /// <summary>
    /// Full bars and gourd; charge and beans are dropped.
    /// </summary>
    public void F_回满()
    {
        _Curr生命 = _Max生命;
        _Curr法力 = _Max法力;
        _mCurr气力 = _Max气力;
        _Curr酒 = _Max酒;
        _mCurr蓄力 = 0;
        _Curr豆子 = 0;
    }

    /// <summary>
    /// Adds experience; each full bar is a level, saved at once, and raises EventArgs_Player_等级_Change.
    /// </summary>
    public void F_增加经验(float val)
    {
        _Curr经验 += val;
        MyDataManager data = MyDataManager.Instance;
        bool 升级 = false;
        while (_mMax下一级所需经验 > 0 && _Curr经验 >= _mMax下一级所需经验)
        {
            _Curr经验 -= _mMax下一级所需经验;
            data._玩家等级 = data._玩家等级 + 1;
            升级 = true;
            F_计算属性();
        }
        if (升级)
        {
            // A level-up fills the bars it raised.
            _Curr生命 = _Max生命;
            _Curr法力 = _Max法力;
            _mCurr气力 = _Max气力;
            data.F_保存数据();
            _Mono.F_刷新精魄伤害();
            AudioManager.Instance.F_Play_SFX_玩家_等级();
            EventArgs_Player_等级_Change.Trigger();
        }
    }

    /// <summary>
    /// Runs every frame from PlayerController.Update: cooldowns, the combo window and the
    /// regeneration of stamina and mana.
    /// </summary>
    public void F_Update(float dt)
    {
        for (int i = 0; i < _技能CD.Length; i++)
        {
            if (_技能CD[i] > 0) _技能CD[i] -= dt;
        }
        if (_State_攻击连段_判定Timer > 0)
        {
            _State_攻击连段_判定Timer -= dt;
        }
        if (_气力恢复Timer > 0)
        {
            _气力恢复Timer -= dt;
        }
        else if (_mCurr气力 < _Max气力 && !_释放蓄力状态)
        {
            _mCurr气力 = Mathf.Min(_Max气力, _mCurr气力 + _气力恢复速度 * dt);
        }
        _Curr法力 += _法力恢复速度 * dt;
        if (GameManager._3豆状态) _Curr豆子 = _Max豆子;
    }

    /// <summary>
    /// A hit on the hero. During the perfect-dodge window the hit is dodged; while _可以受击 is off it
    /// is ignored; otherwise health drops (less while releasing a charge) and at zero the hero dies.
    /// </summary>
    public void BeAttack(AttackInfo attackInfo)
    {
        if (GameManager._免疫伤害) return;
        if (_Curr生命 <= 0) return;
        if (_触发完美闪避)
        {
            _Mono.F_完美闪避();
            return;
        }
        if (!_可以受击) return;

        _Mono._BeAttack_Pos = attackInfo.atk_Pos;
        _Mono._BeAttack_击退力度 = attackInfo.atk_击退力度;
        float 伤害 = attackInfo.atk_生命;
        if (_释放蓄力状态)
        {
            伤害 *= 蓄力状态承受伤害;
        }
        _Curr生命 -= 伤害;
        _Mono.F_受击表现(!_释放蓄力状态 && attackInfo.atk_有僵直);
        if (_Curr生命 <= 0)
        {
            _Curr生命 = 0;
            _Mono.ChangeToState(Player_StateName_Type.死亡);
        }
    }
}
