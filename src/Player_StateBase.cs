/*
 * Base for player states on the BELTELIO state machine, with shared data in _Data. It offers
 * shortcuts to the controller and components, and a default timed state that switches to
 * _NextState after one second. It also sets up attacks by writing damage into the hitbox and
 * subscribing a hit callback that grants 蓄力. Input handlers are empty virtuals that derived states
 * override, and BeAttack forwards damage to the shared data by default.
 */
using BELTELIO;
using UnityEngine;

public class Player_StateBase : BELTELIO_State<Player_StateBase, Player_StateData>
{
    public float _Timer;

    public DataInfo_Player招式 _Data_Player_招式系数;

    public DataInfo_Player技能 _Data_Player_技能;

    public Player_StateName_Type _NextState;

    public bool _Is继续跳跃;

    public bool _Is继续翻滚;

    public PlayerController _Mono
    {
        get { return _Data._Mono; }
    }

    public PlayerMono组件 _Mono组件
    {
        get { return _Data._Mono组件; }
    }

    public Rigidbody2D _Rb2D
    {
        get { return _Mono组件._Rb2D; }
    }

    public Animator _Ani
    {
        get { return _Mono组件._Ani; }
    }

    public void ChangeToState(Player_StateName_Type state)
    {
        _Mono.ChangeToState(state);
    }

    public void ChangeState(Player_StateName_Type state)
    {
        _Mono.ChangeState(state);
    }
    
    public bool F_PlayerMove(float speed , bool can转向 = true)
    {
        return _Mono.F_PlayerMove(speed, can转向);
    }

    public void F_玩家转向(float x)
    {
        _Mono.F_玩家转向(x);
    }

    public override void OnEnter()
    {
        // Default is one second, then 正常移动; derived states can change _Timer or _NextState after
        // calling base.
        _Timer = 1f;
        _NextState = Player_StateName_Type.正常移动;
    }

    public override void OnExit()
    {
    }

    public override void OnUpdate()
    {
        // Once the timer reaches zero, the state requests _NextState on each update until the
        // controller switches it.
        _Timer -= Time.deltaTime;
        if (_Timer <= 0f)
        {
            ChangeState(_NextState);
        }
    }

    public virtual void F_创建攻击命中回调(bool 是强破坏力 = false)
    {
        // Uses the move coefficient currently stored on the state.
        F_创建攻击命中回调(_Data_Player_招式系数, 是强破坏力);
    }

    public virtual void F_创建攻击命中回调(DataInfo_Player招式 招式系数, bool 是强破坏力 = false)
    {
        // Damage = player 攻击力 × 伤害系数; the move's 气力消耗 is spent up front, before any hit.
        _Mono组件._C_攻击判断._伤害 = _Data._攻击力 * 招式系数._伤害系数;
        _Data._Curr气力 -= 招式系数._气力消耗;
        // Each call subscribes F_攻击命中回调 so that a landed hit grants 蓄力.
        _Mono组件._C_攻击判断._攻击命中回调 +=
            F_攻击命中回调;
        _Mono组件._C_攻击判断._僵直伤害 = 招式系数._僵直伤害;
        _Mono组件._C_攻击判断._是强破坏力 = 是强破坏力;
    }

    public virtual void F_攻击命中回调()
    {
        // Reads _Data_Player_招式系数 at hit time, not the coefficient passed to F_创建攻击命中回调.
        _Data._Curr蓄力 += _Data_Player_招式系数._棍势值;
    }

    /// <summary>
    /// Input and skill hooks do nothing unless a derived state overrides them.
    /// </summary>
    public virtual void F_喝酒()
    {
    }

    public virtual void F_棍花Down()
    {
    }

    public virtual void F_棍花Up()
    {
    }

    public virtual void F_跳跃Down()
    {
    }

    public virtual void F_跳跃Up()
    {
    }

    public virtual void F_轻攻击Down()
    {
    }

    public virtual void F_轻攻击Up()
    {
    }

    public virtual void F_重攻击Down()
    {
    }

    public virtual void F_重攻击Up()
    {
    }

    public virtual void F_翻滚()
    {
    }

    public virtual void F_定身术()
    {
    }

    public virtual void F_隐身()
    {
    }

    public virtual void F_猴子猴孙()
    {
    }

    public virtual void F_化形()
    {
    }

    public virtual void F_精魄()
    {
    }

    public virtual void F_装备AK()
    {
    }

    public virtual void F_出租云()
    {
    }

    public virtual void F_拿起爆竹()
    {
    }

    public virtual void F_特殊操作_1()
    {
    }

    public virtual void F_外部施加跳跃高度(float 高度)
    {
    }

    public virtual void BeAttack(AttackInfo attackInfo)
    {
        // Damage goes to the shared player data; the 广智 state overrides this to spend its own 生命.
        _Data.BeAttack(attackInfo);
    }
}
