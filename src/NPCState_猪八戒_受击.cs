/*
 * Hurt state: on entry it knocks the character horizontally away from the attacker at the recorded
 * knockback force and turns it to face the attacker. It returns to standing after 0.25 s.
 */
using BELTELIO;
using UnityEngine;
public class NPCState_猪八戒_受击 : NPCState_猪八戒
{
    private float _Timer;

    public override void OnEnter()
    {
        _Mono_猪八戒._Ani.Play("受击");
        // If the attacker's x equals the character's, the normalized vector is zero and there is
        // no knockback.
        _Mono_猪八戒._Mono组件._Rb2D.velocity = new Vector2(_Mono_猪八戒.transform.position.x - _Mono_猪八戒._BeAttack_Pos.x, 0).normalized * _Mono_猪八戒._BeAttack_击退力度;
        _Mono_猪八戒.F_玩家转向(_Mono_猪八戒._BeAttack_Pos.x - _Mono_猪八戒.transform.position.x);
        _Timer = 0.25f;
    }

    public override void OnExit()
    {

    }

    public override void OnUpdate()
    {
        _Timer -= Time.deltaTime;
        if (_Timer <= 0)
        {
            _Mono_猪八戒.ChangeState(EnemyStateName_Type.站立);
        }
    }
}
