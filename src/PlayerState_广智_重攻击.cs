using UnityEngine;

/// <summary>
/// 广智's heavy attack: with a full charge gauge the big strike (the gauge is spent), otherwise the
/// plain one. Hits taken meanwhile do not interrupt it.
/// </summary>
public class PlayerState_广智_重攻击 : PlayerState_广智_Base
{
    public override void OnEnter()
    {
        bool 大招 = _广智._Can大招;
        _广智._Data_Player_招式系数 = MyDataManager.F_Get_Player_招式系数(大招 ? 2005 : 2004);
        _广智.F_设置攻击();
        F_攻击判断(true);
        _广智._释放蓄力状态 = true;
        _广智.F_玩家转向(MyInputManager.Horizontal);
        _Rb2D.velocity = new Vector2((_Data._朝向右边 ? 1 : -1) * (大招 ? 14 : 8), 0);
        string 动画 = 大招 ? "攻击_大招" : "攻击_重击";
        if (大招)
        {
            _广智._Curr蓄力 = 0;
        }
        _Ani.Play(动画, 0, 0);
        _Timer = F_动画时长(动画);
        _广智._重击选项 = Enum_广智_重攻击.普通;
        AudioManager.Instance.F_Play_SFX_玩家_重攻击();
    }

    public override void OnExit()
    {
        F_攻击判断(false);
        _广智._释放蓄力状态 = false;
    }
}
