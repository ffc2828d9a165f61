/*
 * On entering, marks the chest record opened so it is not shown again, hides the HP bar and hands
 * off to F_死亡.
 */
using BELTELIO;
using UnityEngine;

public class EnemyState_宝箱蟹_死亡 : EnemyState_宝箱蟹
{
    public override void OnEnter()
    {
        MyDataManager.Instance.F_打开宝箱_新(_Mono._宝箱蟹ID);
        _Data._Is死亡 = true;
        _Data._UI_HP._可见性 = false; 
        _Mono组件.F_死亡(_Mono._BeAttack_Pos);

    }
    public override void OnExit()
    {
             
    }
    public override void OnUpdate()
    {
    }
 

}
