/*
 * Runs a timed evasion skill. Entry spends mana, starts the cooldown, tints the sprite, spawns an
 * EnemyAI_猴子猴孙_聚形散气 instance and dashes the body. After a 0.3 s wind-up, input and updates go to a
 * nested state machine of 正常移动, 喝酒, 翻滚, 跳跃 and 蓄力 sub-states, and input arriving before then is
 * dropped. Afterwards a light attack leaves for 破隐一击. When the skill timer runs out, the outer
 * state returns to 正常移动, except during 蓄力, where only the effect ends. Sub-states reach the outer
 * state's body, animator and data through the reference given in F_Init.
 */
using DG.Tweening;
using BELTELIO;
using UnityEngine;

public class PlayerState_聚形散气 : Player_StateBase
{
    public DataInfo_Player招式 _Data_Player_招式系数_翻滚;
    public DataInfo_Player招式 _Data_Player_招式系数_跳跃;
    public DataInfo_Player招式 _Data_Player_招式系数_蓄力;


    public float _翻滚速度;

    BELTELIO_FSM<PlayerState_聚形散气_State, PlayerState_聚形散气_Base> _FSM_聚形散气;


    public PlayerState_聚形散气() : base()
    {
        _Data_Player_技能 = MyDataManager.F_Get_Player_技能(102);
        _Data_Player_招式系数_翻滚 = MyDataManager.F_Get_Player_招式系数(1012);
        _Data_Player_招式系数_跳跃 = MyDataManager.F_Get_Player_招式系数(1013);
        _Data_Player_招式系数_蓄力 = MyDataManager.F_Get_Player_招式系数(1011);

        _翻滚速度 = MyDataManager.Instance._SOData_Player.翻滚速度;

        _FSM_聚形散气 = new BELTELIO_FSM<PlayerState_聚形散气_State, PlayerState_聚形散气_Base>();
        _FSM_聚形散气.AddState(PlayerState_聚形散气_State.正常移动, new PlayerState_聚形散气_正常移动().F_Init(this));
        _FSM_聚形散气.AddState(PlayerState_聚形散气_State.喝酒, new PlayerState_聚形散气_喝酒().F_Init(this));
        _FSM_聚形散气.AddState(PlayerState_聚形散气_State.翻滚, new PlayerState_聚形散气_翻滚().F_Init(this));
        _FSM_聚形散气.AddState(PlayerState_聚形散气_State.跳跃, new PlayerState_聚形散气_跳跃().F_Init(this));
        _FSM_聚形散气.AddState(PlayerState_聚形散气_State.蓄力, new PlayerState_聚形散气_蓄力().F_Init(this));
    }
    public void F_FSM_聚形散气_ChangeState(PlayerState_聚形散气_State state)
    {
        _FSM_聚形散气.ChangeState(state);
    }
    public float _EnterDrag;
    float _Timer_前摇;
    bool _前摇结束;
    public override void OnEnter()
    {
        // Skill duration plus the level bonus from F_Get_PlayerLevel_BuffVal(1702); e.g. 5 s plus
        // 1 gives 6 s.
        _Timer = _Data_Player_技能._持续时间 + MyDataManager.Instance.F_Get_PlayerLevel_BuffVal(1702);
        // Clearing the sub-state means nothing from a previous use is updated or exited before the
        // wind-up picks 正常移动.
        _FSM_聚形散气.currState = null;
        _前摇结束 = false;
        _Data.F_设置技能CD(_Data._聚形散气TimerID, _Data_Player_技能._冷却时间);
        _Data._Curr法力 -= _Data_Player_技能._法力消耗;
        _NextState = Player_StateName_Type.正常移动;
        _Mono组件._SR_Model.DOColor(new Color(0.4f, 0.6f, 1, 0.9f), 0.33f);

        // The current drag is not read on entry; OnExit restores it to 5.
        _EnterDrag = 5;
        _Rb2D.drag = 0;
        _Rb2D.velocity = Vector2.zero;
        _猴子猴孙_聚形散气 = Object.Instantiate(_Mono组件._PlayerAI_猴子猴孙_聚形散气, _Mono.transform.position, Quaternion.identity);
        _Ani.Play("向前闪");
        if (_Data._Dir == Vector2.zero)
        {
            _Rb2D.velocity = new Vector2((_Data._朝向右边 ? 1 : -1) * _翻滚速度, 0);
        }
        else
        {
            _Rb2D.velocity = _Data._Dir * _翻滚速度;
        }
        _Data._Is聚形散气 = true;
        _Timer_前摇 = 0.3f;

        AudioManager.Instance.F_Play_SFX_玩家_完美闪避();
    }
    EnemyAI_猴子猴孙_聚形散气 _猴子猴孙_聚形散气;
    private void F_结束影身效果()
    {
        // Clearing _Is聚形散气 also stops the timer check in OnUpdate from firing again, so during 蓄力
        // this runs once and the sub-state carries on untinted.
        _Data._Is聚形散气 = false;
        _Mono组件._SR_Model.DOColor(new Color(1, 1, 1, 1), 0.33f);
        // The null check lets OnExit call this again after the timer has already ended the effect,
        // without destroying the instance twice.
        if (_猴子猴孙_聚形散气 != null)
        {
            _猴子猴孙_聚形散气.F_销毁();
            _猴子猴孙_聚形散气 = null;
        }
    }
    public override void OnExit()
    {
        _Rb2D.drag = _EnterDrag;
        F_结束影身效果();
        _FSM_聚形散气.currState?.OnExit();
    }
    public override void OnUpdate()
    {
        _Timer -= Time.deltaTime;
        if (_前摇结束)
        {
            _FSM_聚形散气.currState?.OnUpdate();
        }
        else
        {
            _Timer_前摇 -= Time.deltaTime;
            if (_Timer_前摇 <= 0)
            {
                _前摇结束 = true;
                _FSM_聚形散气.ChangeState(PlayerState_聚形散气_State.正常移动);
            }
        }
        if (_Timer <= 0 && _Data._Is聚形散气)
        {
            // During 蓄力 the state is not left on timeout, so a charge in progress is not cut off.
            if (_FSM_聚形散气.currStateName == PlayerState_聚形散气_State.蓄力)
            {
                F_结束影身效果();
            }
            else
            {
                ChangeToState(Player_StateName_Type.正常移动);
            }
        }
    }
    public override void F_轻攻击Down()
    {
        if (_前摇结束)
        {
            ChangeToState(Player_StateName_Type.破隐一击);
        }
    }
    public override void F_喝酒()
    {
        if (!_前摇结束)
        {
            return;
        }
        _FSM_聚形散气.currState?.F_喝酒();
    }
    public override void F_翻滚()
    {
        if (!_前摇结束)
        {
            return;
        }
        _FSM_聚形散气.currState?.F_翻滚();
    }
    public override void F_跳跃Down()
    {
        if (!_前摇结束)
        {
            return;
        }
        _FSM_聚形散气.currState?.F_跳跃Down();
    }
    public override void F_重攻击Down()
    {
        if (!_前摇结束)
        {
            return;
        }
        _FSM_聚形散气.currState?.F_重攻击Down();
    }
    public override void F_重攻击Up()
    {
        if (!_前摇结束)
        {
            return;
        }
        _FSM_聚形散气.currState?.F_重攻击Up();
    }
}

