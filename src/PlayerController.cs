using System.Collections;
using BELTELIO;
using UnityEngine;

/// <summary>
/// The hero. Init builds the shared state data and the state machine of every player state; input
/// from MyInputManager reaches the current state's F_ handlers while play is allowed.
/// </summary>
public class PlayerController : MonoBehaviour, IBeAttack
{
    public PlayerMono组件 _Mono组件;
    public Player_StateData _Data;
    public BELTELIO_FSM<Player_StateName_Type, Player_StateBase> _FSM;

    /// <summary>
    /// The hero's side: the same as the companions (1); enemies are 2 and the pillar 3.
    /// </summary>
    public int _阵营 { get => 1; set => Debug.LogError("WTF??????"); }

    public Vector2 _BeAttack_Pos { get; set; }
    public float _BeAttack_击退力度 { get; set; }

    /// <summary>
    /// Enemies' detection ranges ignore the hero while hidden (聚形散气) or dead.
    /// </summary>
    public bool _可以被敌人发现
    {
        get
        {
            if (_Data == null) return true;
            if (_Data._Is聚形散气) return false;
            if (_FSM.currStateName == Player_StateName_Type.死亡) return false;
            return true;
        }
    }

    private bool _已经进入初始化;
    private MyInputManager _Input;
    private BELTELIO_EventManager _EventManager;

    public PlayerController Init()
    {
        if (_已经进入初始化)
        {
            return this;
        }
        _已经进入初始化 = true;
        _Data = new Player_StateData(this);

        _FSM = new BELTELIO_FSM<Player_StateName_Type, Player_StateBase>();
        _FSM.OnStateChange += F_切换攻击判断;
        _FSM.AddState(Player_StateName_Type.正常移动, new PlayerState_正常移动().Init(_Data));
        _FSM.AddState(Player_StateName_Type.轻棍1, new PlayerState_轻棍1().Init(_Data));
        _FSM.AddState(Player_StateName_Type.轻棍2, new PlayerState_轻棍2().Init(_Data));
        _FSM.AddState(Player_StateName_Type.轻棍3, new PlayerState_轻棍3().Init(_Data));
        _FSM.AddState(Player_StateName_Type.轻棍4, new PlayerState_轻棍4().Init(_Data));
        _FSM.AddState(Player_StateName_Type.破棍式, new PlayerState_破棍式().Init(_Data));
        _FSM.AddState(Player_StateName_Type.蓄力, new PlayerState_蓄力().Init(_Data));
        _FSM.AddState(Player_StateName_Type.释放蓄力, new PlayerState_释放蓄力().Init(_Data));
        _FSM.AddState(Player_StateName_Type.跳跃, new PlayerState_跳跃().Init(_Data));
        _FSM.AddState(Player_StateName_Type.跳跃重击, new PlayerState_跳跃重击().Init(_Data));
        _FSM.AddState(Player_StateName_Type.翻滚, new PlayerState_翻滚().Init(_Data));
        _FSM.AddState(Player_StateName_Type.喝酒, new PlayerState_喝酒().Init(_Data));
        _FSM.AddState(Player_StateName_Type.聚形散气, new PlayerState_聚形散气().Init(_Data));
        _FSM.AddState(Player_StateName_Type.破隐一击, new PlayerState_破隐一击().Init(_Data));
        _FSM.AddState(Player_StateName_Type.身外身法, new PlayerState_身外身法().Init(_Data));
        _FSM.AddState(Player_StateName_Type.广智救我, new PlayerState_广智救我().Init(_Data));
        _FSM.AddState(Player_StateName_Type.精魄, new PlayerState_精魄().Init(_Data));
        _FSM.AddState(Player_StateName_Type.死亡, new PlayerState_死亡().Init(_Data));

        _Mono组件._Player_蓄力特效.F_Init(_Data);
        _Input = MyInputManager.Instance;
        F_监听输入(true);
        _EventManager = BELTELIO_EventManager.Instance;
        _EventManager.Subscribe(EventArgs_Player重生._EventID, F_EventArgs_Player重生);
        _EventManager.Subscribe(EventArgs_开始游戏._EventID, F_EventArgs_开始游戏);

        _FSM.ChangeState(Player_StateName_Type.正常移动);
        return this;
    }

