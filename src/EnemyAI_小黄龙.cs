/*
 * Runs the boss behaviour for this dragon enemy. It registers stand, hit, death and chase states
 * from the shared Boss set, plus its own attack state, on the FSM. It then turns off both trails
 * and clears the dash flag. Its collision handlers restore the body's starting drag on contact,
 * except while dashing.
 */
using UnityEngine;
/*敌人层，小黄龙BOSS脚本
    注意：1.决定行为：站立->追击->攻击->受击->死亡
         2.死亡阶段会使受击状态中断。*/

public class EnemyAI_小黄龙 : EnemyAI_Boss
{
    public bool _开启固定出招 = false;
    public int _固定出招序号 = 1;

    public TrailRenderer _TR_拖尾_1;
    public TrailRenderer _TR_拖尾_2;

    /// <summary>
    /// Set from outside this class; while it is true, both collision handlers return early and
    /// leave drag and velocity untouched.
    /// </summary>
    [HideInInspector]
    public bool _冲刺中 = false ;
    
    
    public override Enum_对话 _对话类型_见面 => Enum_对话.小黄龙BOSS战前置对话;

    public override Enum_对话 _对话类型_死亡 => Enum_对话.打败小黄龙四妹对话;


    public override void F_添加状态()
    {
        _FSM.AddState(EnemyStateName_Type.站立, new EnemyState_Boss_站立().Init(_Data));
        _FSM.AddState(EnemyStateName_Type.受击, new EnemyState_Boss_受击().Init(_Data));
        _FSM.AddState(EnemyStateName_Type.死亡, new EnemyState_Boss_死亡().Init(_Data));
        _FSM.AddState(EnemyStateName_Type.追击, new EnemyState_Boss_追击().Init(_Data));
        _FSM.AddState(EnemyStateName_Type.攻击, new EnemyState_小黄龙_攻击().Init(_Data));
        _TR_拖尾_1.emitting = false;
        _TR_拖尾_2.emitting = false;
        _冲刺中 = false;

    }

    protected override void OnCollisionEnter2D(Collision2D collision)
    {
        if(_冲刺中 == true)
        {
            return;
        }

        _Data._Mono组件._Rb2D.drag = _Data._StartDrag;

    }

    protected override void OnCollisionStay2D(Collision2D collision)
    {
        if (_冲刺中 == true)
        {
            return;
        }
        // Zeroing velocity on every physics step of player contact keeps the boss stopped while
        // touching the player.
        if (collision.transform.CompareTag("Player"))
        {
            _Data._Mono组件._Rb2D.velocity = Vector2.zero;
        }
        _Data._Mono组件._Rb2D.drag = _Data._StartDrag;

    }
}
