/*
 * Registers the shared boss states with this boss's own attack state and hides the dark-shadow
 * effect at setup. With _生成时候蓄力攻击 set, the first Init leaves the model and its shadow fully
 * transparent and starts in the attack state. While _无敌 is set, every hit is dropped before the
 * shared boss handling sees it.
 */
using UnityEngine;

/// <summary>
/// 赤尻马猴 boss. Below a health share it grows wings once (second move set, tinted blade light);
/// it cannot be hurt while _无敌 is set during its dashes.
/// </summary>
public class EnemyAI_赤尻马猴 : EnemyAI_Boss
{
    public C_弹道_赤尻马猴_黑边血色剑气 _C_弹道_赤尻马猴_黑边血色剑气;
    public C_弹道_弓箭 _弹道_弓箭_幻影攻击;
    public Transform _Tsf_地上剑气;
    public Transform _Tsf_幻影攻击;
    public SpriteRenderer _SR_刀光;
    public SpriteRenderer _SR_黑影特效;
    public Color _二阶段刀光颜色 = new Color(1f, 0.2f, 0.2f);
    public float _生翼_透明度 = 0.6f;
    [Header("生成时隐形, 淡入后直接生翼")]
    public bool _生成时候蓄力攻击;

    [HideInInspector] public bool _可以转阶段_2 = true;
    [HideInInspector] public bool _是生翼状态;
    [HideInInspector] public bool _无敌;

    public override void Init()
    {
        // Read before base.Init runs, so the invisible start happens only when _已经进入初始化 was still
        // false at this call.
        bool 首次 = !_已经进入初始化;
        base.Init();
        if (首次 && _生成时候蓄力攻击)
        {
            // Model and shadow start at alpha 0, and the boss enters the attack state directly
            // instead of standing first.
            _Data._Mono组件._SR_Model.SetAlpha(0);
            _Data._Mono组件._SR_影子.SetAlpha(0);
            ChangeState(EnemyStateName_Type.攻击);
        }
    }

    public override void F_添加状态()
    {
        _FSM.AddState(EnemyStateName_Type.站立, new EnemyState_Boss_站立().Init(_Data));
        _FSM.AddState(EnemyStateName_Type.受击, new EnemyState_Boss_受击().Init(_Data));
        _FSM.AddState(EnemyStateName_Type.死亡, new EnemyState_Boss_死亡().Init(_Data));
        _FSM.AddState(EnemyStateName_Type.追击, new EnemyState_Boss_追击().Init(_Data));
        _FSM.AddState(EnemyStateName_Type.攻击, new EnemyState_赤尻马猴_攻击().Init(_Data));
        _SR_黑影特效.gameObject.SetActive(false);
    }

    public override void BeAttack(AttackInfo attackInfo)
    {
        // Returning here skips base.BeAttack entirely, so no damage, stagger or hit reaction
        // happens during the dash.
        if (_无敌) return;
        base.BeAttack(attackInfo);
    }
}
