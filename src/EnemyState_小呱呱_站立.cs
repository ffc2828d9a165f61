using UnityEngine;

/// <summary>
/// Stands for the data's stand time, then attacks a target in attack range, hops after one in
/// sight, or wanders.
/// </summary>
public class EnemyState_小呱呱_站立 : EnemyState_小呱呱
{
    public override void OnEnter()
    {
        _Ani.Play("站立");
        _Rb2D.velocity = Vector2.zero;
        _Timer = Random.Range(_Data._站立时间_x, _Data._站立时间_y);
    }

    public override void OnUpdate()
    {
        _Timer -= Time.deltaTime;
        if (_Timer > 0) return;

        if (_Data._攻击范围有敌人)
        {
            ChangeState(EnemyStateName_Type.攻击);
        }
        else if (_Data._视野范围有敌人)
        {
            ChangeState(EnemyStateName_Type.追击);
        }
        else
        {
            ChangeState(EnemyStateName_Type.散步);
        }
    }
}
