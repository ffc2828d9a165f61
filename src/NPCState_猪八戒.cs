/*
 * Base class for the companion's states. Init binds a state to its component and returns it so
 * registration can chain. BeAttack holds the shared hit reaction: it restores drag, records the
 * hit position and knockback for the hurt state, and restarts the red flash. It enters the hurt
 * state only for hits that stagger.
 */
using UnityEngine;
using DG.Tweening;
using BELTELIO;
public class NPCState_猪八戒 : IState
{
    protected NPCAI_猪八戒 _Mono_猪八戒;

    public virtual NPCState_猪八戒 Init(NPCAI_猪八戒 mono)
    {
        _Mono_猪八戒 = mono;
        return this;
    }

    public virtual void OnEnter() { }

    public virtual void OnExit() { }

    public virtual void OnUpdate() { }

    public virtual void BeAttack(AttackInfo attackInfo)
    {
        if (_Mono_猪八戒._Is虚幻)
            return;

        _Mono_猪八戒._Mono组件._Rb2D.drag = _Mono_猪八戒._StartDrag;
        Debug.Log(string.Format("<<{0}>>被攻击<<{1}>>", _Mono_猪八戒.name, attackInfo.atk_生命));

        _Mono_猪八戒._BeAttack_Pos = attackInfo.atk_Pos;

        _Mono_猪八戒._BeAttack_击退力度 = attackInfo.atk_击退力度;
        if (_Mono_猪八戒._Cor_受击变色 != null)
            _Mono_猪八戒.StopCoroutine(_Mono_猪八戒._Cor_受击变色);
        _Mono_猪八戒._Cor_受击变色 = _Mono_猪八戒.StartCoroutine(_Mono_猪八戒.Cor_受击变色());

        if (attackInfo.atk_有僵直)
            _Mono_猪八戒.ChangeState(EnemyStateName_Type.受击);
    }
}
