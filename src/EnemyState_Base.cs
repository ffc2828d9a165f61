using System.Collections;
using System.Collections.Generic;
using BELTELIO;
using UnityEngine;
/// <summary>
/// Shared base for enemy states. Its accessors all go through the state data.
/// </summary>
public class EnemyState_Base<TAI, TState, TStateData> : BELTELIO_State<TState, TStateData>
    where TAI : EnemyAI_Base<TAI, TState, TStateData>
    where TState : EnemyState_Base<TAI, TState, TStateData>
    where TStateData : Enemy_StateData_Base<TAI, TState, TStateData>
{
    public TAI _Mono
    {
        get { return _Data._Mono; }
    }
    public EnemyMono组件 _Mono组件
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

    protected float _Timer;

    public void ChangeState(EnemyStateName_Type stateName)
    {
        _Mono.ChangeState(stateName);
    }
    /// <summary>
    /// Waits time seconds but does not count down while the enemy is 被定. With time at zero or
    /// below it ends without yielding.
    /// </summary>
    public IEnumerator Cor_用于子类延迟等待(float time)
    {
        while (time > 0)
        {
            if (!_Mono._Is被定)
            {
                time -= Time.deltaTime;
            }
            yield return null;
        }
    }
}
