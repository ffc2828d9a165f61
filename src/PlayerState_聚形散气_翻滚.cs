/*
 * Runs a fixed 0.315-second roll. Entry zeroes drag, launches the body, makes the player
 * unhittable, spends the roll's 气力 cost and disables collisions between layers 6 and 3. OnExit
 * undoes the drag, hittability and collision changes, and OnUpdate returns to 正常移动 when the timer
 * runs out.
 */
using DG.Tweening;
using UnityEngine;

public class PlayerState_聚形散气_翻滚 : PlayerState_聚形散气_Base
{
    private float _EnterDrag;

    private float _Timer;

    public override void OnEnter()
    {
        _EnterDrag = _PlayerState_聚形散气._EnterDrag;
        // Zero drag keeps the launch speed from decaying; OnExit restores the stored _EnterDrag
        // rather than the drag current before entry.
        _PlayerState_聚形散气._Rb2D.drag = 0;

        _PlayerState_聚形散气._Rb2D.velocity = Vector2.zero;
        _PlayerState_聚形散气._Ani.Play("翻滚");
        // With no input direction the roll is horizontal by facing, e.g. facing left at 翻滚速度 20
        // gives (-20, 0); otherwise _Dir is scaled as given, so its length also sets the speed.
        if (_PlayerState_聚形散气._Data._Dir == Vector2.zero)
        {
            _PlayerState_聚形散气._Rb2D.velocity =
                new Vector2((_PlayerState_聚形散气._Data._朝向右边 ? 1 : -1) * _PlayerState_聚形散气._翻滚速度, 0);
        }
        else
        {
            _PlayerState_聚形散气._Rb2D.velocity = _PlayerState_聚形散气._Data._Dir * _PlayerState_聚形散气._翻滚速度;
        }

        _PlayerState_聚形散气._Data._可以受击 = false;
        AudioManager.Instance.F_Play_SFX_玩家_跳跃_翻滚();

        _Timer = 0.315f;
        _PlayerState_聚形散气._Data._Curr气力 -= _PlayerState_聚形散气._Data_Player_招式系数_翻滚._气力消耗;
        // IgnoreLayerCollision is global, so it affects every object on layers 6 and 3 until
        // OnExit turns it back.
        Physics2D.IgnoreLayerCollision(6, 3, true);
    }

    public override void OnExit()
    {
        Physics2D.IgnoreLayerCollision(6, 3, false);
        _PlayerState_聚形散气._Rb2D.drag = _EnterDrag;
        _PlayerState_聚形散气._Data._可以受击 = true;
    }

    public override void OnUpdate()
    {
        _Timer -= Time.deltaTime;
        if (_Timer <= 0)
        {
            _PlayerState_聚形散气.F_FSM_聚形散气_ChangeState(PlayerState_聚形散气_State.正常移动);
        }
    }
}
