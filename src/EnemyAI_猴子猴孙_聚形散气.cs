using UnityEngine;

/// <summary>
/// The decoy 聚形散气 leaves where the hero stood: it looks like the hero, and enemies in range go
/// for it (it counts as a non-hero target of theirs) while the hero is hidden. F_销毁 ends it.
/// </summary>
public class EnemyAI_猴子猴孙_聚形散气 : MonoBehaviour, IBeAttack
{
    public Animator _Ani;
    public GameObject _GO_烟雾特效Prefab;

    public int _阵营 { get => 1; set { } }

    private bool _已销毁;

    private void Start()
    {
        _Ani?.Play("站立");
    }

    /// <summary>
    /// Hits only make it flinch; it stays until 聚形散气 ends.
    /// </summary>
    public void BeAttack(AttackInfo attackInfo)
    {
        _Ani?.Play("受击", 0, 0);
    }

    public void F_销毁()
    {
        if (_已销毁) return;
        _已销毁 = true;
        EnemyAI_猴子猴孙.F_烟雾消失(gameObject, _GO_烟雾特效Prefab);
    }
}
