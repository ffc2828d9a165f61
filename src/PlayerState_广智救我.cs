/*
 * Runs the 广智 transformation as a single player state that hosts its own inner state machine of 广智
 * sub-states. Init caches animation clip lengths by name and registers eight sub-states, each
 * given this object. OnEnter loads level-scaled maxima, refills 生命 and 神力, zeroes 蓄力, hides the
 * normal model and starts the inner machine in 正常移动. Input handlers and OnUpdate forward to the
 * current sub-state, while OnUpdate also drains 神力 over time and expires the light-attack combo.
 * F_退出化形 switches the outer player state back to 正常移动, and OnExit restores drag, model visibility,
 * music and the cooldown.
 */
using System.Collections.Generic;
using BELTELIO;
using UnityEngine;

public class PlayerState_广智救我 : Player_StateBase
{
    /// <summary>
    /// Counts down in OnUpdate only while positive; once it reaches zero or below, _轻攻击序号 resets to
    /// 1, so a value of exactly 0 leaves the combo index as it is.
    /// </summary>
    public float _广智State_攻击连段_判定Timer;

    public int _轻攻击序号;

    private BELTELIO_FSM<TypeName_广智, PlayerState_广智_Base> _FSM_广智;

    /// <summary>
    /// Maps clip name to clip length in seconds, filled once in Init; TryAdd keeps the first clip
    /// when two clips share a name.
    /// </summary>
    public Dictionary<string, float> _Dict_Anis_name_time;

    /// <summary>
    /// Backing fields for the _Curr properties; writing through the properties is what raises the
    /// UI events.
    /// </summary>
    private float _mCurr生命;

    private float _mCurr神力;

    private float _mCurr蓄力;

    private float _广智_攻击力;

    private float _mMax生命;

    private float _mMax神力;

    private float _mMax蓄力;

    public bool _释放蓄力状态;

    public bool _不可受击状态;

    /// <summary>
    /// Drag as it was on entry, restored in OnExit, so sub-states can change _Rb2D.drag while
    /// transformed.
    /// </summary>
    public float _EnterDrag;

    public Enum_广智_重攻击 _重击选项;

    public PlayerState_广智救我()
    {
        _Data_Player_技能 = MyDataManager.F_Get_Player_技能(103);
    }

    public override Player_StateBase Init(Player_StateData data)
    {
        base.Init(data);
        _Mono组件._Mono组件_广智._C_攻击判断._阵营 = _Mono._阵营;
        // Starting value only; F_设置攻击 overwrites damage from 攻击力 and the move's coefficient.
        _Mono组件._Mono组件_广智._C_攻击判断._伤害 = 20f;
        _Dict_Anis_name_time = new Dictionary<string, float>();
        foreach (AnimationClip animationClip in _Mono组件._Mono组件_广智._Ani.runtimeAnimatorController.animationClips)
        {
            _Dict_Anis_name_time.TryAdd(animationClip.name, animationClip.length);
        }

        // Sub-states receive this object through Init so they can read its values and call back
        // into it.
        _FSM_广智 = new BELTELIO_FSM<TypeName_广智, PlayerState_广智_Base>();
        _FSM_广智.AddState(TypeName_广智.正常移动, new PlayerState_广智_正常移动().Init(this));
        _FSM_广智.AddState(TypeName_广智.受击, new PlayerState_广智_受击().Init(this));
        _FSM_广智.AddState(TypeName_广智.轻攻击, new PlayerState_广智_轻攻击().Init(this));
        _FSM_广智.AddState(TypeName_广智.重攻击, new PlayerState_广智_重攻击().Init(this));
        _FSM_广智.AddState(TypeName_广智.闪避, new PlayerState_广智_闪避().Init(this));
        _FSM_广智.AddState(TypeName_广智.闪避接重击, new PlayerState_广智_闪避接重击().Init(this));
        _FSM_广智.AddState(TypeName_广智.时间结束, new PlayerState_广智_时间结束().Init(this));
        _FSM_广智.AddState(TypeName_广智.死亡, new PlayerState_广智_死亡().Init(this));
        return this;
    }

