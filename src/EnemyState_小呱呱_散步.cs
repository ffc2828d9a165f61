/*
 * Makes one 0.3 s hop at speed 6 toward a random point, which is also placed on _Tsf_移动目标, then
 * returns to 站立.
 */
using System;
using UnityEngine;

public class EnemyState_小呱呱_散步 : EnemyState_小呱呱
{
    Vector2 _targetPos;
    Vector2 _StartPos;
    Vector2 _DirSpeed;
    public override void OnEnter()
    {
        _Ani.Play("跳跃");
        _StartPos = _Mono.transform.position;
        if (_Mono组件._C_活动范围 != null)
        {
            _targetPos = _Mono组件._C_活动范围.F_得到范围内随机点();
        }
        else
        {
            // Without an activity area, the point lies in an ellipse around the spawn. For
            // example, an offset of (2,3.2) is squashed to (2,0.8), so the ellipse reaches 4
            // sideways and 1 up or down.
            Vector2 randomOffset = UnityEngine.Random.insideUnitCircle * 4f;
            randomOffset.y /= 4;
            _targetPos = _Data._StartPos + randomOffset;
        }

        var s = Mathf.Abs(_Mono.transform.localScale.x);
        //帧动画方向
        _Timer = 0.3f;
        // The direction runs from the current position to a point around the spawn, so a drifted
        // enemy hops back toward home.
        _DirSpeed = (_targetPos - _StartPos).normalized;
        _Mono.transform.localScale = new Vector3(_DirSpeed.x > 0 ? s : -s, s, s);

        _Rb2D.velocity = _DirSpeed * 6f;

        _Mono组件._Tsf_移动目标.transform.position = _targetPos;
    }

    public override void OnExit()
    {
    }

    public override void OnUpdate()
    {
        _Timer -= Time.deltaTime;
        if (_Timer < 0)
        {
            _Mono.ChangeState(EnemyStateName_Type.站立);
        }
    }
}
