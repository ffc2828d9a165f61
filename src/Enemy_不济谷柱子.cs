/*
 * A breakable pillar whose HP comes from table entry 10203 in Awake. Every hit plays a sound.
 * While it is intact, a hit also shakes the model and subtracts damage. At 0 HP it raises _On_碎裂,
 * plays 柱子_1 and is marked dead. F_显示 plays 柱子_2 or 柱子_0 to match that state, and F_重置 restores
 * full HP.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class Enemy_不济谷柱子 : MonoBehaviour, IBeAttack, IEnemy
{
    /// <summary>
    /// Starting with an empty handler lets the event be raised without a null check.
    /// </summary>
    public event Action<Enemy_不济谷柱子> _On_碎裂 = (a) => { };
    [SerializeField] Animator _Ani;
    [SerializeField] Transform _柱子顶;
    [SerializeField] Transform _Tsf_Model;
    Vector3 _StartPos_Model;
    public int _阵营 { get => 3; set { Debug.LogError("？？？？？"); } }
    /// <summary>
    /// 结论：被打后会碎裂。
    /// </summary>
    public bool _Is死亡;
    public Vector2 _BeAttack_Pos { get; set; }
    public float _BeAttack_击退力度 { get; set; }
    Tween _Tween_震动;
    float _Max生命 = 200;
    float _Curr生命;

    private void Awake()
    {
        _Max生命 = MyDataManager.Instance._SOData_Enemy.F_基础数值(10203)._生命值;
        _Curr生命 = _Max生命;
        _Is死亡 = false;
        _StartPos_Model = _Tsf_Model.position;
    }
    public Vector2 F_得到站立的位置()
    {
        return _柱子顶.position;
    }

    public void BeAttack(AttackInfo attackInfo)
    {
        AudioManager.Instance.F_Play_SFX_打碎罐子();
        Debug.LogError($">>>>>>>>{_Is死亡}>>{_Curr生命}");
        if (_Is死亡)
        {
            return;
        }
        F_震动();

        // Example: 200 HP hit three times for 80 goes 120, 40, -40, and breaks on the third hit.
        _Curr生命 -= attackInfo.atk_生命;
        if (_Curr生命 <= 0)
        {
            _On_碎裂(this);
            _Ani.Play("柱子_1");
            _Is死亡 = true;
        }
    }

    /// <summary>
    /// 被击打了震动下
    /// </summary>
    void F_震动()
    {
        if (_Tween_震动 != null)
        {
            _Tween_震动.Kill();
        }
        Debug.LogError("震动");
        // Snapping back to the start before each new shake keeps overlapping shakes from drifting
        // the model.
        _Tsf_Model.position = _StartPos_Model;
        _Tween_震动 = _Tsf_Model.DOShakePosition(0.5f, 0.2f, 10, 90, false, randomnessMode: ShakeRandomnessMode.Full);
    }

    public void F_隐藏()
    {

    }

    public void F_显示()
    {
        if (_Is死亡)
        {
            _Ani.Play("柱子_2");
        }
        else
        {
            _Ani.Play("柱子_0");
        }
    }

    public void F_重置()
    {
        _Is死亡 = false;
        _Curr生命 = _Max生命;
    }
}
