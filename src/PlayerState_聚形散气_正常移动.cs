/*
 * Ordinary ground movement for the 聚形散气 machine: each frame moves the player at a speed read on
 * entry and plays 跑步 or 站立 depending on whether F_PlayerMove reports movement. Input handlers
 * switch to 喝酒, 翻滚, 跳跃 or 蓄力, the first and last only when their conditions hold.
 */
using DG.Tweening;
using BELTELIO;
using UnityEngine;

public class PlayerState_聚形散气_正常移动 : PlayerState_聚形散气_Base
{
    private float _移动速度;

    public override void OnEnter()
    {
        _移动速度 = MyDataManager.Instance._SOData_Player.正常移动速度;
    }

    public override void OnUpdate()
    {
        if (_PlayerState_聚形散气.F_PlayerMove(_移动速度))
        {
            _PlayerState_聚形散气._Ani.Play("跑步");
        }
        else
        {
            _PlayerState_聚形散气._Ani.Play("站立");
        }
    }

    public override void OnExit()
    {
    }

    public override void F_喝酒()
    {
        // With zero or less 酒 the input is ignored and the player stays in this state.
        if (_PlayerState_聚形散气._Data._Curr酒 <= 0)
        {
            return;
        }

        _PlayerState_聚形散气.F_FSM_聚形散气_ChangeState(PlayerState_聚形散气_State.喝酒);
    }

    public override void F_翻滚()
    {
        _PlayerState_聚形散气.F_FSM_聚形散气_ChangeState(PlayerState_聚形散气_State.翻滚);
    }

    public override void F_跳跃Down()
    {
        _PlayerState_聚形散气.F_FSM_聚形散气_ChangeState(PlayerState_聚形散气_State.跳跃);
    }

    public override void F_重攻击Down()
    {
        // Charging is reachable from here only while buff 107 exceeds 0.1; otherwise heavy attack
        // does nothing.
        if (MyDataManager.Instance.F_Get_PlayerLevel_BuffVal(107) > 0.1f)
        {
            _PlayerState_聚形散气.F_FSM_聚形散气_ChangeState(PlayerState_聚形散气_State.蓄力);
        }
    }
}
