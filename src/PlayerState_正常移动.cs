using BELTELIO;
using UnityEngine;

/// <summary>
/// Idle and walk. Every action starts from here: the light combo (continued while the combo window
/// is open), charge or 破棍式 on heavy attack, jump, roll, drink, and the spells, each spell only
/// when unlocked, off cooldown and with the mana it costs.
/// </summary>
public class PlayerState_正常移动 : Player_StateBase
{
    private float _移动速度;

    /// <summary>
    /// Radius around the hero in which 定身术 freezes enemies.
    /// </summary>
    public float _定身术范围 = 6f;

    private DataInfo_Player技能 _技能_定身术;
    private DataInfo_Player技能 _技能_聚形散气;
    private DataInfo_Player技能 _技能_化形;
    private DataInfo_Player技能 _技能_身外身法;

    public PlayerState_正常移动()
    {
        _移动速度 = MyDataManager.Instance._SOData_Player.正常移动速度;
        _技能_定身术 = MyDataManager.F_Get_Player_技能(101);
        _技能_聚形散气 = MyDataManager.F_Get_Player_技能(102);
        _技能_化形 = MyDataManager.F_Get_Player_技能(103);
        _技能_身外身法 = MyDataManager.F_Get_Player_技能(104);
    }

    public override void OnEnter()
    {
        // No time to wait out: any ChangeState from here goes through.
        _Timer = 0;
        _Data._可以受击 = true;
    }

    public override void OnUpdate()
    {
        // While 定身术 or 打坐 plays the hero stands; then running or standing takes over.
        AnimatorStateInfo info = _Ani.GetCurrentAnimatorStateInfo(0);
        if ((info.IsName("定身术") || info.IsName("打坐")) && info.normalizedTime < 1f) return;
        if (F_PlayerMove(_移动速度))
        {
            _Ani.Play("跑步");
        }
        else
        {
            _Ani.Play("站立");
        }
    }

    /// <summary>
    /// Inside the combo window the next hit of the combo follows, otherwise the combo starts over.
    /// </summary>
    public override void F_轻攻击Down()
    {
        if (_Data._State_攻击连段_判定Timer > 0)
        {
            ChangeToState(_Data._State_攻击连段_判定);
        }
        else
        {
            ChangeToState(Player_StateName_Type.轻棍1);
        }
    }

    /// <summary>
    /// Right after 轻棍1/轻棍2 a bean turns heavy attack into 破棍式; otherwise holding it charges.
    /// </summary>
    public override void F_重攻击Down()
    {
        if (_Data._重攻击衔接切手技 && _Data._State_攻击连段_判定Timer > 0 && _Data._Curr豆子 >= 1)
        {
            _Data._Curr豆子 -= 1;
            ChangeToState(Player_StateName_Type.破棍式);
            return;
        }
        ChangeToState(Player_StateName_Type.蓄力);
    }

    public override void F_跳跃Down()
    {
        if (F_气力足够())
        {
            ChangeToState(Player_StateName_Type.跳跃);
        }
    }

    public override void F_翻滚()
    {
        if (F_气力足够())
        {
            ChangeToState(Player_StateName_Type.翻滚);
        }
    }

    public override void F_喝酒()
    {
        if (_Data._Curr酒 <= 0)
        {
            EventArgs_Player状态提示.Trigger("葫芦空了!", _Mono组件._TipsUI);
            return;
        }
        ChangeToState(Player_StateName_Type.喝酒);
    }

    /// <summary>
    /// Freezes every enemy in range through I定身术 for the skill's time.
    /// </summary>
    public override void F_定身术()
    {
        if (!F_技能可用(MyDataManager.Instance._Data_SL._解锁_定身术, _Data._定身术TimerID, _技能_定身术))
        {
            return;
        }
        _Data._Curr法力 -= _技能_定身术._法力消耗;
        _Data.F_设置技能CD(_Data._定身术TimerID, _技能_定身术._冷却时间);
        _Rb2D.velocity = Vector2.zero;
        _Ani.Play("定身术");
        AudioManager.Instance.F_Play_SFX_玩家_定身术();
        foreach (Collider2D item in Physics2D.OverlapCircleAll(_Mono.transform.position, _定身术范围))
        {
            I定身术 target = item.GetComponentInParent<I定身术>();
            if (target != null)
            {
                target.F_定身(_技能_定身术._持续时间 + MyDataManager.Instance.F_Get_PlayerLevel_BuffVal(1401));
            }
        }
    }

    public override void F_隐身()
    {
        if (F_技能可用(MyDataManager.Instance._Data_SL._解锁_聚形散气, _Data._聚形散气TimerID, _技能_聚形散气))
        {
            ChangeToState(Player_StateName_Type.聚形散气);
        }
    }

    public override void F_猴子猴孙()
    {
        if (F_技能可用(MyDataManager.Instance._Data_SL._解锁_身外身法, _Data._身外身法TimerID, _技能_身外身法))
        {
            ChangeToState(Player_StateName_Type.身外身法);
        }
    }

    public override void F_化形()
    {
        if (F_技能可用(MyDataManager.Instance._Data_SL._解锁_化形_广智, _Data._化形TimerID, _技能_化形))
        {
            // The form itself spends no mana, so it is paid here.
            _Data._Curr法力 -= _技能_化形._法力消耗;
            ChangeToState(Player_StateName_Type.广智救我);
        }
    }

    public override void F_精魄()
    {
        if (_Data._IsOk_精魄)
        {
            ChangeToState(Player_StateName_Type.精魄);
            AudioManager.Instance.F_Play_SFX_玩家_精魄();
        }
        else
        {
            Debug.LogWarning("精魄 在冷却 或 未解锁");
        }
    }

    bool F_气力足够()
    {
        if (_Data._Curr气力 > 0)
        {
            return true;
        }
        EventArgs_Player状态提示.Trigger("气力不足!", _Mono组件._TipsUI);
        AudioManager.Instance.F_Play_SFX_玩家_力竭();
        return false;
    }

    /// <summary>
    /// Unlocked, off cooldown and enough mana; a locked spell does nothing, the others show why.
    /// </summary>
    bool F_技能可用(bool 已解锁, int timerID, DataInfo_Player技能 技能)
    {
        if (!已解锁)
        {
            return false;
        }
        if (!_Data.F_技能冷却结束(timerID))
        {
            EventArgs_Player状态提示.Trigger("冷却中...", _Mono组件._TipsUI);
            return false;
        }
        if (_Data._Curr法力 < 技能._法力消耗)
        {
            EventArgs_Player状态提示.Trigger("法力不足!", _Mono组件._TipsUI);
            return false;
        }
        return true;
    }
}
