/*
 * Aims at the player and plays 攻击 for its clip length from _Dict_Anis_name_time, then returns to
 * 散步.
 */
using BELTELIO;
using UnityEngine;

public class EnemyState_宝箱蟹_攻击 : EnemyState_宝箱蟹
{
    private bool _IsOK_攻击冲击力;
    private float _攻击冲击力Timer;

    public override void OnEnter()
    {
        _Mono.F_朝向玩家();
        _Data._Mono.transform.localScale = new Vector3(_Mono._Dir.x < 0 ? 1 : -1, 1, 1);

        _Ani.Play("攻击");
        _Timer = _Data._Dict_Anis_name_time["攻击"];
        _IsOK_攻击冲击力 = false;
        _攻击冲击力Timer = 0;

    }

    public override void OnExit()
    {
 
    }

    public override void OnUpdate()
    {
        _Timer -= Time.deltaTime;
        if (!_IsOK_攻击冲击力)
        {
            _攻击冲击力Timer += Time.deltaTime;
            if (_攻击冲击力Timer > 0.15f)
            {
                _IsOK_攻击冲击力 = true;
                _Rb2D.velocity = new Vector2((_Mono._Dir.x > 0 ? 1 : -1) * 8, 0);
            }
        }

        if (_Timer < 0)
        {
            _Mono.ChangeState(EnemyStateName_Type.散步);
        }
    }
}
