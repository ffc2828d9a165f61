using BELTELIO;
using UnityEngine;

/// <summary>
/// One drink from the gourd: a share of max health back, then normal movement.
/// </summary>
public class PlayerState_喝酒 : Player_StateBase
{
    public override void OnEnter()
    {
        _Rb2D.velocity = Vector2.zero;
        _Ani.Play("喝酒");
        _Data._Curr酒--;
        _Data._Curr生命 += _Data._Max生命 * _Data._葫芦_恢复;
        AudioManager.Instance.F_Play_SFX_玩家_喝酒();
        _Timer = _Data._Dict_AniName_time["喝酒"];
        _NextState = Player_StateName_Type.正常移动;
    }

    public override void OnUpdate()
    {
        // Slow steps while drinking.
        F_PlayerMove(1.5f, false);
        base.OnUpdate();
    }

    public override void F_翻滚()
    {
        ChangeState(Player_StateName_Type.翻滚);
    }
}