    /// <summary>
    /// Unsubscribes from the managers it subscribed to, if they still exist (asking for Instance
    /// here could create a new manager while everything is being torn down).
    /// </summary>
    private void OnDestroy()
    {
        if (!_已经进入初始化) return;
        if (_Input != null)
        {
            F_监听输入(false);
        }
        if (_EventManager != null)
        {
            _EventManager.UnSubscribe(EventArgs_Player重生._EventID, F_EventArgs_Player重生);
            _EventManager.UnSubscribe(EventArgs_开始游戏._EventID, F_EventArgs_开始游戏);
        }
    }

    #region 状态切换
    /// <summary>
    /// Asks for a change: refused while the current state's _Timer has not run out, so a move is
    /// not cut short (states call it every frame after their time until it goes through).
    /// </summary>
    public void ChangeState(Player_StateName_Type state)
    {
        if (_FSM.currState != null && _FSM.currState._Timer > 0)
        {
            return;
        }
        ChangeToState(state);
    }

    /// <summary>
    /// Changes at once, whatever time the current state has left. Nothing leaves 死亡 except the
    /// respawn.
    /// </summary>
    public void ChangeToState(Player_StateName_Type state)
    {
        if (_FSM.currStateName == Player_StateName_Type.死亡 && _FSM.currState != null)
        {
            return;
        }
        _FSM.ChangeState(state);
    }
    #endregion

    /// <summary>
    /// The staff's hit box is on only during a strike; each strike switches it on anew, which is a
    /// new swing (every target can be hit once more).
    /// </summary>
    void F_切换攻击判断(Player_StateName_Type from, Player_StateName_Type to)
    {
        GameObject hitBox = _Mono组件._C_攻击判断.gameObject;
        hitBox.SetActive(false);
        switch (to)
        {
            case Player_StateName_Type.轻棍1:
            case Player_StateName_Type.轻棍2:
            case Player_StateName_Type.轻棍3:
            case Player_StateName_Type.轻棍4:
            case Player_StateName_Type.破棍式:
            case Player_StateName_Type.释放蓄力:
            case Player_StateName_Type.跳跃重击:
            case Player_StateName_Type.破隐一击:
                hitBox.SetActive(true);
                break;
        }
    }

    #region 输入
    void F_监听输入(bool 监听)
    {
        MyInputManager input = _Input;
        if (监听)
        {
            input._Key_Down_饮酒 += F_Key_饮酒;
            input._Key_Down_跳跃 += F_Key_Down_跳跃;
            input._Key_Up_跳跃 += F_Key_Up_跳跃;
            input._Key_Down_轻攻击 += F_Key_Down_轻攻击;
            input._Key_Up_轻攻击 += F_Key_Up_轻攻击;
            input._Key_Down_重攻击 += F_Key_Down_重攻击;
            input._Key_Up_重攻击 += F_Key_Up_重攻击;
            input._Key_Down_棍花 += F_Key_Down_棍花;
            input._Key_Up_棍花 += F_Key_Up_棍花;
            input._Key_Down_翻滚 += F_Key_翻滚;
            input._Key_Down_定身术 += F_Key_定身术;
            input._Key_Down_隐身 += F_Key_隐身;
            input._Key_Down_猴子猴孙 += F_Key_猴子猴孙;
            input._Key_Down_化形 += F_Key_化形;
            input._Key_Down_精魄 += F_Key_精魄;
            input._Key_Down_AK += F_Key_AK;
        }
        else
        {
            input._Key_Down_饮酒 -= F_Key_饮酒;
            input._Key_Down_跳跃 -= F_Key_Down_跳跃;
            input._Key_Up_跳跃 -= F_Key_Up_跳跃;
            input._Key_Down_轻攻击 -= F_Key_Down_轻攻击;
            input._Key_Up_轻攻击 -= F_Key_Up_轻攻击;
            input._Key_Down_重攻击 -= F_Key_Down_重攻击;
            input._Key_Up_重攻击 -= F_Key_Up_重攻击;
            input._Key_Down_棍花 -= F_Key_Down_棍花;
            input._Key_Up_棍花 -= F_Key_Up_棍花;
            input._Key_Down_翻滚 -= F_Key_翻滚;
            input._Key_Down_定身术 -= F_Key_定身术;
            input._Key_Down_隐身 -= F_Key_隐身;
            input._Key_Down_猴子猴孙 -= F_Key_猴子猴孙;
            input._Key_Down_化形 -= F_Key_化形;
            input._Key_Down_精魄 -= F_Key_精魄;
            input._Key_Down_AK -= F_Key_AK;
        }
    }

