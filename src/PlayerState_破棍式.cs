using BELTELIO;
using UnityEngine;

/// <summary>
/// The bean-paid heavy follow-up of 轻棍1/轻棍2 (the bean is taken by whoever switches here): a
/// forward thrust with a strong hit that cannot be interrupted.
/// </summary>
public class PlayerState_破棍式 : Player_StateBase
{
    public PlayerState_破棍式()
    {
        _Data_Player_招式系数 = MyDataManager.F_Get_Player_招式系数(1006);
    }

    public override void OnEnter()
    {
        _Ani.Play("破棍式");
        F_玩家转向(MyInputManager.Horizontal);
        _Rb2D.velocity = new Vector2((_Data._朝向右边 ? 1 : -1) * 12, 0);
        _Data._释放蓄力状态 = true;
        _Data._重攻击衔接切手技 = false;
        _Mono组件._C_攻击判断._击退力度 = 14f;
        F_创建攻击命中回调(true);
        AudioManager.Instance.F_Play_SFX_玩家_识破();
        _Timer = _Data._Dict_AniName_time["破棍式"];
        _NextState = Player_StateName_Type.正常移动;
        // After the thrust the combo goes on from its second hit.
        _Data._State_攻击连段_判定 = Player_StateName_Type.轻棍2;
        _Data._State_攻击连段_判定Timer = _Timer + 0.3f;
    }

    public override void OnExit()
    {
        _Data._释放蓄力状态 = false;
        _Mono组件._C_攻击判断._攻击命中回调 -= F_攻击命中回调;
    }

    public override void F_翻滚()
    {
        ChangeState(Player_StateName_Type.翻滚);
    }
}
