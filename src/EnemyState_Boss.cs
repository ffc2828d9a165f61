/*
 * Boss behaviour built on the generic enemy state machine. EnemyAI_Boss initialises the data,
 * takes hits and raises death events, while the state classes move it between 站立, 追击, 受击 and 死亡.
 * States are registered through the abstract F_添加状态 during Init, before 站立 is entered, so Init
 * must run before any state logic. BeAttack subtracts health, refreshes the bar, and then enters
 * 死亡, enters 受击 once stagger fills, or applies a small knockback. 死亡 reports the defeat and fires
 * the first death events; after the fall and blink it fires the 消失后 events and destroys the
 * object, whose OnDestroy removes the bar and switches the music.
 */
using System.Collections;
using System.Collections.Generic;
using BELTELIO;
using UnityEngine;
public abstract class EnemyAI_Boss : EnemyAI_Base<EnemyAI_Boss, EnemyState_Boss, Enemy_StateData_Boss>, IBoss
{
    /// <summary>
    /// Set before any setup work, so a repeated Init call only logs and returns.
    /// </summary>
    protected bool _已经进入初始化;

    public abstract void F_添加状态();
    /// <summary>
    /// Every event starts with an empty handler, so raising it with no listeners attached does not
    /// hit a null delegate.
    /// </summary>
    public event System.Action _Boss死亡 = () => { };
    public event System.Action<Vector2> _Boss死亡_带位置 = (Vector2 a) => { };
    public event System.Action _Boss死亡_消失后 = () => { };
    public event System.Action<Vector2> _Boss死亡_带位置_消失后 = (Vector2 a) => { };
    /// <summary>
    /// When false, the 死亡 state skips the victory UI and the death dialogue and records the defeat
    /// at once.
    /// </summary>
    public bool _开启Boss死亡UI { get; set; } = true;
    public virtual void F_特殊调用1() { }
    public void F_监听Boss死亡(System.Action callback)
    {
        _Boss死亡 += callback;
    }
    /// <summary>
    /// The Vector2 overloads receive the boss position at the moment the event is raised.
    /// </summary>
    public void F_监听Boss死亡(System.Action<Vector2> callback)
    {
        _Boss死亡_带位置 += callback;
    }
    public void F_监听Boss死亡_消失后(System.Action callback)
    {
        _Boss死亡_消失后 += callback;
    }
    public void F_监听Boss死亡_消失后(System.Action<Vector2> callback)
    {
        _Boss死亡_带位置_消失后 += callback;
    }
    public virtual Enum_对话 _对话类型_见面
    {
        get { return Enum_对话.NULL; }
    }
    public virtual Enum_对话 _对话类型_死亡
    {
        get { return Enum_对话.NULL; }
    }

