/*
 * Charging state for the 聚形散气 machine. While active it moves the player, drains 气力 per second and
 * builds 蓄力 until 豆子 reach their maximum. A release is requested by releasing heavy attack or by
 * 气力 reaching zero, but it is taken only after the entry timer has run out. OnExit unsubscribes
 * the 豆子 event, hides the charge effect and, unless _能保留豆子 was set during the charge, moves the 豆子
 * into _释放豆子.
 */
using BELTELIO;
using UnityEngine;

public class PlayerState_聚形散气_蓄力 : PlayerState_聚形散气_Base
{
    private bool _Is释放蓄力;  

    private float _移动速度_正常;
    private float _移动速度_疾奔;
    private float _当前移动速度;

    
    private DataInfo_Player招式 _Data_Player_招式系数;
    
    private float _Timer;// 避免松开按键的一瞬间 玩家来不及收到豆子

    public PlayerState_聚形散气_蓄力()
    {
        // Coefficients and both speeds are cached once at construction; the 疾奔 option reuses
        // 正常移动速度.
        _Data_Player_招式系数 = MyDataManager.F_Get_Player_招式系数(1011);
        _移动速度_正常 = MyDataManager.Instance._SOData_Player.蓄力移动速度;
        _移动速度_疾奔 = MyDataManager.Instance._SOData_Player.正常移动速度;
    }

    public override void OnEnter()
    {
        _PlayerState_聚形散气._Data._是影身蓄力 = true;
        _PlayerState_聚形散气._Mono组件._Player_蓄力特效.gameObject.SetActive(true);
        // Buff 103 above 0.1 picks the faster of the two cached speeds for this charge.
        if (MyDataManager.Instance.F_Get_PlayerLevel_BuffVal(103) > 0.1f)
        {
            _当前移动速度 = _移动速度_疾奔;
            Debug.LogError($"蓄力>>疾奔>>{_当前移动速度}");
        }
        else
        {
            _当前移动速度 = _移动速度_正常;
            Debug.LogError($"蓄力>>正常>>{_当前移动速度}");
        }
        
        _Is释放蓄力 = false; // 状态开始时,默认是蓄力状态
        _Timer = 0.4f;
        // Reset on every entry, so 豆子 are kept only if other code sets this during the current
        // charge.
        _PlayerState_聚形散气._Data._能保留豆子 = false;
        // Paired with the UnSubscribe in OnExit; without it F_豆子变化时 would keep playing sounds
        // after the state ends.
        BELTELIO_EventManager.Instance.Subscribe(EventArgs_Player_豆子_Change._EventID,F_豆子变化时);
    }

    public void F_豆子变化时(BELTELIO_EventArgs args)
    {
        if (((EventArgs_Player_豆子_Change)args)._当前Val != 0)
        {
            AudioManager.Instance.F_Play_SFX_玩家_蓄力加豆子时();
        }
    }

    public override void OnExit()
    {
        BELTELIO_EventManager.Instance.UnSubscribe(EventArgs_Player_豆子_Change._EventID, F_豆子变化时);
        _PlayerState_聚形散气._Mono组件._Player_蓄力特效.gameObject.SetActive(false);
        
        if (!_PlayerState_聚形散气._Data._能保留豆子)
        {
            _PlayerState_聚形散气._Data._释放豆子 = _PlayerState_聚形散气._Data._Curr豆子;
            _PlayerState_聚形散气._Data._Curr豆子 = 0;
            _PlayerState_聚形散气._Data._Curr蓄力 = 0;
        }
        
    }

    public override void OnUpdate()
    {
        if (_PlayerState_聚形散气.F_PlayerMove(_当前移动速度))
        {
            _PlayerState_聚形散气._Ani.Play("跑步");
        }
        else
        {
            _PlayerState_聚形散气._Ani.Play("站立");
        }

        _Timer -= Time.deltaTime;
        // Both conditions are needed: a release requested 0.1 s after entry still fires only once
        // the 0.4 s timer expires.
        if (_Is释放蓄力 && _Timer <= 0)
        {
            _PlayerState_聚形散气.ChangeToState(Player_StateName_Type.释放蓄力);
        }

        _PlayerState_聚形散气._Data._Curr气力 -= _Data_Player_招式系数._气力消耗 * Time.deltaTime;
        if (_PlayerState_聚形散气._Data._Curr气力 <= 0)
        {
            _Is释放蓄力 = true;
        }

        // Uses != rather than <, so 蓄力 stops growing only when 豆子 equal _Max豆子 exactly.
        if (_PlayerState_聚形散气._Data._Curr豆子 != _PlayerState_聚形散气._Data._Max豆子)
        {
            // A per-second rate: 棍势值 10 plus 额外速度 5 adds 15 蓄力 per second.
            _PlayerState_聚形散气._Data._Curr蓄力 += (_Data_Player_招式系数._棍势值 + _PlayerState_聚形散气._Data._蓄力额外速度) * Time.deltaTime;
        }

    }

    public override void F_重攻击Up()
    {
        _Is释放蓄力 = true;
    }

    public override void F_翻滚()
    {
        _PlayerState_聚形散气._Mono组件._Player_蓄力特效.gameObject.SetActive(false);
        // The roll goes to this machine or to the main one depending on _Is聚形散气.
        if (_PlayerState_聚形散气._Data._Is聚形散气)
        {
            _PlayerState_聚形散气.F_FSM_聚形散气_ChangeState(PlayerState_聚形散气_State.翻滚);
        }
        else
        {
            _PlayerState_聚形散气.ChangeToState(Player_StateName_Type.翻滚);
        }
        
    }
}
