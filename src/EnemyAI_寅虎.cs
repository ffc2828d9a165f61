using UnityEngine;

/// <summary>
/// 寅虎 boss. Besides the shared boss states it can stand firm (磐石): a hit taken while standing or
/// chasing may be parried instead, and every further hit during the parry window raises the
/// energy of the counter. A hit taken while frozen makes its next attack the vanish combo.
/// </summary>
public class EnemyAI_寅虎 : EnemyAI_Boss
{
    public GameObject _GO_磐石特效_Prefab;
    public GameObject _GO_蓄力特效_Prefab;
    public GameObject _GO_蓄力下劈特效_Prefab;
    [Header("站立或追击时被打, 触发磐石的几率")]
    public float _磐石几率 = 0.25f;

    [HideInInspector] public bool _可以磐石;
    [HideInInspector] public bool _触发磐石;
    [HideInInspector] public int _磐石能量;
    [HideInInspector] public bool _非受击死亡状态_定身中被攻击;

    /// <summary>
    /// Unlike other enemies the faction can change: the attack state sets 1 while the boss has
    /// vanished, so the hero's hits pass through, and 2 again when it reappears.
    /// </summary>
    private int _m阵营 = 2;
    public override int _阵营 { get => _m阵营; set => _m阵营 = value; }

    public override void F_添加状态()
    {
        _FSM.AddState(EnemyStateName_Type.站立, new EnemyState_Boss_站立().Init(_Data));
        _FSM.AddState(EnemyStateName_Type.受击, new EnemyState_Boss_受击().Init(_Data));
        _FSM.AddState(EnemyStateName_Type.死亡, new EnemyState_Boss_死亡().Init(_Data));
        _FSM.AddState(EnemyStateName_Type.追击, new EnemyState_Boss_追击().Init(_Data));
        _FSM.AddState(EnemyStateName_Type.攻击, new EnemyState_寅虎_攻击().Init(_Data));
    }

    public override void BeAttack(AttackInfo attackInfo)
    {
        if (_Data._Is死亡 || _Data._Is虚幻) return;

        var 状态 = _FSM.currStateName;
        bool 可格挡 = !_Is被定 && (状态 == EnemyStateName_Type.站立 || 状态 == EnemyStateName_Type.追击);
        if (_可以磐石 || (可格挡 && Random.value < _磐石几率))
        {
            // Parried: no damage; the attack state answers with 振刀 and a counter.
            _触发磐石 = true;
            AudioManager.Instance.F_Play_SFX_弹反();
            ChangeState(EnemyStateName_Type.攻击);
            return;
        }

        if (_Is被定 && 状态 != EnemyStateName_Type.受击 && 状态 != EnemyStateName_Type.死亡)
        {
            _非受击死亡状态_定身中被攻击 = true;
        }
        base.BeAttack(attackInfo);
    }

    /// <summary>
    /// Opens the vanish combo: the blade is drawn and any stagger built up so far is dropped.
    /// </summary>
    public void F_触发隐身()
    {
        _Data._Curr僵直数值 = 0;
        AudioManager.Instance.F_Play_SFX_拔刀();
    }
}
