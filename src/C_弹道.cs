using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Projectile. After F_Init it flies along its direction, hits as the hit box does (other faction,
/// IBeAttack, once per target), skips the excluded target, and is destroyed on its first hit or
/// once it has flown its range.
/// </summary>
public class C_弹道 : MonoBehaviour
{
    public int _阵营 = 2;
    public float _伤害;
    public float _僵直伤害;
    public float _击退力度 = 10f;
    public bool _是强破坏力;
    public Action _攻击命中回调 = () => { };

    public float _速度 = 15f;
    public float _射程 = 25f;
    [Header("关闭后穿透, 每个目标只打一次")]
    public bool _命中后销毁 = true;

    protected Vector2 _Dir;
    protected IBeAttack _排除对象;
    protected bool _已发射;
    protected float _已飞行距离;
    protected readonly HashSet<IBeAttack> _已命中 = new HashSet<IBeAttack>();

    /// <summary>
    /// Launches along dir. A positive atk replaces _伤害; 0 keeps the value the caller wrote.
    /// </summary>
    public virtual void F_Init(Vector2 dir, float atk = 0f, IBeAttack 排除对象 = null)
    {
        if (atk > 0f)
        {
            _伤害 = atk;
        }
        _排除对象 = 排除对象;
        F_转向(dir);
        _已发射 = true;
    }

    /// <summary>
    /// Sets the flight direction and mirrors the projectile to face it.
    /// </summary>
    protected void F_转向(Vector2 dir)
    {
        _Dir = dir.normalized;
        var s = transform.localScale;
        transform.localScale = new Vector3((_Dir.x < 0 ? -1 : 1) * Mathf.Abs(s.x), s.y, s.z);
    }

    protected virtual void Update()
    {
        if (!_已发射) return;
        float step = _速度 * Time.deltaTime;
        transform.position += (Vector3)(_Dir * step);
        _已飞行距离 += step;
        if (_已飞行距离 >= _射程)
        {
            Destroy(gameObject);
        }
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
        if (!_已发射) return;
        IBeAttack target = C_攻击判断.F_得到受击对象(collision);
        if (target == _排除对象) return;
        if (!C_攻击判断.F_命中(target, _阵营, _已命中, C_攻击判断.F_生成AttackInfo(_伤害, _僵直伤害, _击退力度, _是强破坏力, transform.position))) return;
        _攻击命中回调?.Invoke();
        if (_命中后销毁)
        {
            _已发射 = false;
            Destroy(gameObject);
        }
    }
}
