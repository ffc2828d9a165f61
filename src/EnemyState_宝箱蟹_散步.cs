/*
 * Wanders along _Dir at _移动速度 and bounces off colliders. Every 1.5 to 3.5 s it turns back with a
 * random 25 to 44 tilt to either side. It attacks when something on layer 3 enters its trigger.
 */
using BELTELIO;
using UnityEngine;

public class EnemyState_宝箱蟹_散步 : EnemyState_宝箱蟹
{
    public override void OnEnter()
    {
        _Ani.Play("移动");
        _Mono.F_反方向移动();
        _Timer = Random.Range(2f, 4f);
        // Scale x of 1 faces left and -1 faces right, following the sign of _Dir.x; the same rule
        // is used on bounce and in 攻击.
        _Data._Mono.transform.localScale = new Vector3(_Mono._Dir.x < 0 ? 1 : -1, 1, 1);
    }

    public override void OnExit()
    {
             
    }

    public override void OnUpdate()
    {
        _Timer -= Time.deltaTime;
        if (_Timer < 0)
        {
            _Mono._Dir = -_Mono._Dir.Rotate(Random.Range(25, 45) * (Random.value < 0.5f ? 1 : -1));
            _Timer = Random.Range(1.5f, 3.5f);
        }
        // Velocity is overwritten every frame, so drag or knockback does not carry over while it
        // wanders.
        _Data._Mono组件._Rb2D.velocity = _Mono._Dir * _Mono._移动速度;
    }

    public override void OnCollisionEnter2D(Collision2D collision)
    {
        var normal = collision.contacts[0].normal;
        _Mono._Dir = Vector2.Reflect(_Mono._Dir, normal);
        _Mono._Dir = _Mono._Dir.Rotate(Random.Range(-25, 25));
        _Data._Mono.transform.localScale = new Vector3(_Mono._Dir.x < 0 ? 1 : -1, 1, 1);
    }

    public override void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.layer == 3)
        {
            _Mono.ChangeState(EnemyStateName_Type.攻击);

        }
    }
}
