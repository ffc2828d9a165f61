/*
 * Timed jump on the main state base using coefficients 1013. It sets _Is腾空 for the jump's
 * duration, spends 气力 once on entry and returns to 正常移动 when the animation time runs out.
 */
using DG.Tweening;
using UnityEngine;
using BELTELIO;
using System;
using Object = UnityEngine.Object;

public class PlayerState_跳跃 : Player_StateBase
{
    private float _跳跃移动速度 = 5f;

    public PlayerState_跳跃()
    {
        _Data_Player_招式系数 = MyDataManager.F_Get_Player_招式系数(1013);
    }

    public override void OnEnter()
    {
        _Data._Is腾空 = true;
        _Ani.Play("跳跃");
        _Timer = _Data._Dict_AniName_time["跳跃"];
        _Data._Curr气力 -= _Data_Player_招式系数._气力消耗;
        AudioManager.Instance.F_Play_SFX_玩家_跳跃_翻滚();
    }

    public override void OnExit()
    {
        _Data._Is腾空 = false;
    }

    /// <summary>
    /// Air control runs each frame at the fixed _跳跃移动速度 of 5.
    /// </summary>
    public override void OnUpdate()
    {
        // 空中移动控制
        F_PlayerMove(_跳跃移动速度, false);

        _Timer -= Time.deltaTime;
        if (_Timer <= 0)
        {
            ChangeState(Player_StateName_Type.正常移动);
        }
    }

    /// <summary>
    /// Light and heavy attack both leave the jump at once for 跳跃重击 through ChangeToState, while the
    /// timed exit uses ChangeState.
    /// </summary>
    public override void F_轻攻击Down()
    {
        ChangeToState(Player_StateName_Type.跳跃重击);
    }

    public override void F_重攻击Down()
    {
        ChangeToState(Player_StateName_Type.跳跃重击);
    }
}
