/*
 * Drives a companion character that follows the player, chases and attacks whatever its sensing
 * ranges report, and from time to time spawns healing pickups. A state machine holds six state
 * objects, each bound to this component in Awake. Update ticks the current state only while the
 * character can act, and incoming hits are passed to the current state so each state decides how
 * to react. The states share movement through _Dir and F_PlayerMove, and share the heal cooldown
 * through _回血术Timer. Global events move it after map changes, reset it on player respawn, and hide
 * or restore it around special scenes.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;
using BELTELIO;
public class NPCAI_猪八戒 : MonoBehaviour, IBeAttack
{
    #region 变量声明
    //内部变量
    public EnemyMono组件 _Mono组件;
    public Transform _Tsf_血包;
    public int _阵营 { get => 1; set => Debug.LogError("WTF??????"); } //怪物阵营: 1=怪 -1=玩家

    /// <summary>
    /// F_玩家转向 and the attack state keep this in step with the sign of localScale.x.
    /// </summary>
    public bool _朝向右边 = true;
    public bool _受伤闪红 = true;
    /// <summary>
    /// Used as the min/max range of a random distance, not as a fixed offset.
    /// </summary>
    public Vector2 _跟随位置偏移 = new Vector2(0.75f, 1.5f);

    /// <summary>
    /// While true, ChangeState is ignored, Update skips the state machine and the base hit handler
    /// returns early.
    /// </summary>
    public bool _Is虚幻;
    /// <summary>
    /// Cached in Awake so the base hit handler can put drag back to its starting value.
    /// </summary>
    public float _StartDrag;
    public Animator _Ani;

    public GameObject _GO_烟雾特效Prefab;

    protected bool _已经进入初始化;
    public BELTELIO_FSM<EnemyStateName_Type, NPCState_猪八戒> _FSM;

    /// <summary>
    /// Counts consecutive movement ticks in which a ray toward the player or chase target hit the
    /// layer in mask 1 &lt;&lt; 11, and a clear ray resets it to zero. The fifth hit resets the
    /// count and switches to standing. The character then fades out over 0.75 s, teleports to the
    /// player and fades back in over 0.5 s.
    /// </summary>
    public int _连续移动撞墙次数
    {
        get => _m连续移动撞墙次数;
        set
        {
            _m连续移动撞墙次数 = value;
            if (_m连续移动撞墙次数 >= 5)
            {
                _m连续移动撞墙次数 = 0;
                // Must run before _Is虚幻 is set, because ChangeState does nothing while that flag
                // is true.
                ChangeState(EnemyStateName_Type.站立);
                _Is虚幻 = true;
                _Mono组件._SR_Model.DOFade(0, 0.75f).OnComplete(() =>
                {
                    _Is虚幻 = false;
                    transform.position = GameManager.Instance._PC.transform.position;
                    _Mono组件._SR_Model.DOFade(1, 0.5f);
                });
                Debug.LogError("撞墙多次，刷新回玩家位置");
            }
        }
    }

    protected int _m连续移动撞墙次数;

    public GameObject _烟雾_Prefab;
    public Transform _Tsf_烟雾;

    public int _回血技能ID = 2013;
    public C_Test_血包 _C_Test_血包;

    [HideInInspector] public float _攻击力;
    /// <summary>
    /// Set while a special scene is entered, and blocks F_To正常移动 from returning the character to
    /// standing.
    /// </summary>
    private bool _TO_死亡;

    public Vector2 _BeAttack_Pos { get; set; }
    public float _BeAttack_击退力度 { get; set; }

    #endregion

    #region 子方法

    /// <summary>
    /// Hits during the death state are dropped. Otherwise the current state decides, so states
    /// whose BeAttack body is empty ignore hits entirely.
    /// </summary>
    public void BeAttack(AttackInfo attackInfo)
    {
        if (_FSM.currStateName == EnemyStateName_Type.死亡)
            return;
        _FSM.currState.BeAttack(attackInfo);
    }

    public Coroutine _Cor_受击变色;
    /// <summary>
    /// Tints the sprite for 0.15 s, then restores white and clears the handle so the next hit knows
    /// nothing is running.
    /// </summary>
    public IEnumerator Cor_受击变色()
    {
        if (!_受伤闪红)
            yield break;

        _Mono组件._SR_Model.color = new Color(1, 0.5f, 0.5f);
        yield return new WaitForSeconds(0.15f);
        _Mono组件._SR_Model.color = new Color(1, 1, 1);
        _Cor_受击变色 = null;
        yield break;
    }

    #endregion

    #region 可重写功能


    /// <summary>
    /// Something in attack range also counts as seen, so the chase state does not end while a
    /// target is only in attack range.
    /// </summary>
    public virtual bool _视野范围有敌人 => _Mono组件._视野范围._范围内发现敌人 || _Mono组件._攻击范围._范围内发现敌人;
    public virtual bool _攻击范围有敌人 => _Mono组件._攻击范围._范围内发现敌人;
    public virtual Vector3 _Pos_追击目标位置 => _Mono组件._视野范围._目标位置;


    public void F_强制清空追击()
    {
        _Mono组件._视野范围.Clear();
        _Mono组件._攻击范围.Clear();
    }

    #endregion

    #region 生命周期完全方法
    /// <summary>
    /// 脚本被加载后，Awake会立即运行,即使MonoBehaviour未启用（不可见）
    /// </summary>
    private void Awake()
    {
        // With the event subscriptions below, the character persists across scene loads and
        // repositions itself on map-change events.
        DontDestroyOnLoad(gameObject);

        _攻击力 = MyDataManager.Instance._SOData_Player.八戒攻击力;
        _StartDrag = _Mono组件._Rb2D.drag;
        _Is虚幻 = false;


        // Every state the code switches to is registered here, each bound to this component
        // through Init.
        _FSM = new BELTELIO_FSM<EnemyStateName_Type, NPCState_猪八戒>();

        _TO_死亡 = false;

        _FSM.AddState(EnemyStateName_Type.站立, new NPCState_猪八戒_站立().Init(this));
        _FSM.AddState(EnemyStateName_Type.追击, new NPCState_猪八戒_追击().Init(this));
        _FSM.AddState(EnemyStateName_Type.受击, new NPCState_猪八戒_受击().Init(this));
        _FSM.AddState(EnemyStateName_Type.攻击, new NPCState_猪八戒_攻击().Init(this));
        _FSM.AddState(EnemyStateName_Type.飞升, new NPCState_猪八戒_飞升().Init(this));
        _FSM.AddState(EnemyStateName_Type.死亡, new NPCState_猪八戒_死亡().Init(this));

        Debug.LogError("初始化<<" + this.name + ">>结束");

        // Each subscription has a matching UnSubscribe in OnDestroy that uses the same handler.
        BELTELIO_EventManager.Instance.Subscribe(EventArgs_切换地图_结束._EventID, F_切换场景_PlayerTo正常移动);
        BELTELIO_EventManager.Instance.Subscribe(EventArgs_上香._EventID, F_EventArgs_Player重生);
        BELTELIO_EventManager.Instance.Subscribe(EventArgs_特殊场景._EventID, F_特殊场景);
    }

    private void OnDestroy()
    {
        BELTELIO_EventManager.Instance.UnSubscribe(EventArgs_切换地图_结束._EventID, F_切换场景_PlayerTo正常移动);
        BELTELIO_EventManager.Instance.UnSubscribe(EventArgs_上香._EventID, F_EventArgs_Player重生);
        BELTELIO_EventManager.Instance.UnSubscribe(EventArgs_特殊场景._EventID, F_特殊场景);
    }

    public void F_EventArgs_Player重生(BELTELIO_EventArgs args)
    {
        F_强制清空追击();
        _TO_死亡 = false;
        // A negative cooldown lets the standing state heal on its very next check.
        _回血术Timer = -1;
    }

    public void F_切换场景_PlayerTo正常移动(BELTELIO_EventArgs args)
    {
        F_强制清空追击();
        // The radius is a random value between the two _跟随位置偏移 components, multiplied by a point
        // inside the unit circle, and then y is halved for a flatter spread. For example, radius
        // 1.2 and circle point (0.5, 0.6) give (0.6, 0.72), which becomes (0.6, 0.36).
        Vector2 offset = Random.Range(_跟随位置偏移.x, _跟随位置偏移.y) * Random.insideUnitCircle;
        offset.y *= 0.5f;
        transform.position = (Vector2)(GameManager.Instance._PC.transform.position) + offset;
        ChangeState(EnemyStateName_Type.站立);
    }

    public void F_特殊场景(BELTELIO_EventArgs args)
    {
        var _args = args as EventArgs_特殊场景;

        F_强制清空追击();

        // The reaction is scheduled through the timer manager in frame-count mode instead of
        // running immediately.
        BELTELIO_TimerManager.Instance.AddTimer(this.gameObject, 5, () =>
        {
            _TO_死亡 = _args._是进入;
            if (_args._是进入)
            {
                if (_args._特殊场景 == EventArgs_特殊场景.Type_EventArgs_特殊场景.默认 || _args._特殊场景 == EventArgs_特殊场景.Type_EventArgs_特殊场景.紫蛛儿)
                    Instantiate(_烟雾_Prefab, _Tsf_烟雾.position, Quaternion.identity);
                // Calls the state machine directly rather than ChangeState, so it takes effect
                // even while _Is虚幻. The death state deactivates the GameObject.
                _FSM.ChangeState(EnemyStateName_Type.死亡);
            }
            else
            {
                if (_args._特殊场景 == EventArgs_特殊场景.Type_EventArgs_特殊场景.紫蛛儿)
                {
                    // Switching to standing leaves the death state, whose OnExit reactivates the
                    // GameObject, and then places it near the player.
                    F_切换场景_PlayerTo正常移动(null);
                    Instantiate(_烟雾_Prefab, _Tsf_烟雾.position, Quaternion.identity);
                }
            }
        }, 0, BELTELIO_UpdateTimeMode.帧计算, 1);
    }

    public void F_To正常移动()
    {
        if (_TO_死亡)
            return;

        ChangeState(EnemyStateName_Type.站立);
    }

    public virtual void ChangeState(EnemyStateName_Type state)
    {
        if (_Is虚幻)
            return;
        _FSM.ChangeState(state);
    }

    /// <summary>
    /// False during a teleport fade or while the global _CanPlay flag is off.
    /// </summary>
    public virtual bool _能活动
    {
        get
        {
            if (_Is虚幻)
                return false;
            if (GameManager._CanPlay == false)
                return false;
            return true;
        }
    }
    #endregion

    #region 时钟函数
    protected void Update()
    {
        // The heal cooldown keeps counting down even when the character cannot act.
        if (_回血术Timer > 0)
            _回血术Timer -= Time.deltaTime;

        if (_能活动 == false)
            return;
        _FSM.OnUpdate();
    }
    #endregion

    #region 自定义方法.移动
    public Vector2 _Dir;
    public float _回血术Timer;

    /// <summary>
    /// Eases velocity toward speed * dir with a factor of deltaTime * 20, about 0.33 per frame at
    /// 60 fps. Returns whether dir is non-zero, whatever the current velocity.
    /// </summary>
    public bool F_PlayerMove(Vector2 dir, float speed, bool can转向 = true)
    {
        _Dir = dir;
        _Mono组件._Rb2D.velocity = Vector2.Lerp(_Mono组件._Rb2D.velocity, speed * _Dir, Time.deltaTime * 20f);

        if (can转向)
            F_玩家转向(dir.x);

        if (dir.x == 0 && dir.y == 0)
            return false;
        else
            return true;
    }

    /// <summary>
    /// 玩家转向
    /// </summary>
    /// <param name="x"></param>
    public void F_玩家转向(float x)
    {
        // Faces a direction by mirroring localScale.x. An x of zero keeps the current facing.
        if (x > 0 && _朝向右边 == false)//往右边
        {
            _朝向右边 = true;
            transform.localScale = new Vector3(1f, 1f, 1f);
        }
        else if (x < 0 && _朝向右边)//往左边
        {
            _朝向右边 = false;
            transform.localScale = new Vector3(-1f, 1f, 1f);
        }
    }
    #endregion

}