    private void F_获取广智数值()
    {
        // OnUpdate subtracts elapsed seconds from 神力, so this maximum is roughly the form's
        // duration: skill duration 10 plus buff 2 gives 12 seconds with no attacks.
        _mMax神力 = _Data_Player_技能._持续时间 +
                    MyDataManager.Instance.F_Get_PlayerLevel_BuffVal(1601);
        int index = Mathf.RoundToInt(
            MyDataManager.Instance.F_Get_PlayerLevel_BuffVal(106));
        List<DataInfo_广智等级> list = MyDataManager.Instance._SOData_PlayerOther._List_广智等级;
        // Rounded level index is clamped into the list, e.g. 5 with three entries selects entry 2
        // and -1 selects entry 0; the list must hold at least one entry.
        DataInfo_广智等级 dataInfo_广智等级 = list[Mathf.Clamp(index, 0, list.Count - 1)];
        _mMax生命 = dataInfo_广智等级._生命;
        _mMax蓄力 = dataInfo_广智等级._气势;
        _广智_攻击力 = dataInfo_广智等级._攻击;
    }

    public override void OnEnter()
    {
        F_获取广智数值();
        UIManager.Instance._Data._UI_InGame._InGame_Main.F_化形_广智(true);
        _EnterDrag = _Rb2D.drag;
        _mCurr生命 = _mMax生命;
        _mCurr神力 = _mMax神力;
        _mCurr蓄力 = 0f;
        _释放蓄力状态 = false;
        _不可受击状态 = false;
        _Data._强制退出化形 = false;
        _重击选项 = Enum_广智_重攻击.普通;
        // Holds the 化形 timer at 1 while transformed; OnExit replaces it with the real cooldown.
        _Data.F_设置技能CD(_Data._化形TimerID, 1f);
        Vector2 pos = _Mono组件.transform.position;
        Object.Instantiate(_Mono组件._GO_烟雾特效Prefab, pos + new Vector2(0f, 1.15f),
            Quaternion.identity);
        _Mono组件._SR_Model.SetAlpha(0f);
        _Mono组件._Mono组件_广智.gameObject.SetActive(true);
        _Mono组件._Mono组件_广智._Ani.Play("站立");
        // Backing fields were set directly above, bypassing the setters, so the UI is told the
        // starting values here.
        EventArgs_Player_化形_生命_Change.Trigger(_mCurr生命, 1f, _mMax生命);
        EventArgs_Player_化形_神力_Change.Trigger(_mCurr神力, 1f, _mMax神力);
        EventArgs_Player_化形_蓄力_Change.Trigger(_mCurr蓄力, 1f, _mMax蓄力);
        AudioManager.Instance.F_Play_SFX_玩家_变身广智();
        AudioManager.Instance.F_Play_BGM_广智BGM();
        _轻攻击序号 = 1;
        F_广智_ChangeState(TypeName_广智.正常移动);
    }


    public override void OnExit()
    {
        UIManager.Instance._Data._UI_InGame._InGame_Main.F_化形_广智(false);
        AudioManager.Instance.F_Play_BGM_黑神话_悟空();
        // Skill cooldown minus buff 1602, floored at 1: 30 − 5 gives 25, while 3 − 5 gives −2 and
        // becomes 1.
        float cooldown = _Data_Player_技能._冷却时间 -
                    MyDataManager.Instance.F_Get_PlayerLevel_BuffVal(1602);
        if (cooldown < 1f)
        {
            cooldown = 1f;
        }

        _Data.F_设置技能CD(_Data._化形TimerID, cooldown);
        _Rb2D.drag = _EnterDrag;
        _Mono组件._SR_Model.SetAlpha(1f);
        _Mono组件._Mono组件_广智.gameObject.SetActive(false);
        // The setter warned against 广智's 生命 during the form; this re-evaluates the warning from
        // the player's own 生命.
        EventArgs_Player状态提示_生命过低.Trigger(_Data._Curr生命 / _Data._Max生命 < 0.2f);
        // Smoke is spawned only on a normal exit, not when the exit was forced.
        if (!_Data._强制退出化形)
        {
            Vector2 pos = _Mono组件.transform.position;
            Object.Instantiate(_Mono组件._GO_烟雾特效Prefab, pos + new Vector2(0f, 1.15f),
                Quaternion.identity);
        }
    }

