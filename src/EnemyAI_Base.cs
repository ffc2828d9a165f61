/*
 * A generic base for enemy AI that drives a state machine keyed by EnemyStateName_Type and builds
 * its state data lazily by reflection. Update ticks the state machine only while the enemy can
 * act, meaning it is not dead, not phantom (_Is虚幻) and not frozen. BeAttack applies damage, a hit
 * flash, stagger build-up and knockback, and switches to the death or hit state. Entering the
 * death state fires the death event through the listener added in Awake. Repeated blocked moves
 * toward a target fade the enemy out and return it to its start position.
 */
using DG.Tweening;
using BELTELIO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public abstract class EnemyAI_Base<
    TAI,
    TState,
    TStateData> : MonoBehaviour,IEnemy,IBeAttack, I定身术
    where TAI : EnemyAI_Base<TAI, TState, TStateData>
    where TState : EnemyState_Base<TAI,TState, TStateData>
    where TStateData : Enemy_StateData_Base<TAI, TState, TStateData>
{
    public EnemyStateName_Type 当前状态_仅显示;
    public BELTELIO_FSM<EnemyStateName_Type, TState> _FSM = new BELTELIO_FSM<EnemyStateName_Type, TState>();

    protected TStateData _mData;
    protected bool _首次更新Data = true;

    public virtual TStateData _Data
    {
        get
        {
            // Built on first read by the TStateData constructor that takes TAI, passing this;
            // without such a constructor the result is null and an exception is thrown.
            if (_首次更新Data || _mData == null)
            {
                _首次更新Data = false;

                Type type = typeof(TStateData);
                var 构造器 = type.GetConstructor(new Type[] { typeof(TAI) });
                _mData = 构造器?.Invoke(new object[] { this }) as TStateData;
                
                if (_mData == null)
                {
                    throw new Exception("调用构造失败<<" + name + "<<" + type.Name + ">>");
                }
            }
            return _mData;
        }
    }

    public int F_得到阵营()
    {
        return _阵营;
    }

    public virtual int _阵营
    {
        // The camp is always 2; the setter only logs an error and keeps nothing.
        get => 2;
        set
        {
            Debug.LogError("WTF??????");
        }
    }

    public Vector2 _BeAttack_Pos { get; set; }
    public float _BeAttack_击退力度 { get; set; }
    public bool _Is被定 { get; set; }

    protected float _m连续移动撞墙次数;
    public virtual float _连续移动撞墙次数
    {
        get
        {
            return _m连续移动撞墙次数;
        }
        set
        {
            _m连续移动撞墙次数 = value;

            // At 12 consecutive blocked moves the counter resets, the enemy hides and stands,
            // fades out over 0.75s as a phantom that ignores damage and state changes, then moves
            // to _StartPos and fades back in over 0.5s.
            if(_m连续移动撞墙次数 >= 12f)
            {
                _m连续移动撞墙次数 = 0f;
                _Data.F_隐藏();
                // This must run before _Is虚幻 is set, because ChangeState returns early while
                // phantom.
                ChangeState(EnemyStateName_Type.站立);
                _Data._Is虚幻 = true;
                DOTweenModuleSprite.DOFade(_Data._Mono组件._SR_Model, 0f, 0.75f).OnComplete(() =>
                {
                    _Data._Is虚幻 = false;
                    transform.position = _Data._StartPos;
                    DOTweenModuleSprite.DOFade(_Data._Mono组件._SR_Model, 1f, 0.5f);
                });
            }
        }
    }

    /// <summary>
    /// 计算方向和碰撞, 目标位置在障碍物后面(X)
    /// 计算方向和碰撞, 目标位置与敌人当前位置距离小于6.6(X)
    /// </summary>
    public bool F_判断撞墙次数是否增加(Vector2 startPos,Vector2 targetPos, out Vector2 dir)
    {
        Vector2 toTarget = targetPos - startPos;
        float distance = toTarget.magnitude;

        // dir is set before the distance check so the out value exists on every path; targets
        // closer than 6.6 units, such as 5, reset the counter with no raycast.
        dir = toTarget / distance;

        //假设目标位置再路径点上,则不算撞墙                      //计算方向和碰撞, 目标位置与敌人当前位置距离小于 6.6
        if (distance < 6.6f)
        {
            _连续移动撞墙次数 = 0f;
            return false;
        }

        //这里Default 表示 Terrain的东西 网格寻路
        if (Physics2D.Raycast(startPos, dir, distance, LayerMask.GetMask("Default",
           "中立", //NPC
           "障碍"))) //自定义 寻路区分
        {
            // Any hit on the Default, 中立 or 障碍 layers between start and target adds one, and a
            // clear line resets the count.
            _连续移动撞墙次数++;
            return true;
        }
        _连续移动撞墙次数 = 0f;
        return false;
    }

    public virtual bool _能活动
    {
        get
        {
            if (_Data._Is死亡) return false;
            if (_Data._Is虚幻) return false;
            if (_Is被定) return false;
            return true;
        }
    }

    protected virtual void Awake()
    {
        Init();

        // The death event fires on the state transition, so every path into the death state
        // reports it.
        _FSM.OnStateChange += (from,to) =>
        {
            //切到死亡状态时报告死亡信息, UI, 地图房间等需要接收死亡信息
            if(to == EnemyStateName_Type.死亡)
            {
                _Data._Mono组件._Event_Evemy死亡.Invoke();
            }
        };
    }    

    public abstract void Init();

    protected virtual void Update()
    {
        if (!_能活动) return;
        _FSM.OnUpdate();
    }

    protected virtual void LateUpdate()
    {
        // Runs even when the enemy cannot act, so the HP UI keeps following _Tsf_HP.
        _Data.F_设置UI位置(_Data._Mono组件._Tsf_HP.position);
    }

    public virtual void BeAttack(AttackInfo attackInfo)
    {
        if (_Data._Is死亡) return;
        if (_Data._Is虚幻) return;
        _Data._Mono组件._Rb2D.drag = _Data._StartDrag;

        //被定相关的攻击力加成(HOOK)
        if(_Is被定)
        {
            Debug.Log($"<<{name}>>_Is被定前_被攻击<<{attackInfo.atk_生命}>>");
            // The frozen bonus adds first and then multiplies: attack 10, buff 1402 of 5 and buff
            // 1403 of 0.2 give (10 + 5) × 1.2 = 18.
            attackInfo.atk_生命+= MyDataManager.Instance.F_Get_PlayerLevel_BuffVal(1402);
            attackInfo.atk_生命*=1f + MyDataManager.Instance.F_Get_PlayerLevel_BuffVal(1403);
        }

        Debug.Log($"<<{name}>>被攻击<<{attackInfo.atk_生命}>>");
        _BeAttack_Pos = attackInfo.atk_Pos;
        _BeAttack_击退力度 = attackInfo.atk_击退力度;
        
        // A running flash is stopped so an earlier coroutine cannot reset the colour partway
        // through the new 0.15s tint.
        if(_Cor_受击变色 != null)
        {
            StopCoroutine(_Cor_受击变色);
        }
        _Cor_受击变色 = StartCoroutine(Cor_受击变色());

        _Data._Curr生命 -= attackInfo.atk_生命;
        _Data.F_设置UI血量(_Data._Curr生命, _Data._MaxHP, true);

        if (_Data._Curr生命 <= 0)
        {
            GameManager.Instance.F_获得经验(_Data._击杀经验值);
            ChangeState(EnemyStateName_Type.死亡);
        }
        else if (attackInfo.atk_有僵直)
        {
            // When stagger reaches its max, the max grows by _僵直数值增长, so with max 100 and growth
            // 50 the next stagger needs 150.
            _Data._Curr僵直数值 += attackInfo.atk_僵直;
            if (_Data._Curr僵直数值 >= _Data._Max僵直数值)
            {
                _Data._Curr僵直数值 = 0;
                _Data._Max僵直数值 += _Data._僵直数值增长;
                ChangeState(EnemyStateName_Type.受击);
            }
            else
            {
                // Below the stagger max, knockback is horizontal only at 0.8 times the force,
                // pushing right when the enemy is right of the attack point.
                _Data._Mono组件._Rb2D.velocity =
                    0.8f *attackInfo.atk_击退力度 *
                    new Vector2((transform.position.x > _BeAttack_Pos.x ? 1 : -1), 0f);
            }
        }
    }
    protected Coroutine _Cor_受击变色;
    protected IEnumerator Cor_受击变色()
    {
        _Data._Mono组件._SR_Model.color = new Color(1f, 0.5f, 0.5f);
        yield return new WaitForSeconds(0.15f);
        _Data._Mono组件._SR_Model.color = new Color(1f, 1f, 1f);
        _Cor_受击变色 = null;
    }
    public virtual float _受击僵直时长
    {
        get
        {
            return 1.8f;
        }
    }

    // 实现 I定身术 接口
    public virtual void F_定身(float 时间)
    {
        //已经定值或死亡时无效
        if (_Is被定) return;
        if (_Data._Is死亡) return;
        if (_Data._Is虚幻) return;

        _Is被定 = true;
        // Only direct children of the attack-check transform have their colliders toggled.
        foreach (Transform item in _Data._Mono组件._C_攻击判断.transform)
        {
            if (item.TryGetComponent(out Collider2D collider2D))
            {
                collider2D.enabled = false;
            }
        }
        _Data._Mono组件._Rb2D.velocity = Vector2.zero;
        _Data._Mono组件._Ani.speed = 0f;

        _Data._Mono组件._GO_定身术特效.SetActive(true);
        _Data._Mono组件._GO_定身术特效.transform.localScale = transform.localScale;

        // F_定身结束 is scheduled by name after 时间 seconds, and its _Is被定 guard makes it a no-op if
        // the freeze already ended.
        Invoke(nameof(F_定身结束), 时间);
    }

    public virtual void F_定身结束()
    {
        if (!_Is被定) return;
        foreach (Transform item in _Data._Mono组件._C_攻击判断.transform)
        {
            if (item.TryGetComponent(out Collider2D collider2D))
            {
                collider2D.enabled = true;
            }
        }
        // The freeze ends by restoring the start drag and normal animation speed; velocity was
        // zeroed when the freeze began.
        _Data._Mono组件._Rb2D.drag = _Data._StartDrag;
        _Data._Mono组件._Ani.speed = 1f;
        _Is被定 = false;

        _Data._Mono组件._GO_定身术特效.SetActive(false);
    }

    public virtual void F_隐藏()
    {
        _Data._Mono组件._Event_Evemy隐藏.Invoke();

        _Data.F_隐藏();
        if(_Is被定)
        {
            // The freeze ends before deactivation so the colliders and animator speed are
            // restored.
            F_定身结束();
        }
        gameObject.SetActive(false);
    }

    //因为F_显示回来是可以看到死亡动画的, 因此需要在Show之前 提前设定死亡状态
    private void F_在_Event_Evemy显示_中设置为死亡()
    {
        _Data._Is死亡 = true;
    }

    public virtual void F_显示()
    {
        // Listeners receive the marking method as a callback; if any calls it, _Is死亡 becomes true
        // and the object stays inactive.
        _Data._Mono组件._Event_Evemy显示.Invoke(F_在_Event_Evemy显示_中设置为死亡);

        if (_Data._Is死亡)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);
            _Data._Mono组件._SR_Model.color = new Color(1f, 1f, 1f); 
            _Data.F_显示();
            ChangeState(EnemyStateName_Type.站立);
        }
    }

    public virtual void F_重置()
    {
        _Data.F_重置死亡状态();
    }

    public virtual void ChangeState(EnemyStateName_Type state)
    {
        // Requests are dropped while dead or phantom.
        if (_Data._Is死亡) return;
        if (_Data._Is虚幻) return;

        _FSM.ChangeState(state);
        if (state == EnemyStateName_Type.受击 && _Is被定)
        {
            // When hit while frozen, the freeze effect's scale is re-synced to the current
            // localScale.
            _Data._Mono组件._GO_定身术特效.transform.localScale = transform.localScale;
        }
    }

    protected virtual void OnDestroy()
    {
        // The backing field is read here so that destroying an enemy never builds new data.
        if(_mData != null)
        {
            _mData.F_销毁();
        }
    }
}
