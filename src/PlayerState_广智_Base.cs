using BELTELIO;
using UnityEngine;

/// <summary>
/// Base of the 广智 form's sub-states. They run inside PlayerState_广智救我 (its _FSM_广智), act on
/// the 广智 model's Animator and hit box, and move the hero's body.
/// </summary>
public class PlayerState_广智_Base : IState
{
    protected PlayerState_广智救我 _广智;
    protected float _Timer;

    public PlayerState_广智_Base Init(PlayerState_广智救我 owner)
    {
        _广智 = owner;
        return this;
    }

    public Player_StateData _Data => _广智._Data;
    public EnemyMono组件 _Mono组件_广智 => _广智._Mono组件._Mono组件_广智;
    public Animator _Ani => _Mono组件_广智._Ani;
    public Rigidbody2D _Rb2D => _广智._Mono组件._Rb2D;

    public float F_动画时长(string name)
    {
        return _广智._Dict_Anis_name_time.TryGetValue(name, out float t) ? t : 0.5f;
    }

    /// <summary>
    /// The time gauge ran out: the form ends.
    /// </summary>
    protected bool F_检查时间结束()
    {
        if (_广智._Curr神力 <= 0)
        {
            _广智.F_广智_ChangeState(TypeName_广智.时间结束);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Switches 广智's hit box on anew (a new swing) or off.
    /// </summary>
    protected void F_攻击判断(bool 开启)
    {
        GameObject hitBox = _Mono组件_广智._C_攻击判断.gameObject;
        hitBox.SetActive(false);
        if (开启)
        {
            hitBox.SetActive(true);
        }
    }

    public virtual void OnEnter() { }
    public virtual void OnExit() { }

    /// <summary>
    /// Once _Timer has run out: back to 正常移动, or out of the form if the gauge is empty.
    /// </summary>
    public virtual void OnUpdate()
    {
        _Timer -= Time.deltaTime;
        if (_Timer > 0) return;
        if (F_检查时间结束()) return;
        _广智.F_广智_ChangeState(TypeName_广智.正常移动);
    }

    public virtual void F_轻攻击() { }
    public virtual void F_重攻击Down() { }
    public virtual void F_翻滚() { }
    public virtual void F_化形() { }
}