    public override void Init()
    {
        if (_已经进入初始化)
        {
            Debug.Log(name + ">>已经初始化！");
            return;
        }
        Debug.Log("初始化<<" + name + ">>开始");
        _已经进入初始化 = true;
        Debug.LogError("-------------------");
        var _ = _Data; // 确保生成数据
        _Data.F_重置死亡状态();
        _Data.F_显示();
        // Captures the rigidbody drag at setup so hits and collisions can put it back later.
        _Data._StartDrag = _Data._Mono组件._Rb2D.drag;
        F_添加状态();
        ChangeState(EnemyStateName_Type.站立);

        // If the meeting dialogue has not been recorded yet, play is blocked after 0.2 s and the
        // dialogue is shown.
        if (!MyDataManager.Instance.F_判断对话((int)_对话类型_见面))
        {
            BELTELIO_TimerManager.Instance.AddTimer(gameObject, 0.2f, () =>
            {
                GameManager._CanPlay = false;
                UIManager.Instance.F_触发对话(_对话类型_见面);
            }, 0);
        }

        Debug.Log("初始化<<" + name + ">>结束");
        _Data.F_设置UI血量(_Data._Curr生命, _Data._MaxHP);
        F_播放BossBGM();
    }
    /// <summary>
    /// Hits are ignored while dead or 虚幻. While 被定, damage gets the 1402 buff added and is then
    /// scaled by (1 + 1403 buff). For example, 100 with values 20 and 0.5 gives (100 + 20) × 1.5 =
    /// 180.
    /// </summary>
    public override void BeAttack(AttackInfo attackInfo)
    {
        if (_Data._Is死亡) { return; }
        if (_Data._Is虚幻) { return; }
        if (_Is被定)
        {
            Debug.Log($"<<{name}>>_Is被定前_被攻击<<{attackInfo.atk_生命}>>");
            attackInfo.atk_生命 += MyDataManager.Instance.F_Get_PlayerLevel_BuffVal(1402);
            attackInfo.atk_生命 *= (1 + MyDataManager.Instance.F_Get_PlayerLevel_BuffVal(1403));

        }
        Debug.Log($"<<{name}>>被攻击<<{attackInfo.atk_生命}>>");

        _Data._Mono组件._Rb2D.drag = _Data._StartDrag;
        _BeAttack_Pos = attackInfo.atk_Pos;
        _BeAttack_击退力度 = attackInfo.atk_击退力度;
        if (_Cor_受击变色 != null)
        {
            StopCoroutine(_Cor_受击变色);
        }
        _Cor_受击变色 = StartCoroutine(Cor_受击变色());
        // Health may go below zero; the bar is updated with the raw value.
        _Data._Curr生命 -= attackInfo.atk_生命;
        _Data.F_设置UI血量(_Data._Curr生命, _Data._MaxHP);
        // Experience is granted before switching to 死亡. That state sets _Is死亡, so later hits
        // return early and do not grant it again.
        if (_Data._Curr生命 <= 0)
        {
            GameManager.Instance.F_获得经验(_Data._击杀经验值);// 玩家获取经验
            ChangeState(EnemyStateName_Type.死亡);
            return;
        }
        // Each stagger resets the meter and raises the threshold. For example, with max 100 and
        // growth 50, the next 受击 needs 150.
        if (attackInfo.atk_有僵直)
        {
            _Data._Curr僵直数值 += attackInfo.atk_僵直;
            if (_Data._Curr僵直数值 >= _Data._Max僵直数值)
            {
                _Data._Curr僵直数值 = 0;
                _Data._Max僵直数值 += _Data._僵直数值增长;
                ChangeState(EnemyStateName_Type.受击);
            }
            else
            {
                // A hit that does not stagger only nudges the boss away at 0.8 × the knockback
                // force. An attacker at the same x, or to the right, pushes it left.
                _Data._Mono组件._Rb2D.velocity = 0.8f * _BeAttack_击退力度 * new Vector2(transform.position.x > _BeAttack_Pos.x ? 1 : -1, 0);
            }
        }
    }

    public virtual void F_播放BossBGM()
    {
        AudioManager.Instance.F_Play_BGM_云宫迅音_战斗();
    }
    public virtual void F_关闭BossBGM()
    {
        AudioManager.Instance.F_Play_BGM_黑神话_悟空();
    }
    /// <summary>
    /// The no-argument event is raised first, then the positional one.
    /// </summary>
    public void F_Action_Boss死亡()
    {
        _Boss死亡();
        _Boss死亡_带位置(transform.position);
    }
    public void F_Action_Boss死亡_消失后()
    {
        _Boss死亡_消失后();
        _Boss死亡_带位置_消失后(transform.position);
    }

    protected virtual void OnCollisionEnter2D(Collision2D collision)
    {
        _Data._Mono组件._Rb2D.drag = _Data._StartDrag;
    }
    /// <summary>
    /// Touching the Player zeroes the boss velocity on every contact frame. Both collision
    /// callbacks restore the starting drag.
    /// </summary>
    protected virtual void OnCollisionStay2D(Collision2D collision)
    {
        if (collision.transform.CompareTag("Player"))
        {
            _Data._Mono组件._Rb2D.velocity = Vector2.zero;
        }
        _Data._Mono组件._Rb2D.drag = _Data._StartDrag;
    }
    /// <summary>
    /// Runs when 死亡 destroys the boss. It removes the bar (a no-op if 死亡 already did), restores the
    /// default music and destroys the separate movement-target object.
    /// </summary>
    protected virtual void OnDestroy()
    {
        F_删除血条();
        F_关闭BossBGM();
        if (_Data._Mono组件._Tsf_移动目标 != null)
        {
            Destroy(_Data._Mono组件._Tsf_移动目标.gameObject);
        }
    }
    public void F_删除血条()
    {
        if (_Data._UI_BossHP != null)
        {
            Destroy(_Data._UI_BossHP.gameObject);
            // Clearing the reference makes later calls do nothing.
            _Data._UI_BossHP = null;
        }
    }

    public override void F_隐藏()
    {
    }

    public override void F_显示()
    {
    }

    public override void F_重置()
    {
    }

    protected override void LateUpdate()
    {
    }

}
public class EnemyState_Boss : EnemyState_Base<EnemyAI_Boss, EnemyState_Boss, Enemy_StateData_Boss>
{
    /// <summary>
    /// Typed reference to the boss, cached at Init so states can reach boss-only members.
    /// </summary>
    protected EnemyAI_Boss _Mono_Boss;

