using UnityEngine;

/// <summary>
/// One 0.3 s hop toward the target, then stand. A hop whose straight line is blocked counts toward
/// the twelve blocked moves that send the hopper home, and goes off to one side instead.
/// </summary>
public class EnemyState_小呱呱_追击 : EnemyState_小呱呱
{
    public override void OnEnter()
    {
        Vector2 pos = _Mono.transform.position;
        Vector2 target = _Data._Pos_追击目标位置;
        _Timer = 0.3f;
        if ((target - pos).magnitude < 0.1f)
        {
            _Rb2D.velocity = Vector2.zero;
            return;
        }

        bool 撞墙 = _Mono.F_判断撞墙次数是否增加(pos, target, out Vector2 dir);
        // The twelfth blocked move has already sent it home and changed state.
        if (_Data._Is虚幻) return;
        if (撞墙)
        {
            dir = dir.Rotate(Random.value < 0.5f ? 90f : -90f);
        }

        _Ani.Play("跳跃");
        var s = Mathf.Abs(_Mono.transform.localScale.x);
        _Mono.transform.localScale = new Vector3(dir.x > 0 ? s : -s, s, s);
        _Rb2D.velocity = dir * 6f;
        _Mono组件._Tsf_移动目标.position = target;
    }

    public override void OnUpdate()
    {
        _Timer -= Time.deltaTime;
        if (_Timer < 0)
        {
            ChangeState(_Data._攻击范围有敌人 ? EnemyStateName_Type.攻击 : EnemyStateName_Type.站立);
        }
    }
}