    /// <summary>
    /// Input reaches the states only while the game runs and is not paused.
    /// </summary>
    public bool _能操作
    {
        get { return GameManager._CanPlay && !GameManager._暂停游戏 && _FSM.currState != null; }
    }

    void F_Key_饮酒() { if (_能操作) _FSM.currState.F_喝酒(); }
    void F_Key_Down_跳跃() { if (_能操作) _FSM.currState.F_跳跃Down(); }
    void F_Key_Up_跳跃() { if (_能操作) _FSM.currState.F_跳跃Up(); }
    void F_Key_Down_轻攻击() { if (_能操作) _FSM.currState.F_轻攻击Down(); }
    void F_Key_Up_轻攻击() { if (_能操作) _FSM.currState.F_轻攻击Up(); }
    void F_Key_Down_重攻击() { if (_能操作) _FSM.currState.F_重攻击Down(); }
    void F_Key_Up_重攻击() { if (_能操作) _FSM.currState.F_重攻击Up(); }
    void F_Key_Down_棍花() { if (_能操作) _FSM.currState.F_棍花Down(); }
    void F_Key_Up_棍花() { if (_能操作) _FSM.currState.F_棍花Up(); }
    void F_Key_翻滚() { if (_能操作) _FSM.currState.F_翻滚(); }
    void F_Key_定身术() { if (_能操作) _FSM.currState.F_定身术(); }
    void F_Key_隐身() { if (_能操作) _FSM.currState.F_隐身(); }
    void F_Key_猴子猴孙() { if (_能操作) _FSM.currState.F_猴子猴孙(); }
    void F_Key_化形() { if (_能操作) _FSM.currState.F_化形(); }
    void F_Key_精魄() { if (_能操作) _FSM.currState.F_精魄(); }
    void F_Key_AK() { if (_能操作) _FSM.currState.F_装备AK(); }
    #endregion

    #region 时钟
    private void Update()
    {
        if (!_已经进入初始化) return;
        if (!GameManager._CanPlay)
        {
            // Dialogue, menus and map changes hold the hero still.
            _Mono组件._Rb2D.velocity = Vector2.zero;
            return;
        }
        _Data._Dir = F_输入方向();
        _FSM.OnUpdate();
        _Data.F_Update(Time.deltaTime);
    }
    #endregion

    #region 移动
    Vector2 F_输入方向()
    {
        Vector2 dir = new Vector2(MyInputManager.Horizontal, MyInputManager.Vertical);
        if (dir.sqrMagnitude > 1f)
        {
            dir.Normalize();
        }
        return dir;
    }

    /// <summary>
    /// Moves along MyInputManager's axes at the given speed (velocity eases toward it), turning
    /// toward the input unless told not to. Returns whether there was input to move.
    /// </summary>
    public bool F_PlayerMove(float speed, bool can转向 = true)
    {
        Vector2 dir = F_输入方向();
        _Data._Dir = dir;
        if (GameManager._10倍移速)
        {
            speed *= 10;
        }
        Rigidbody2D rb = _Mono组件._Rb2D;
        rb.velocity = Vector2.Lerp(rb.velocity, speed * dir, Mathf.Clamp01(Time.deltaTime * 20f));
        if (can转向)
        {
            F_玩家转向(dir.x);
        }
        return dir != Vector2.zero;
    }

    /// <summary>
    /// Faces right for x &gt; 0 and left for x &lt; 0 by flipping the x scale; 0 keeps the facing.
    /// </summary>
    public void F_玩家转向(float x)
    {
        F_转向(transform, ref _Data._朝向右边, x);
    }

    /// <summary>
    /// The same for any unit (the monkey clones too).
    /// </summary>
    public static void F_转向(Transform tsf, ref bool 朝向右边, float x)
    {
        float s = Mathf.Abs(tsf.localScale.x);
        if (x > 0 && !朝向右边)
        {
            朝向右边 = true;
            tsf.localScale = new Vector3(s, s, s);
        }
        else if (x < 0 && 朝向右边)
        {
            朝向右边 = false;
            tsf.localScale = new Vector3(-s, s, s);
        }
    }
    #endregion

    #region 受击
    public void BeAttack(AttackInfo attackInfo)
    {
        if (!_已经进入初始化 || _FSM.currState == null) return;
        _FSM.currState.BeAttack(attackInfo);
    }