public class PlayerState_聚形散气_Base : IState
{
    protected PlayerState_聚形散气 _PlayerState_聚形散气;
    public PlayerState_聚形散气_Base F_Init(PlayerState_聚形散气 playerState_聚形散气)
    {
        _PlayerState_聚形散气 = playerState_聚形散气;
        return this;
    }
    public virtual void OnEnter() { }
    public virtual void OnUpdate() { }
    public virtual void OnExit() { }
    public virtual void F_聚型散气_时间结束() { }
    public virtual void F_喝酒() { }
    public virtual void F_翻滚() { }
    public virtual void F_跳跃Down() { }
    public virtual void F_重攻击Down() { }
    public virtual void F_重攻击Up() { }
}

public class PlayerState_聚形散气_喝酒 : PlayerState_聚形散气_Base
{
    float _Timer;
    public override void OnEnter()
    {
        _PlayerState_聚形散气._Rb2D.velocity = Vector2.zero;
        _PlayerState_聚形散气._Ani.Play("喝酒");
        _PlayerState_聚形散气._Data._Curr酒--;
        // Heals a fraction of max life: max 1000 with _葫芦_恢复 0.3 adds 300, and the flask count
        // drops by one on every entry.
        _PlayerState_聚形散气._Data._Curr生命 += _PlayerState_聚形散气._Data._Max生命 * _PlayerState_聚形散气._Data._葫芦_恢复;

        AudioManager.Instance.F_Play_SFX_玩家_喝酒();
        _Timer = 0.55f;
    }
    public override void OnUpdate()
    {
        _Timer -= Time.deltaTime;
        // After 0.55 s, control returns to the 正常移动 sub-state.
        if (_Timer <= 0)
        {
            _PlayerState_聚形散气.F_FSM_聚形散气_ChangeState(PlayerState_聚形散气_State.正常移动);
        }
    }
    public override void OnExit()
    {
    }
}
