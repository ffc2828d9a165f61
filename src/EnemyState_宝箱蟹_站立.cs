/*
 * Closed-chest idle: the body is kinematic and on layer 0. When the player (layer 3) enters the
 * trigger, the prompt appears and the interaction key is hooked to F_开箱, which opens it into 攻击.
 */
using BELTELIO;
using UnityEngine;

public class EnemyState_宝箱蟹_站立 : EnemyState_宝箱蟹
{
    public override void OnEnter()
    {
        _Data._UI_HP._可见性 = false;
        _Data._Mono组件._Rb2D.bodyType = RigidbodyType2D.Kinematic;
        _Data._Mono组件._Rb2D.velocity = Vector2.zero;
        _Ani.Play("站立");
        _Mono组件.gameObject.layer = 0;
    }

    public override void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.layer == 3)//玩家层
        {
            _Mono._ItemUI_交互键._可见性 = true;
            MyInputManager.Instance._Key_Down_交互 += F_开箱;
        }
    }
    public override void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.layer == 3)//玩家层
        {
            _Mono._ItemUI_交互键._可见性 = false;
            MyInputManager.Instance._Key_Down_交互 -= F_开箱;
        }
    }

    public override void OnExit()
    {
        _Mono组件.gameObject.layer = 6;
        // Unsubscribing here as well covers leaving the state while the player is still in range,
        // so F_开箱 is not left on the input event.
        MyInputManager.Instance._Key_Down_交互 -= F_开箱;
        _Data._Mono组件._Rb2D.bodyType = RigidbodyType2D.Dynamic;
        _Mono._ItemUI_交互键._可见性 = false;
    }

    public void F_开箱()
    {
        _Mono.F_朝向玩家();
        ChangeState(EnemyStateName_Type.攻击);
    }
}