    Coroutine _Cor_受击变色;
    /// <summary>
    /// Red flash, and with stagger a push away from the hit.
    /// </summary>
    public void F_受击表现(bool 有击退)
    {
        if (_Cor_受击变色 != null)
        {
            StopCoroutine(_Cor_受击变色);
        }
        _Cor_受击变色 = StartCoroutine(Cor_受击变色());
        if (有击退)
        {
            Vector2 dir = ((Vector2)transform.position - _BeAttack_Pos);
            dir = dir == Vector2.zero ? new Vector2(_Data._朝向右边 ? -1 : 1, 0) : dir.normalized;
            _Mono组件._Rb2D.velocity = dir * _BeAttack_击退力度;
        }
    }

    IEnumerator Cor_受击变色()
    {
        _Mono组件._SR_Model.color = new Color(1f, 0.5f, 0.5f, _Mono组件._SR_Model.color.a);
        yield return new WaitForSeconds(0.15f);
        _Mono组件._SR_Model.color = new Color(1f, 1f, 1f, _Mono组件._SR_Model.color.a);
        _Cor_受击变色 = null;
    }

    /// <summary>
    /// A hit inside the roll's perfect-dodge window: no damage, an afterimage, and some charge.
    /// </summary>
    public void F_完美闪避()
    {
        _Data._触发完美闪避 = false;
        AudioManager.Instance.F_Play_SFX_玩家_完美闪避();
        if (_Mono组件._GO_完美闪避残影Prefab != null)
        {
            Instantiate(_Mono组件._GO_完美闪避残影Prefab, transform.position, Quaternion.identity).transform.localScale = transform.localScale;
        }
        _Data._Curr蓄力 += 20f;
    }
    #endregion

    #region 外部调用
    /// <summary>
    /// Drinks from the gourd (GameManager.F_喝假酒 adds a drink first); the current state decides.
    /// </summary>
    public void F_喝酒()
    {
        if (!_已经进入初始化) return;
        _FSM.currState.F_喝酒();
    }

    /// <summary>
    /// Meditation at a point: the hero sits there and the bars fill.
    /// </summary>
    public void F_打坐(Vector2 pos)
    {
        transform.position = pos;
        _Mono组件._Rb2D.velocity = Vector2.zero;
        _Data.F_回满();
        ChangeToState(Player_StateName_Type.正常移动);
        _Mono组件._Ani.Play("打坐");
    }

    /// <summary>
    /// After the skill tree changed the buffs (MyDataManager has recomputed them).
    /// </summary>
    public void F_计算加点加成()
    {
        if (!_已经进入初始化) return;
        _Data.F_计算属性();
    }

    /// <summary>
    /// Closing the skill tree: the new values are taken, and the spirits' hit boxes take the new
    /// attack power.
    /// </summary>
    public void F_加点后调用()
    {
        if (!_已经进入初始化) return;
        _Data.F_计算属性();
        F_刷新精魄伤害();
    }

    /// <summary>
    /// The spirits' damage is written from the attack power when the 精魄 state is built; after the
    /// attack power changed it is written again.
    /// </summary>
    public void F_刷新精魄伤害()
    {
        if (_FSM != null && _FSM.states.TryGetValue(Player_StateName_Type.精魄, out Player_StateBase state))
        {
            state.Init(_Data);
        }
    }

    public void F_EventArgs_Player重生(BELTELIO_EventArgs args)
    {
        F_重生();
    }

    /// <summary>
    /// A game starts (new, continued or new game plus): the level may have changed, experience
    /// inside the level is not saved, and no spell is cooling down.
    /// </summary>
    public void F_EventArgs_开始游戏(BELTELIO_EventArgs args)
    {
        _Data._Curr经验 = 0;
        for (int i = 0; i < _Data._技能CD.Length; i++)
        {
            _Data.F_设置技能CD(i, 0);
        }
        F_重生();
        F_刷新精魄伤害();
    }

    /// <summary>
    /// Full bars and gourd, back to 正常移动 (also out of 死亡).
    /// </summary>
    public void F_重生()
    {
        _Data.F_计算属性();
        _Data.F_回满();
        _Data._可以受击 = true;
        _Data._触发完美闪避 = false;
        _Mono组件._Rb2D.velocity = Vector2.zero;
        _Mono组件._SR_Model.color = Color.white;
        _FSM.ChangeState(Player_StateName_Type.正常移动);
    }
    #endregion
}
