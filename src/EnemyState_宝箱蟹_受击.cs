/*
 * Knocks it away from the hit point, faces the hit, and switches to 攻击 after 0.3 s, aiming at the
 * player on exit.
 */
using UnityEngine;

public class EnemyState_宝箱蟹_受击 : EnemyState_宝箱蟹
{
    public override void OnEnter()
    {
        _Ani.Play("受击");
        // Positions set only the sign: standing right of the hit with force 10 gives velocity
        // (10,0).
        _Rb2D.velocity = new Vector2(_Mono.transform.position.x > _Mono._BeAttack_Pos.x ? 1 : -1, 0) * _Mono._BeAttack_击退力度;
        _Mono.transform.localScale = new Vector3(_Mono._BeAttack_Pos.x > _Mono.transform.position.x ? -1 : 1, 1, 1);
        _Timer = 0.3f;
    }

    public override void OnExit()
    {
        _Mono.F_朝向玩家();
    }

    public override void OnUpdate()
    {
        _Timer -= Time.deltaTime;
        if (_Timer <= 0)
        {
            _Mono.ChangeState(EnemyStateName_Type.攻击);
        }
    }
}
