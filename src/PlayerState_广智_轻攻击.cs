/*
 * Each entry runs one hit of 广智's light combo: it sets that hit's move factor and cost, opens the
 * hit box, dashes forward and plays the hit's animation. A light press during the swing makes the
 * state re-enter itself for the next hit, and each landed hit adds 10 charge.
 */
using UnityEngine;

/// <summary>
/// 广智's three-hit combo (_轻攻击序号 1..3); each hit leaves a short window for the next one and
/// builds the form's charge.
/// </summary>
public class PlayerState_广智_轻攻击 : PlayerState_广智_Base
{
    private bool _继续;

    public override void OnEnter()
    {
        int 序号 = Mathf.Clamp(_广智._轻攻击序号, 1, 3);
        _广智._Data_Player_招式系数 = MyDataManager.F_Get_Player_招式系数(2000 + 序号);
        _广智.F_设置攻击();
        F_攻击判断(true);
        _广智.F_玩家转向(MyInputManager.Horizontal);
        _Rb2D.velocity = new Vector2((_Data._朝向右边 ? 1 : -1) * 6, 0);
        string 动画 = "攻击_" + 序号;
        _Ani.Play(动画, 0, 0);
        _Timer = F_动画时长(动画);
        _继续 = false;
        // Removing first means re-entering for the next hit never subscribes the callback twice.
        _Mono组件_广智._C_攻击判断._攻击命中回调 -= F_攻击命中回调;
        _Mono组件_广智._C_攻击判断._攻击命中回调 += F_攻击命中回调;
        // Moves the index on as 1→2, 2→3, 3→1 for the next entry.
        _广智._轻攻击序号 = 序号 % 3 + 1;
        // If this window, 0.4 s past the swing, runs out, the outer state resets the index to 1.
        _广智._广智State_攻击连段_判定Timer = _Timer + 0.4f;
        AudioManager.Instance.F_Play_SFX_玩家_轻攻击();
    }

    void F_攻击命中回调()
    {
        _广智._Curr蓄力 += 10f;
    }

    public override void OnExit()
    {
        F_攻击判断(false);
        _Mono组件_广智._C_攻击判断._攻击命中回调 -= F_攻击命中回调;
    }

    public override void OnUpdate()
    {
        _Timer -= Time.deltaTime;
        if (_Timer > 0) return;
        if (F_检查时间结束()) return;
        if (_继续)
        {
            // Re-entering runs the next hit of the combo.
            _广智.F_广智_ChangeState(TypeName_广智.轻攻击);
        }
        else
        {
            _广智.F_广智_ChangeState(TypeName_广智.正常移动);
        }
    }

    public override void F_轻攻击()
    {
        _继续 = true;
    }

    public override void F_翻滚()
    {
        _广智.F_广智_ChangeState(TypeName_广智.闪避);
    }
}
