/*
 * Drives the 宝箱蟹 enemy, which stays still as a closed chest until the player presses the
 * interaction key. After that it moves through the 攻击, 散步, 受击 and 死亡 states, which Init registers
 * once and which all share _Data. Physics callbacks go to the current state. The prompt taken from
 * UIManager follows _Tsf_HP while it is visible. Nothing is shown once the record under _宝箱蟹ID is
 * marked opened.
 */
using System;
using BELTELIO;
using UnityEngine;

public class EnemyAI_宝箱蟹 : EnemyAI_Base<EnemyAI_宝箱蟹, EnemyState_宝箱蟹, Enemy_StateData_宝箱蟹>
{
    protected bool _已经进入初始化;

    [Header( "和宝箱一直即可.用于记录宝箱蟹是否击败,可以用场景(id+编号)(205+01=20501)的形式记录") ]
    public int _宝箱蟹ID = 114514;
    public  float _移动速度 = 5;
    [HideInInspector] public ItemUI_交互 _ItemUI_交互键;
    [HideInInspector] public Vector2 _Dir;
    public Collider2D _伤害区域;
    /// <summary>
    /// The faction is always 3; setting it only logs an error and the value stays 3.
    /// </summary>
    public override int _阵营 { get => 3; set { Debug.LogError(6666); } }
    public override void F_显示()
    {
        if (MyDataManager.Instance.F_判断宝箱已开启_新(_宝箱蟹ID)) { return; }
        base.F_显示();
    }
    public override void Init()
    {
        // Guards against a second call adding the states again and taking another prompt from
        // UIManager.
        if (_已经进入初始化)
        {
            Debug.Log(name + ">>已经初始化！");
            return;
        }

        _ = _Data;
        _Data._Mono组件._Rb2D.drag = 5;
        _已经进入初始化 = true;
        _ItemUI_交互键 = UIManager.Instance.F_Get_ItemUI_交互();
        _ItemUI_交互键._可见性 = false;
        _ItemUI_交互键.F_SetPos(_Data._Mono组件._Tsf_HP.position);
        _ItemUI_交互键.F_SetText("打开");
        _FSM.AddState(EnemyStateName_Type.站立, new EnemyState_宝箱蟹_站立().Init(_Data));
        _FSM.AddState(EnemyStateName_Type.散步, new EnemyState_宝箱蟹_散步().Init(_Data));
        _FSM.AddState(EnemyStateName_Type.攻击, new EnemyState_宝箱蟹_攻击().Init(_Data));
        _FSM.AddState(EnemyStateName_Type.受击, new EnemyState_宝箱蟹_受击().Init(_Data));
        _FSM.AddState(EnemyStateName_Type.死亡, new EnemyState_宝箱蟹_死亡().Init(_Data));
    }
    public override void BeAttack(AttackInfo attackInfo)
    {
        // Hits are dropped while it is still closed in 站立, so it cannot be hurt before it is
        // opened.
        if(_FSM.currStateName == EnemyStateName_Type.站立) { return; }
        base.BeAttack(attackInfo);
    }
    protected override void LateUpdate()
    {
        base.LateUpdate();
        if (_ItemUI_交互键._可见性)
        {
            _ItemUI_交互键.F_SetPos(_Data._Mono组件._Tsf_HP.position);        
        }

    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        _FSM?.currState?.OnCollisionEnter2D(collision);
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        _FSM?.currState?.OnTriggerEnter2D(collision);
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        _FSM?.currState?.OnTriggerExit2D(collision);
    }

    public void F_朝向玩家()
    {
        _Dir = ((Vector2)GameManager.Instance._PC.transform.position - (Vector2)transform.position).normalized;
    }

    public void F_反方向移动()
    {
        // Reverses the heading after a random tilt of -25 to 24 (int Random.Range), so a heading
        // of (1,0) turns to roughly the left.
        _Dir = -_Dir.Rotate(UnityEngine.Random.Range(-25, 25));
    }
}
