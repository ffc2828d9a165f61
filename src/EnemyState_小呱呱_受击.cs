/*
 * Knocks 小呱呱 away from the hit point, turns it toward the hit, and returns to 站立 after 0.3 s.
 */
using BELTELIO;
using UnityEngine;

public class EnemyState_小呱呱_受击 : EnemyState_小呱呱
{
    public override void OnEnter()
    {
        _Ani.Play("受击");
        _Rb2D.velocity = new Vector2(_Mono.transform.position.x > _Mono._BeAttack_Pos.x ? 1 : -1, 0) * _Mono._BeAttack_击退力度;

        // The absolute x scale keeps the model size and only the sign flips: scale x -2 with the
        // hit on the right becomes (2,2,2).
        var s = Mathf.Abs(_Mono.transform.localScale.x);
        _Mono.transform.localScale = new Vector3(_Mono._BeAttack_Pos.x > _Mono.transform.position.x ? s : -s, s, s);
        _Timer = 0.3f;
    }

    public override void OnExit()
    {
             
    }

    public override void OnUpdate()
    {
        _Timer -= Time.deltaTime;
        if (_Timer <= 0)
        {
            _Mono.ChangeState(EnemyStateName_Type.站立);
        }
    }
}
