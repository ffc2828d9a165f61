/*
 * Airborne heavy attack using coefficients 1014. Entry turns the player toward the horizontal
 * input, dashes at 30 in the facing direction, sets knockback 8 and registers the hit callback.
 * Timing is left to base.OnUpdate, with _NextState set to 正常移动.
 */
using UnityEngine;

public class PlayerState_跳跃重击 : Player_StateBase
{
    private float _EnterDrag;

    public PlayerState_跳跃重击()
    {
        _Data_Player_招式系数 = MyDataManager.F_Get_Player_招式系数(1014);
    }

    public override void OnEnter()
    {
        _Data._Is腾空 = true;
        _Data._释放蓄力状态 = true;
        F_玩家转向(MyInputManager.Horizontal);
        _Rb2D.velocity = Vector2.zero;
        _Ani.SetTrigger("跳跃重击");
        // Set after F_玩家转向, so the dash follows the new facing.
        _Rb2D.velocity = new Vector2((_Data._朝向右边 ? 1 : -1) * 30, 0);
        _Timer = _Data._Dict_AniName_time["跳跃重击"];
        _NextState = Player_StateName_Type.正常移动;
        _Mono组件._C_攻击判断._击退力度 = 8;
        F_创建攻击命中回调(false);
    }

    public override void OnExit()
    {
        _Data._Is腾空 = false;
        _Data._释放蓄力状态 = false;
        // Removing the handler here stops hits landing after the state from still calling this
        // state's callback.
        _Mono组件._C_攻击判断._攻击命中回调 -= F_攻击命中回调;
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
    }
}
