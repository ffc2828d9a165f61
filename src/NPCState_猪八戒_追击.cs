/*
 * Chase state, run on a 0.4–0.7 s tick. Each tick it either attacks with a 40% chance, or picks a
 * direction toward the chase target rotated up to ±60° and stops within 2 units. It also counts
 * wall hits along the way. Losing sight clears both sensing ranges and returns to standing.
 */
using UnityEngine;
using BELTELIO;
public class NPCState_猪八戒_追击 : NPCState_猪八戒
{
    private float _Timer;
    public float _跟随距离 = 2;
    public override void OnEnter()
    {
        // The first tick comes after 0.5–0.8 s, so an attack cannot start on the frame the chase
        // begins.
        _Timer = Random.Range(0.5f, 0.8f);
    }

    public override void OnExit()
    {

    }

    public override void OnUpdate()
    {
        _Timer -= Time.deltaTime;
        // Checked every frame before the timer, so the chase ends as soon as neither range reports
        // an enemy.
        if (_Mono_猪八戒._视野范围有敌人 == false)
        {
            _Mono_猪八戒.F_强制清空追击();
            _Mono_猪八戒.ChangeState(EnemyStateName_Type.站立);
            return;
        }

        if (_Timer <= 0)
        {
            if (Random.value < 0.4f)
            {
                _Mono_猪八戒.ChangeState(EnemyStateName_Type.攻击);
                return;
            }

            _Timer = Random.Range(0.4f, 0.7f);
            Vector2 pos = _Mono_猪八戒.transform.position;
            Vector2 target = _Mono_猪八戒._Pos_追击目标位置;

            Vector2 dir2Target = (target - pos).normalized;
            float dis = Vector2.Distance(pos, target);
            if (dis > _跟随距离)
            {
                Vector2 offset = dir2Target * Random.Range(_Mono_猪八戒._跟随位置偏移.x, _Mono_猪八戒._跟随位置偏移.y);
                offset = offset.Rotate(Random.Range(-60f, 60));

                // This is offset.normalized, so movement follows the target direction rotated by
                // up to ±60°.
                _Mono_猪八戒._Dir = ((target + offset) - target).normalized;
            }
            else
            {
                _Mono_猪八戒._Dir = Vector2.zero;
            }

            // Same wall check as the standing state but aimed at the chase target. Both states
            // share the counter, so hits in either state add up until a clear ray resets it.
            if (Physics2D.Raycast(pos, dir2Target, dis, 1 << 11))
                _Mono_猪八戒._连续移动撞墙次数++;
            else
                _Mono_猪八戒._连续移动撞墙次数 = 0;
        }

        if (_Mono_猪八戒.F_PlayerMove(_Mono_猪八戒._Dir, 10f))
        {
            _Mono_猪八戒._Ani.Play("移动");
        }
        else
        {
            _Mono_猪八戒._Ani.Play("站立");
        }
    }
}
