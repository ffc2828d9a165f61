using System.Collections.Generic;
using BELTELIO;
using UnityEngine;

/// <summary>
/// 黄眉 boss, fought in three bodies by C_Boss生成器_黄眉. The second phase adds moves, the golden
/// body and lightning rings. When the hero summons monkey clones, its next attack turns them.
/// </summary>
public class EnemyAI_黄眉 : EnemyAI_Boss
{
    public bool _开启固定出招 = false;
    public int _固定出招序号 = 1;
    [Header("二阶段: 多出插地, 金身, 横扫电圈, 戳锤电圈")]
    public bool _是二阶段 = true;

    public C_攻击判断 _C_小落雷_Prefab;
    public C_攻击判断 _C_大落雷_Prefab;
    public C_攻击判断 _C_电圈_Prefab;
    public C_攻击判断 _C_右半边电圈_Prefab;
    public C_攻击判断 _C_地裂_Prefab;
    public C_攻击判断 _C_自爆_Prefab;
    public C_攻击判断 _C_雷暴1_Prefab;
    public C_攻击判断 _C_雷暴2_Prefab;
    public C_攻击判断 _C_雷暴3_Prefab;
    public C_策反Test _C_策反Test_Prefab;

    public List<Transform> _Tsf_小落雷_戳锤;
    public Transform _Tsf_下砸_地裂;
    public Transform _Tsf_下砸_雷暴2;
    public Transform _Tsf_插地_雷暴3;
    public Transform _Tsf_跺脚_雷暴1;
    public Transform _Tsf_自爆;
    public Transform _Tsf_自爆Tsf_策反特效生成位置;

    [HideInInspector] public bool _无敌;
    [HideInInspector] public bool _金身;
    [HideInInspector] public bool _下次策反猴群;
    [HideInInspector] public List<EnemyAI_猴子猴孙> _List_猴子猴孙;

    public override void F_添加状态()
    {
        _FSM.AddState(EnemyStateName_Type.站立, new EnemyState_Boss_站立().Init(_Data));
        _FSM.AddState(EnemyStateName_Type.受击, new EnemyState_Boss_受击().Init(_Data));
        _FSM.AddState(EnemyStateName_Type.死亡, new EnemyState_Boss_死亡().Init(_Data));
        _FSM.AddState(EnemyStateName_Type.追击, new EnemyState_Boss_追击().Init(_Data));
        _FSM.AddState(EnemyStateName_Type.攻击, new EnemyState_黄眉_攻击().Init(_Data));
        BELTELIO_EventManager.Instance.Subscribe(EventArgs_玩家释放身外身法._EventID, F_玩家释放身外身法);
    }

    /// <summary>
    /// The spawner calls this on the first of the three bodies: that one fights in phase one.
    /// </summary>
    public override void F_特殊调用1()
    {
        _是二阶段 = false;
    }

    private void F_玩家释放身外身法(BELTELIO_EventArgs args)
    {
        _List_猴子猴孙 = (args as EventArgs_玩家释放身外身法)._猴子集合;
        _下次策反猴群 = true;
    }

    /// <summary>
    /// The golden body absorbs the next hit and breaks.
    /// </summary>
    public override void BeAttack(AttackInfo attackInfo)
    {
        if (_无敌 || _Data._Is死亡) return;
        if (_金身)
        {
            _金身 = false;
            AudioManager.Instance.F_Play_SFX_打铁_1();
            return;
        }
        base.BeAttack(attackInfo);
    }

    /// <summary>
    /// Only the last body (the one with the victory screen) gives the music back when it goes;
    /// the fight goes on after the first two.
    /// </summary>
    public override void F_关闭BossBGM()
    {
        if (_开启Boss死亡UI)
        {
            base.F_关闭BossBGM();
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        BELTELIO_EventManager.Instance.UnSubscribe(EventArgs_玩家释放身外身法._EventID, F_玩家释放身外身法);
    }
}