    public override EnemyState_Boss Init(Enemy_StateData_Boss data)
    {
        base.Init(data);
        _Mono_Boss = data._Mono;
        return this;
    }
}

public class EnemyState_Boss_受击 : EnemyState_Boss
{
    public override void OnEnter()
    {
        _Ani.Play("受击");
        // The scale is set to exactly ±1, facing the attacker, not to the current size with its
        // sign flipped.
        _Mono.transform.localScale = new Vector3(_Mono._BeAttack_Pos.x > _Mono.transform.position.x ? 1 : -1, 1, 1);
        // The state lasts _受击僵直时长 seconds and then returns to 站立.
        _Timer = _Mono._受击僵直时长;
    }

    public override void OnExit()
    {
    }

    public override void OnUpdate()
    {
        _Timer -= Time.deltaTime;
        if (_Timer <= 0)
        {
            _Mono.ChangeState(EnemyStateName_Type.站立);
        }
    }
}

public class EnemyState_Boss_死亡 : EnemyState_Boss
{
    private float _死亡后等待时间 = 2;
    public override void OnEnter()
    {
        // Set first so BeAttack ignores any further hits during the sequence.
        _Data._Is死亡 = true;
        if (_Mono_Boss._开启Boss死亡UI)
        {
            // Record the defeat and fire the death events only after the victory display
            // completes, and after the death dialogue too when it has not been seen yet.
            UIManager.Instance.F_显示得胜(_Mono组件._EnemyID, () =>
            {
                if (!MyDataManager.Instance.F_判断对话((int)_Data._Mono._对话类型_死亡))
                {
                    UIManager.Instance.F_触发对话(_Data._Mono._对话类型_死亡, () =>
                    {
                        MyDataManager.Instance.F_击败Boss((int)_Mono组件._EnemyID);
                        _Mono_Boss.F_Action_Boss死亡();
                    });
                    return;
                }
                MyDataManager.Instance.F_击败Boss((int)_Mono组件._EnemyID);
                _Mono_Boss.F_Action_Boss死亡();
            });
        }
        else
        {
            MyDataManager.Instance.F_击败Boss((int)_Mono组件._EnemyID);
            _Mono_Boss.F_Action_Boss死亡();
        }

        // Runs on _Mono, the boss MonoBehaviour, alongside the UI callbacks above.
        _Mono.StartCoroutine(Cor_死亡());
    }
    /// <summary>
    /// Timeline: 0.5 s sliding back at 10 units/s, then lying down for _死亡后等待时间 (2 s), then the 消失后
    /// events, 1 s of blinking, one frame, and destruction. That is about 3.5 s in total.
    /// </summary>
    protected virtual IEnumerator Cor_死亡()
    {
        _Mono组件._Co2D_自身碰撞器.enabled = false;
        _Mono.F_删除血条();
        _Ani.Play("受击");
        _Rb2D.velocity = 10 * new Vector2(_Mono.transform.position.x - _Mono._BeAttack_Pos.x, 0).normalized;


        _Mono.transform.localScale = new Vector3(_Mono._BeAttack_Pos.x > _Mono.transform.position.x ? 1 : -1, 1, 1);
        yield return new WaitForSeconds(0.5f);
        _Rb2D.velocity = Vector2.zero;
        _Ani.Play("倒地");
        yield return new WaitForSeconds(_死亡后等待时间);
        _Mono_Boss.F_Action_Boss死亡_消失后();


        var blinkWait = new WaitForSeconds(0.1f);
        for (int i = 0; i < 5; i++)
        {
            _Mono组件._SR_Model.SetAlpha(0);
            _Mono组件._SR_影子.SetAlpha(0);
            yield return blinkWait;
            _Mono组件._SR_Model.SetAlpha(1);
            _Mono组件._SR_影子.SetAlpha(1);
            yield return blinkWait;

        }


        yield return null;
        Object.Destroy(_Mono.gameObject);
    }

    public override void OnExit()
    {
    }

    public override void OnUpdate()
    {
    }
}

public class EnemyState_Boss_站立 : EnemyState_Boss
{
    /// <summary>
    /// These defaults are overwritten in Init from the data's _站立时间_x and _站立时间_y.
    /// </summary>
    private float _最短站立时间 = 0.7575777f;
    private float _最长站立时间 = 1.8114514f;


    public override EnemyState_Boss Init(Enemy_StateData_Boss data)
    {
        base.Init(data);
        F_计算攻击欲望();
        return this;
    }

    public void F_计算攻击欲望()
    {
        _最短站立时间 = _Data._站立时间_x;
        _最长站立时间 = _Data._站立时间_y;
    }