    public override void OnUpdate()
    {
        _FSM_广智.currState.OnUpdate();
        // Goes through the property, so the 神力 UI event fires every frame.
        _Curr神力 -= Time.deltaTime;
        if (_广智State_攻击连段_判定Timer > 0f)
        {
            _广智State_攻击连段_判定Timer -= Time.deltaTime;
            if (_广智State_攻击连段_判定Timer <= 0f)
            {
                _轻攻击序号 = 1;
            }
        }
    }

    public override void F_轻攻击Down()
    {
        _FSM_广智.currState.F_轻攻击();
    }

    public override void F_重攻击Down()
    {
        _FSM_广智.currState.F_重攻击Down();
    }

    public override void F_翻滚()
    {
        _FSM_广智.currState.F_翻滚();
    }

    public override void F_化形()
    {
        Debug.LogError("尝试释放>>>>>广智救我");
        // Forwards only when 化形 is ready; otherwise a "冷却中..." tip is shown.
        if (_Data._IsOk_化形)
        {
            _FSM_广智.currState.F_化形();
            return;
        }

        EventArgs_Player状态提示.Trigger("冷却中...", _Mono组件._TipsUI);
        Debug.LogError("化形 在冷却 或 未解锁");
    }

    public override void BeAttack(AttackInfo attackInfo)
    {
        // An invulnerable hit is dropped entirely, before knockback data is recorded.
        if (_不可受击状态)
        {
            return;
        }

        _Mono._BeAttack_Pos = attackInfo.atk_Pos;
        _Mono._BeAttack_击退力度 = attackInfo.atk_击退力度;
        if (_释放蓄力状态)
        {
            // While releasing a charge, damage is scaled and no stagger state is entered: attack
            // 100 with factor 0.5 removes 50.
            _Curr生命 -= attackInfo.atk_生命 * _Data.蓄力状态承受伤害;
            if (_Curr生命 <= 0f)
            {
                F_退出化形();
            }
        }
        else
        {
            _Curr生命 -= attackInfo.atk_生命;
            if (_Curr生命 <= 0f)
            {
                F_退出化形();
            }
            else if (attackInfo.atk_有僵直)
            {
                F_广智_ChangeState(TypeName_广智.受击);
            }
        }
    }

    public void F_设置攻击()
    {
        // Damage is 攻击力 × 伤害系数 of the current move, e.g. 50 × 1.2 = 60; the move's 气力消耗 is paid
        // from 神力, shortening the form.
        _Mono组件._Mono组件_广智._C_攻击判断._伤害 = _广智_攻击力 * _Data_Player_招式系数._伤害系数;
        _Mono组件._Mono组件_广智._C_攻击判断._僵直伤害 = _Data_Player_招式系数._僵直伤害;
        _Mono组件._Mono组件_广智._C_攻击判断._击退力度 = _Data_Player_招式系数._击退力度;
        _Curr神力 -= _Data_Player_招式系数._气力消耗;
    }


    public virtual void F_广智_ChangeState(TypeName_广智 typeName_广智)
    {
        _FSM_广智.ChangeState(typeName_广智);
    }

    public void F_退出化形()
    {
        ChangeState(Player_StateName_Type.正常移动);
    }

    public float _Curr生命
    {
        get { return _mCurr生命; }
        set
        {
            _mCurr生命 = value;
            // Warns below 20% of 广智's maximum, e.g. 19 of 100.
            EventArgs_Player状态提示_生命过低.Trigger(_mCurr生命 / _mMax生命 < 0.2f);
            EventArgs_Player_化形_生命_Change.Trigger(_mCurr生命, 1f, _mMax生命);
        }
    }

    public float _Curr神力
    {
        get { return _mCurr神力; }
        set
        {
            _mCurr神力 = value;
            EventArgs_Player_化形_神力_Change.Trigger(_mCurr神力, 1f, _mMax神力);
        }
    }

    public float _Curr蓄力
    {
        get { return _mCurr蓄力; }
        set
        {
            _mCurr蓄力 = value;
            EventArgs_Player_化形_蓄力_Change.Trigger(_mCurr蓄力, 1f, _mMax蓄力);
        }
    }

    public bool _Can大招
    {
        // Ready within 0.2 of full, so with a maximum of 100, a value of 99.8 counts.
        get { return _mCurr蓄力 >= _mMax蓄力 - 0.2f; }
    }
}
