using BELTELIO;
using UnityEngine;

/// <summary>
/// The charged heavy strike. Each bean spent (from _释放豆子, 0 to 3) adds half of the move's
/// damage, stagger and knockback. Hits taken meanwhile are reduced and do not interrupt it.
/// </summary>
public class PlayerState_释放蓄力 : Player_StateBase
{
    private DataInfo_Player招式 _招式_基础;
    private int _豆子;

    public PlayerState_释放蓄力()
    {
        _招式_基础 = MyDataManager.F_Get_Player_招式系数(1007);
    }

    public override void OnEnter()
    {
        _豆子 = Mathf.Clamp(_Data._释放豆子, 0, _Data._Max豆子);
        _Data._释放豆子 = 0;
        float 倍率 = 1f + 0.5f * _豆子;
        _Data_Player_招式系数 = new DataInfo_Player招式
        {
            _伤害系数 = _招式_基础._伤害系数 * 倍率,
            _僵直伤害 = _招式_基础._僵直伤害 * 倍率,
            _击退力度 = _招式_基础._击退力度 * 倍率,
            _棍势值 = _招式_基础._棍势值,
            // The stamina went into the charge already.
            _气力消耗 = 0,
        };
        string 动画 = "蓄力重击_" + _豆子;
        _Ani.Play(动画);
        F_玩家转向(MyInputManager.Horizontal);
        _Rb2D.velocity = new Vector2((_Data._朝向右边 ? 1 : -1) * (4 + 3 * _豆子), 0);
        _Data._释放蓄力状态 = true;
        _Mono组件._C_攻击判断._击退力度 = _Data_Player_招式系数._击退力度;
        F_创建攻击命中回调(_豆子 > 0);
        AudioManager.Instance.F_Play_SFX_玩家_重攻击();
        _Timer = _Data._Dict_AniName_time[动画];
        _NextState = Player_StateName_Type.正常移动;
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
