/*
 * First light attack, using coefficients 1002. Entry lunges and sets knockback, registers a
 * weakened hit callback when 气力 is below the move's cost, and scales the timer and animator speed
 * by buff 1201. Inputs during the swing only set _NextState; when the timer expires OnUpdate acts
 * on it, so the last valid input wins. OnExit restores animator speed and detaches the hit
 * callback.
 */
using DG.Tweening;
using UnityEngine;
using BELTELIO;

public class PlayerState_轻棍1 : Player_StateBase
{
    
    
    private DataInfo_Player招式 _力竭系数;
    private DataInfo_Player招式 _力竭系数_气息不绝;

    public PlayerState_轻棍1() {
        _Data_Player_招式系数 = MyDataManager.F_Get_Player_招式系数(1002);
        _力竭系数 = MyDataManager.F_Get_Player_招式系数(1001);
        // Computed once at construction from the per-level value of buff 102, so later changes to
        // that value are not picked up.
        _力竭系数_气息不绝 = _Data_Player_招式系数*MyDataManager.Instance._SOData_PlayerLevel.F_Geto_PlayerLevel_Buff(102)._每一级数值;
    }
    public override void OnEnter()
    {
        _Ani.Play("轻攻击1");
        _Rb2D.velocity = Vector2.zero;
        F_玩家转向(MyInputManager.Horizontal);
        // Lunge speed is 6 plus buff 1202 in the direction just chosen by F_玩家转向.
        _Rb2D.velocity = new Vector2((_Data._朝向右边 ? 1 : -1) *
                                     (6f+MyDataManager.Instance.F_Get_PlayerLevel_BuffVal(1202)), 0);
        _Mono组件._C_攻击判断._击退力度 = 6f;
        // Short on 气力, the hit uses 力竭 coefficients, or the 气息不绝 set when buff 102 exceeds 0.1.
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

        // Buff 1201 of 0.2 gives 0.8, so the timer is 80% of the clip length and the animator runs
        // at 1.25; the clamp caps the speed-up at about 3.33.
        float 攻击速度 = Mathf.Clamp(1-MyDataManager.Instance.F_Get_PlayerLevel_BuffVal(1201),0.3f,1);
        _Timer = _Data._Dict_AniName_time["轻攻击1"]*攻击速度;
        _Ani.speed = 1 / 攻击速度;
        _NextState = Player_StateName_Type.正常移动;
        // The combo window lasts 0.3 s beyond the end of the swing.
        _Data._State_攻击连段_判定Timer = _Timer + 0.3f;
        _Data._State_攻击连段_判定 = Player_StateName_Type.轻棍2;
        _Data._重攻击衔接切手技 = true;
    }
    
    public override void F_攻击命中回调()
    {
        // Buff 1203 scales the gain: 棍势值 10 with a buff of 0.5 adds 15.
        _Data._Curr蓄力 += _Data_Player_招式系数._棍势值*(1+MyDataManager.Instance.F_Get_PlayerLevel_BuffVal(1203));
    }

    public override void OnExit()
    {
        // Undoes the speed change made in OnEnter so the next state's animation plays normally.
        _Ani.speed = 1;
        _Mono组件._C_攻击判断._攻击命中回调 -= F_攻击命中回调;
    }

    public override void OnUpdate()
    {
        _Timer -= Time.deltaTime;
        if (_Timer <= 0)
        {
            // Checked in this order, but only one value is ever stored, so the most recent input
            // decides.
            if (_NextState == Player_StateName_Type.破棍式)
            {
                ChangeToState(Player_StateName_Type.破棍式);
                // A 破棍式 follow-up costs one 豆子, which F_重攻击Down required to be present when
                // queued.
                _Data._Curr豆子 -= 1;
            }
            else if (_NextState == Player_StateName_Type.轻棍2)
            {
                ChangeToState(Player_StateName_Type.轻棍2);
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

    public override void F_轻攻击Down()
    {
        _NextState = Player_StateName_Type.轻棍2;
    }

    public override void F_精魄()
    {
        Debug.Log("尝试释放>>>>>精魄");
        // The sound plays at queue time, even if a later input replaces _NextState.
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

    public override void F_重攻击Down()
    {
        if (_Data._Curr豆子 >= 1)
        {
            _NextState = Player_StateName_Type.破棍式;
        }
    }


    /// <summary>
    /// Rolling cancels the swing immediately instead of waiting for the timer.
    /// </summary>
    public override void F_翻滚()
    {
        ChangeState(Player_StateName_Type.翻滚);
    }
}
