using BELTELIO;
using UnityEngine;

/// <summary>
/// Leaving 聚形散气 with a light attack: a strong surprise strike, then normal movement.
/// </summary>
public class PlayerState_破隐一击 : Player_StateBase
{
    public PlayerState_破隐一击()
    {
        _Data_Player_招式系数 = MyDataManager.F_Get_Player_招式系数(1008);
    }

    public override void OnEnter()
    {
        _Ani.Play("破隐一击");
        F_玩家转向(MyInputManager.Horizontal);
        _Rb2D.velocity = new Vector2((_Data._朝向右边 ? 1 : -1) * 15, 0);
        _Mono组件._C_攻击判断._击退力度 = 15f;
        F_创建攻击命中回调(true);
        AudioManager.Instance.F_Play_SFX_破隐一击();
        _Timer = _Data._Dict_AniName_time["破隐一击"];
        _NextState = Player_StateName_Type.正常移动;
    }

    public override void OnExit()
    {
        _Mono组件._C_攻击判断._攻击命中回调 -= F_攻击命中回调;
    }
}
