using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hit box. While its colliders overlap a target of another faction that implements IBeAttack, it
/// hands that target one AttackInfo per swing and raises _攻击命中回调. A swing is one enable of the
/// hit box, or one opening of its child colliders by an attack-clip window (_生效动画) on a unit;
/// spawned effects (lightning, rings, cracks) are one swing from spawn to destroy.
/// </summary>
public class C_攻击判断 : MonoBehaviour
{
    public int _阵营 = 2;
    public float _伤害;
    public float _僵直伤害;
    public float _击退力度 = 10f;
    public bool _是强破坏力;
    public bool _是地面伤害 = true;
    public Action _攻击命中回调 = () => { };

    [Header("大于0时, 生成后存在的秒数(落雷, 电圈等特效)")]
    public float _存在时间;

    /// <summary>
    /// Part of an attack clip during which the child colliders are on (what the clip's curves do
    /// in the editor), in seconds from the clip's start.
    /// </summary>
    [Serializable]
    public class 生效区间
    {
        public string _动画;
        public float _开始;
        public float _结束;
    }

    [Header("挂在角色身上的判定: 这些动画的这些时段打开子物体上的碰撞器; 为空则一直打开")]
    public Animator _Ani;
    public List<生效区间> _生效动画 = new List<生效区间>();
    private bool _判定打开 = true;
    private float _上次动画时间;

    /// <summary>
    /// Targets already hit in this swing.
    /// </summary>
    protected readonly HashSet<IBeAttack> _本次已命中 = new HashSet<IBeAttack>();

    protected virtual void OnEnable()
    {
        F_新一击();
    }

    /// <summary>
    /// Opens the child colliders while the owner's clip is inside one of the windows; each opening
    /// (or a restart of the clip inside its window) is a new swing.
    /// </summary>
    protected virtual void Update()
    {
        if (_Ani == null || _生效动画.Count == 0) return;
        AnimatorStateInfo info = _Ani.GetCurrentAnimatorStateInfo(0);
        float t = info.normalizedTime * info.length;
        bool 打开 = false;
        foreach (var 区间 in _生效动画)
        {
            if (info.IsName(区间._动画) && t >= 区间._开始 && t <= 区间._结束)
            {
                打开 = true;
                break;
            }
        }
        if (打开 && (!_判定打开 || t < _上次动画时间))
        {
            F_新一击();
        }
        _上次动画时间 = t;
        if (打开 != _判定打开)
        {
            _判定打开 = 打开;
            foreach (Transform item in transform)
            {
                item.gameObject.SetActive(打开);
            }
        }
    }

    protected virtual void Start()
    {
        if (_存在时间 > 0f)
        {
            Destroy(gameObject, _存在时间);
        }
    }

    /// <summary>
    /// Starts a new swing: every target may be hit once again.
    /// </summary>
    private void F_新一击()
    {
        _本次已命中.Clear();
    }

    protected virtual void OnTriggerEnter2D(Collider2D collision)
    {
        F_判定(collision);
    }

    protected virtual void OnTriggerStay2D(Collider2D collision)
    {
        F_判定(collision);
    }

    protected virtual void F_判定(Collider2D collision)
    {
        IBeAttack target = F_得到受击对象(collision);
        // The unit that carries the hit box is never its target, whatever faction it shows.
        if (target is Component c && F_是自身或上级(c.transform)) return;
        if (F_命中(target, _阵营, _本次已命中, F_生成AttackInfo(_伤害, _僵直伤害, _击退力度, _是强破坏力, transform.position)))
        {
            _攻击命中回调?.Invoke();
        }
    }

    /// <summary>
    /// Hands the hit to a target of another faction not yet in 已命中 (of this swing or flight).
    /// </summary>
    public static bool F_命中(IBeAttack target, int 阵营, HashSet<IBeAttack> 已命中, AttackInfo info)
    {
        if (target == null || target._阵营 == 阵营 || !已命中.Add(target)) return false;
        target.BeAttack(info);
        return true;
    }

    /// <summary>
    /// The hit of a hit box or projectile; any stagger, knockback or strong hit staggers.
    /// </summary>
    public static AttackInfo F_生成AttackInfo(float 伤害, float 僵直伤害, float 击退力度, bool 是强破坏力, Vector2 pos)
    {
        return new AttackInfo
        {
            atk_生命 = 伤害,
            atk_僵直 = 僵直伤害,
            atk_击退力度 = 击退力度,
            atk_有僵直 = 僵直伤害 > 0f || 击退力度 > 0f || 是强破坏力,
            atk_Pos = pos,
        };
    }

    private bool F_是自身或上级(Transform tsf)
    {
        for (Transform t = transform; t != null; t = t.parent)
        {
            if (t == tsf) return true;
        }
        return false;
    }

    /// <summary>
    /// The IBeAttack on the collider's own object, or, for a solid (non-trigger) collider, on its
    /// nearest parent. Trigger children of a unit (detection ranges, other hit boxes) are not its
    /// body, so they never take a hit for it.
    /// </summary>
    public static IBeAttack F_得到受击对象(Collider2D collision)
    {
        IBeAttack target = collision.GetComponent<IBeAttack>();
        if (target != null || collision.isTrigger) return target;
        for (Transform t = collision.transform.parent; t != null; t = t.parent)
        {
            target = t.GetComponent<IBeAttack>();
            if (target != null) return target;
        }
        return null;
    }
}
