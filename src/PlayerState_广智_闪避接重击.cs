using UnityEngine;

/// <summary>
/// The heavy strike out of a dodge: a dash forward with a hit.
/// </summary>
public class PlayerState_广智_闪避接重击 : PlayerState_广智_Base
{
    public override void OnEnter()
    {
        _广智._Data_Player_招式系数 = MyDataManager.F_Get_Player_招式系数(2006);
        _广智.F_设置攻击();
        F_攻击判断(true);
        _广智._释放蓄力状态 = true;
        _Rb2D.velocity = new Vector2((_Data._朝向右边 ? 1 : -1) * 18, 0);
        _Ani.Play("攻击_闪避接重击", 0, 0);
        _Timer = F_动画时长("攻击_闪避接重击");
        AudioManager.Instance.F_Play_SFX_玩家_重攻击();
    }

    public override void OnExit()
    {
        F_攻击判断(false);
        _广智._释放蓄力状态 = false;
    }
}
