using UnityEngine;

/// <summary>
/// 广智 staggered by a hit: pushed away from it for a moment.
/// </summary>
public class PlayerState_广智_受击 : PlayerState_广智_Base
{
    public override void OnEnter()
    {
        Vector2 dir = (Vector2)_广智._Mono.transform.position - _广智._Mono._BeAttack_Pos;
        dir = dir == Vector2.zero ? new Vector2(_Data._朝向右边 ? -1 : 1, 0) : dir.normalized;
        _Rb2D.velocity = dir * _广智._Mono._BeAttack_击退力度;
        _Ani.Play("受击", 0, 0);
        _Timer = Mathf.Max(0.3f, F_动画时长("受击"));
    }
}
