/*
 * Second light attack, using coefficients 1003 and following the 轻棍1 flow. It has a fixed lunge of
 * 6 with no buff added, knockback 7 and a combo window toward 轻棍3. Inputs queue a follow-up in
 * _NextState, which is acted on when the speed-scaled timer expires.
 */
using DG.Tweening;
using UnityEngine;
using BELTELIO;

public class PlayerState_轻棍2 : Player_StateBase
{
    private DataInfo_Player招式 _力竭系数;
    private DataInfo_Player招式 _力竭系数_气息不绝;
    
    public PlayerState_轻棍2()
    {
        _Data_Player_招式系数 = MyDataManager.F_Get_Player_招式系数(1003);
        _力竭系数 = MyDataManager.F_Get_Player_招式系数(1001);
        // A product with buff 102's per-level value, taken once at construction.
        _力竭系数_气息不绝 = _Data_Player_招式系数*MyDataManager.Instance._SOData_PlayerLevel.F_Geto_PlayerLevel_Buff(102)._每一级数值;

    }
    public override void OnEnter()
    {
        _Ani.Play("轻攻击2");
        _Rb2D.velocity = Vector2.zero;
        F_玩家转向(MyInputManager.Horizontal);
        _Rb2D.velocity = new Vector2((_Data._朝向右边 ? 1 : -1) * 6, 0);
        _Mono组件._C_攻击判断._击退力度 = 7f;
        // Short on 气力, the hit uses weakened coefficients, and the player gets a tip and the 力竭
        // sound.
        if (_Data._Curr气力 < _Data_Player_招式系数._气力消耗)
        {
            //气力消耗大于当前气力时-招式减弱
            if (MyDataManager.Instance.F_Get_PlayerLevel_BuffVal(102)>0.1f)
            {
                F_创建攻击命中回调(_力竭系数_气息不绝,false);
            }
            else
            {
                F_创建攻击命中回调(_力竭系数,false);
            }
            
            EventArgs_Player状态提示.Trigger("气力不足!",_Data._Mono组件._TipsUI);
            AudioManager.Instance.F_Play_SFX_玩家_力竭();
        }
        else
        {
            F_创建攻击命中回调(false);
        }

        // Buff 1201 of 0.5 gives 0.5: the timer halves and the animator plays at double speed;
        // values past 0.7 still clamp to 0.3.
        float 攻击速度 = Mathf.Clamp(1-MyDataManager.Instance.F_Get_PlayerLevel_BuffVal(1201),0.3f,1);
        _Timer = _Data._Dict_AniName_time["轻攻击2"]*攻击速度;
        _Ani.speed = 1 / 攻击速度;
        _NextState = Player_StateName_Type.正常移动;
        // The combo check stays open 0.3 s after the swing ends and points at 轻棍3.
        _Data._State_攻击连段_判定Timer = _Timer + 0.3f;
        _Data._State_攻击连段_判定 = Player_StateName_Type.轻棍3;
        _Data._重攻击衔接切手技 = true;
    }
    
    public override void F_攻击命中回调()
    {
        // Gain is 棍势值 times (1 + buff 1203), applied per hit callback.
        _Data._Curr蓄力 += _Data_Player_招式系数._棍势值*(1+MyDataManager.Instance.F_Get_PlayerLevel_BuffVal(1203));
    }

    public override void OnExit()
    {
        // Restores the animator speed that OnEnter scaled.
        _Ani.speed = 1;
        _Mono组件._C_攻击判断._攻击命中回调 -= F_攻击命中回调;
    }

    public override void OnUpdate()
    {
        _Timer -= Time.deltaTime;
        if (_Timer <= 0)
        {
            if (_NextState == Player_StateName_Type.破棍式)
            {
                ChangeToState(Player_StateName_Type.破棍式);
                // The queued 破棍式 spends one 豆子, which was checked when it was queued.
                _Data._Curr豆子 -= 1;
            }
            else if (_NextState == Player_StateName_Type.轻棍3)
            {
                ChangeToState(Player_StateName_Type.轻棍3);
            }
            else if (_NextState == Player_StateName_Type.精魄)
            {
                ChangeToState(Player_StateName_Type.精魄);
            }
            else
            {
                ChangeState(Player_StateName_Type.正常移动);
            }
        }
    }

    public override void F_精魄()
    {
        Debug.Log("尝试释放>>>>>精魄");
        // Only queues 精魄 when _IsOk_精魄 is true; otherwise it logs a warning and any earlier queued
        // input stays.
        if (_Data._IsOk_精魄)
        {
            _NextState = Player_StateName_Type.精魄;
            AudioManager.Instance.F_Play_SFX_玩家_精魄();
        }
        else
        {
            Debug.LogWarning("精魄 在冷却 或 未解锁");
        }
    }

    public override void F_轻攻击Down()
    {
        _NextState = Player_StateName_Type.轻棍3;
    }

    public override void F_重攻击Down()
    {
        // Without at least one 豆子 the heavy input is ignored and leaves _NextState unchanged.
        if (_Data._Curr豆子 >= 1)
        {
            _NextState = Player_StateName_Type.破棍式;
        }
    }

    public override void F_翻滚()
    {
        ChangeState(Player_StateName_Type.翻滚);
    }
}
