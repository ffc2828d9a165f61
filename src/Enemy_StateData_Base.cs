/*
 * Holds the runtime data shared by an enemy's AI and its states: table stats scaled by _周目加成, the
 * spawn position, the HP bar and clip lengths by name. The constructor fills everything through
 * F_初始化. F_显示 and F_隐藏 reset position, tracking and other state whenever the enemy reappears or is
 * put away.
 */
using DG.Tweening;
using BELTELIO;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The self-referencing constraints tie one AI, one state base and one data type together, as in
/// the 宝箱蟹 trio.
/// </summary>
[System.Serializable]
public class Enemy_StateData_Base<TAI, TState, TStateData> : IStateData
    where TAI : EnemyAI_Base<TAI, TState, TStateData>
    where TState : EnemyState_Base<TAI, TState, TStateData>
    where TStateData : Enemy_StateData_Base<TAI, TState, TStateData>
{
    public TAI _Mono;
    protected EnemyMono组件 _mMono组件;

    #region 基础数据
    public float _攻击欲望 = 80f;
    
    //阻力
    public float _StartDrag;

    //生命值。
    public float _MaxHP;
    public float _Curr生命;//< --只有生命是不可或缺的，其他都可以后续使用条件或者接口实现

    //攻击力
    public float _Atk;//伤害<==只保留这个，其他伤害机制放在一个接口上吧。

    //僵直(无法行动的意思)数值
    public float _僵直数值上限;
    public float _僵直数值增长;

    public float _Max僵直数值;
    public float _Curr僵直数值;//受击僵直

    //玩家击杀能获得的资源LV
    public float _击杀经验值;//精魄(特殊经验值)


    //巡逻时间
    public float _站立时间_x;
    public float _站立时间_y;

    //追击时间
    public float _追击时间_x;
    public float _追击时间_y;


    #endregion

    public void F_强制清空追击()
    {
        _Mono组件._视野范围?.Clear();
        _Mono组件._攻击范围?.Clear();
    }

    public Vector2 _StartPos;//初始位置
    /// <summary>
    /// Looked up once and cached; an object without EnemyMono组件 throws here rather than failing
    /// later.
    /// </summary>
    public EnemyMono组件 _Mono组件
    {
        get
        {
            if (_mMono组件 == null)
            {
                _mMono组件 = _Mono.GetComponent<EnemyMono组件>();
                if (_mMono组件 == null)
                { throw new System.Exception("没有<<EnemyMono组件>>"); }
            }
            return _mMono组件;
        }
    }
    public Enemy_StateData_Base(TAI mono)
    {
        // _Mono must be set first because the component lookup goes through it. Drag is read
        // before F_初始化 runs.
        _Mono = mono;
        _ = _Mono组件;
        _StartDrag = _Mono组件._Rb2D.drag;
        F_初始化();
    }

    public bool _Is死亡;
    public bool _Is虚幻;//是否为虚幻状态

    /// <summary>
    /// 视野范围 或者 攻击距离 任意一个范围内有目标
    /// </summary>
    public virtual bool _视野范围有敌人 => _Mono组件._视野范围._范围内发现敌人 || _Mono组件._攻击范围._范围内发现敌人;

    /// <summary>
    /// 攻击距离有目标
    /// </summary>
    public virtual bool _攻击范围有敌人 => _Mono组件._攻击范围._范围内发现敌人;
    /// <summary>
    /// 获('追击()')得跟踪目标当前位置
    /// </summary>
    public virtual Vector3 _Pos_追击目标位置 => _Mono组件._视野范围._目标位置;

    /// <summary>
    /// 只有初始化时读取
    /// </summary>
    protected void F_初始化()
    {
        DataInfo_Enemy基础数值 info = MyDataManager.Instance._SOData_Enemy.F_基础数值((int)_Mono组件._EnemyID);
        // Example: 生命值 100 with a multiplier of 1.5 gives _MaxHP 150, and attack is scaled the
        // same way.
        _MaxHP = info._生命值 * MyDataManager.Instance._周目加成;
        _Atk = info._攻击力 * MyDataManager.Instance._周目加成;
        _僵直数值上限 = info._僵直上限;
        _僵直数值增长 = info._僵直增幅;
        _Max僵直数值 = info._僵直数值;
        _击杀经验值 = info._击杀经验值;
        _站立时间_x = info._站立时间_x;
        _站立时间_y = info._站立时间_y;
        _追击时间_x = info._追击时间_x;
        _追击时间_y = info._追击时间_y;
        _Dict_Anis_name_time = new Dictionary<string, float>();

        foreach (var item in _Mono组件._Ani.runtimeAnimatorController.animationClips)
        {
            // TryAdd keeps the first clip when two share a name; states read lengths such as "攻击"
            // from here.
            _Dict_Anis_name_time.TryAdd(item.name, item.length);
        }


        // This virtual call runs inside the base constructor, so an override executes before any
        // derived constructor body.
        F_获取血条UI();
        _Mono组件._C_攻击判断._伤害 = _Atk;
        _Mono组件._C_攻击判断._击退力度 = 10f;

        _StartPos = _Mono.transform.position;//初始化 位置

        _Mono组件._C_攻击判断._阵营 = _Mono._阵营;

        //移动位置的初始化
        if (_Mono组件.transform.parent == null)
        {
            _Mono组件._Tsf_移动目标.parent = null;
        }
        else
        {
            _Mono组件._Tsf_移动目标.parent = _Mono组件.transform.parent.parent;
        }

        // Keeps 当前状态_仅显示 in step with every state change.
        _Mono._FSM.OnStateChange += (EnemyStateName_Type from, EnemyStateName_Type to) =>
        {
            _Mono.当前状态_仅显示 = to;
        };
    }

    /// <summary>
    /// 重值
    /// </summary>
    public virtual void F_获取血条UI()
    {
        _UI_HP = UIManager.Instance.F_Get_ItemUI_EnemyHP();
        _UI_HP.F_SetVal(1, 1);
    }
    public virtual void F_设置UI血量(float currHP, float maxHP,bool 可见性 = true)
    {
        // With no bar this does nothing, the same as F_设置UI位置.
        if (_UI_HP == null)
        {
            return;
        }
        _UI_HP._可见性 = 可见性;
        _UI_HP.F_SetVal(currHP, maxHP);
    }
    public virtual void F_设置UI位置(Vector2 pos)
    {

        if (_UI_HP == null)
        {
            return;
        }
        _UI_HP.F_SetPos(pos);
    }


    public virtual void F_重置死亡状态()
    {
        _Is死亡 = false;
    }

    public virtual void F_显示()
    {
        // Resets a reused enemy: unfrozen, collider on, full HP, no stagger, back at _StartPos and
        // opaque, with the HP bar filled but hidden.
        _Mono._Is被定 = false;
        _Mono组件._Co2D_自身碰撞器.enabled = true;
        _Is虚幻 = false;
        _Curr僵直数值 = 0;
        _Curr生命 = _MaxHP;
        _Mono.transform.position = _StartPos;//强制刷新初始化 位置  
        _Mono组件._SR_Model.SetAlpha(1);
        _Mono组件._SR_影子.SetAlpha(1);
        F_强制清空追击();
        F_设置UI血量(_Curr生命, _MaxHP, false);
        _Mono组件._Tsf_移动目标.gameObject.SetActive(true);
    }

    public virtual void F_隐藏()
    {
        _Mono.transform.position = _StartPos;//强制刷新初始化 位置  
        F_强制清空追击();
        _Mono组件._Tsf_移动目标.gameObject.SetActive(false);
        this._UI_HP._可见性 = false;
    }

    /// <summary>
    /// Destroys the bar object taken in F_获取血条UI, if there is one.
    /// </summary>
    public virtual void F_销毁()
    {
        if (_UI_HP != null)
        {
            GameObject.Destroy(_UI_HP.gameObject);
        }
    }

    public ItemUI_EnemyHP _UI_HP;//敌人血条

    /// <summary>
    /// 动画名 和 时间
    /// </summary>
    public Dictionary<string, float> _Dict_Anis_name_time;//动画名 和 时间

}