    public override void OnEnter()
    {
        _Ani.Play("站立");
        _Rb2D.velocity = Vector2.zero;
        // Each stand lasts a random float duration between the two bounds.
        _Timer = Random.Range(_最短站立时间, _最长站立时间);
    }

    public override void OnUpdate()
    {
        _Timer -= Time.deltaTime;
        if (_Timer <= 0)
        {
            // The sight check latches in the data, so once the player is seen every stand ends in
            // 追击. Until then the boss keeps re-entering 站立.
            if (_Data._视野范围有敌人)
            {
                ChangeState(EnemyStateName_Type.追击);
            }
            else
            {
                ChangeState(EnemyStateName_Type.站立);
            }
        }
    }
}

public class EnemyState_Boss_追击 : EnemyState_Boss
{
    /// <summary>
    /// Velocity the boss eases toward during one 0.2 s tick; zero when already close.
    /// </summary>
    protected Vector2 _MoveDirSpeed;

    protected float _MoveSpeed = 8;
    protected float 期望 = 5;
    protected float _间隔 = 0.2f;

    /// <summary>
    /// Each entry into this state is one check lasting _间隔. The state re-enters itself until the
    /// count passes _判断X次后出手, then switches to 攻击.
    /// </summary>
    protected int _累计追击判定次数;
    protected int _判断X次后出手;
    protected int _最少判断次数 = 5;
    protected int _最多判断次数 = 10;

    public EnemyState_Boss_追击()
    {
    }

    public EnemyState_Boss_追击(float moveSpeed)
    {
        _MoveSpeed = moveSpeed;
    }

    public override EnemyState_Boss Init(Enemy_StateData_Boss data)
    {
        base.Init(data);
        F_计算攻击欲望();
        return this;
    }

    public void F_计算攻击欲望()
    {
        // Seconds of chasing become check counts. For example, _追击时间_x 1.1 gives (int)5.5 + 1 = 6
        // and _追击时间_y 2.1 gives 11. The integer Random.Range excludes the upper bound, so the
        // threshold falls in 6..10.
        _最少判断次数 = (int)(_Data._追击时间_x / _间隔) + 1;
        _最多判断次数 = (int)(_Data._追击时间_y / _间隔) + 1;
        _累计追击判定次数 = 0;
        _判断X次后出手 = Random.Range(_最少判断次数, _最多判断次数);
    }

    public override void OnEnter()
    {
        _累计追击判定次数 += 1;
        var pos自身 = (Vector2)_Mono.transform.position;
        var pos追击目标 = (Vector2)_Data._Pos_追击目标位置;
        _Timer = _间隔;
        _Mono.transform.localScale = new Vector3(pos追击目标.x > pos自身.x ? 1 : -1, 1, 1);
        // Within 6 units the boss faces the target and idles for this tick. Otherwise it aims 3–5
        // units short of the target on its own side, with ±0.5 of vertical jitter. For example,
        // boss at x 10 and target at 0 gives a goal x between 3 and 5.
        if (Vector2.Distance(pos自身, pos追击目标) < 6f)
        {
            _Ani.Play("站立");
            _MoveDirSpeed = Vector2.zero;
            return;
        }
        _Ani.Play("移动");
        var x = pos追击目标.x < pos自身.x ? 1 : -1;
        var pos目标 = pos追击目标 + new Vector2(x * Random.Range(3f, 5f), Random.Range(-0.5f, 0.5f));
        _MoveDirSpeed = (pos目标 - pos自身).normalized * _MoveSpeed;
        _Mono组件._Tsf_移动目标.transform.position = pos目标;
    }

    public override void OnExit()
    {
    }

    public override void OnUpdate()
    {
        _Timer -= Time.deltaTime;
        if (_Timer > 0)
        {
            // Velocity closes a share of deltaTime × 10.9 of the gap each frame, about 0.18 at 60
            // fps.
            _Rb2D.velocity = Vector2.Lerp(_Rb2D.velocity, _MoveDirSpeed, Time.deltaTime * 10.9f);
        }
        else
        {
            if (F_判断出手())
            {
                _Mono.ChangeState(EnemyStateName_Type.攻击);
            }
            else
            {
                _Mono.ChangeState(EnemyStateName_Type.追击);
            }
        }
    }

    private bool F_判断出手()
    {
        // The comparison is strict. With a threshold of 6, the seventh entry attacks, about 7 ×
        // 0.2 = 1.4 s of chasing. The count then resets and a new threshold is drawn.
        if (_累计追击判定次数 > _判断X次后出手)
        {
            _累计追击判定次数 = 0;
            _判断X次后出手 = Random.Range(_最少判断次数, _最多判断次数);
            return true;
        }
        return false;
    }
}
