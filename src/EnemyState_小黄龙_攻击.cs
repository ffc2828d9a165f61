/*
 * Picks one combo per entry, either the fixed index or a random one from 1 to 3, and runs its
 * moves one after another on the owning component. Each move aims at the chase target, waits out a
 * windup, sets a velocity burst and then waits again. Move values are loaded once from ids 8001 to
 * 8003; each move rewrites the shared hit box's damage and knockback before it strikes. The dash
 * turns on the trails and ignores collisions between layers 6 and 3. Every exit path clears that
 * dash state, so an interrupted dash cannot leave the trails on or the layers ignoring each other.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Attack state of 小黄龙. Each entry runs one combo of claw, dash and tail moves as a coroutine on
/// the owning component, then returns to 站立. During the dash the trails are on and collisions do
/// not slow it (EnemyAI_小黄龙._冲刺中).
/// </summary>
public class EnemyState_小黄龙_攻击 : EnemyState_Boss
{
    private EnemyAI_小黄龙 _Mono_小黄龙;
    private DataInfo_Enemy招式数值 爪击;
    private DataInfo_Enemy招式数值 冲刺;
    private DataInfo_Enemy招式数值 甩尾;

    private Vector2 _攻击方向;
    private Coroutine _Cor_攻击;
    private List<int> _出招序号表 = new List<int> { 1, 2, 3 };

    public override EnemyState_Boss Init(Enemy_StateData_Boss data)
    {
        _Mono_小黄龙 = (EnemyAI_小黄龙)data._Mono;
        爪击 = MyDataManager.Instance._SOData_Enemy.F_招式数值(8001);
        冲刺 = MyDataManager.Instance._SOData_Enemy.F_招式数值(8002);
        甩尾 = MyDataManager.Instance._SOData_Enemy.F_招式数值(8003);
        return base.Init(data);
    }

    public override void OnEnter()
    {
        _Rb2D.velocity = Vector2.zero;
        // Stops any earlier run first, so entering the state again never leaves two combos moving
        // the same body.
        if (_Cor_攻击 != null)
        {
            _Mono组件.StopCoroutine(_Cor_攻击);
        }
        _Cor_攻击 = _Mono组件.StartCoroutine(F_攻击());
    }

    public override void OnExit()
    {
        if (_Cor_攻击 != null)
        {
            // StopAllCoroutines also stops the nested move coroutines. Stopping only the outer one
            // would leave them running.
            _Mono组件.StopAllCoroutines();
            _Cor_攻击 = null;
        }
        // Runs on every exit, so a dash cut short by a state change still restores layer collision
        // and turns the trails off.
        F_冲刺结束();
    }

    private IEnumerator F_攻击()
    {
        // Random.Range with ints excludes the upper bound, so a count of 3 gives 0..2, which maps
        // to combos 1..3. A fixed index outside 1-3 matches no case and goes straight back to 站立.
        int 序号 = _Mono_小黄龙._开启固定出招 ? _Mono_小黄龙._固定出招序号 : _出招序号表[Random.Range(0, _出招序号表.Count)];
        switch (序号)
        {
            case 1:
                yield return _Mono组件.StartCoroutine(Cor_爪击());
                break;
            case 2:
                yield return _Mono组件.StartCoroutine(Cor_冲刺());
                yield return _Mono组件.StartCoroutine(Cor_爪击());
                break;
            case 3:
                yield return _Mono组件.StartCoroutine(Cor_爪击());
                yield return _Mono组件.StartCoroutine(Cor_甩尾());
                break;
        }
        ChangeState(EnemyStateName_Type.站立);
    }

    private void F_更新攻击方向()
    {
        Vector2 pos = _Mono.transform.position;
        _攻击方向 = ((Vector2)_Data._Pos_追击目标位置 - pos).normalized;
        // The scale is forced to ±1. A target straight above or below (x = 0) faces left.
        _Mono.transform.localScale = new Vector3(_攻击方向.x > 0 ? 1 : -1, 1, 1);
    }

    private void F_设置招式(DataInfo_Enemy招式数值 招式)
    {
        // For example, _Atk 20 with factor 1.5 gives 30 damage. Stagger damage is left as it was.
        _Mono组件._C_攻击判断._伤害 = _Data._Atk * 招式._伤害系数;
        _Mono组件._C_攻击判断._击退力度 = 招式._击退力度;
    }

    private IEnumerator Cor_爪击()
    {
        _Ani.Play("攻击_爪击");
        F_设置招式(爪击);
        F_更新攻击方向();
        yield return _Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.3f));
        // A lunge at 25 for 0.15 s covers about 3.75 units. The whole claw takes 0.8 s.
        _Rb2D.velocity = _攻击方向 * 25f;
        yield return _Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.15f));
        _Rb2D.velocity = Vector2.zero;
        yield return _Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.35f));
    }

    private IEnumerator Cor_冲刺()
    {
        _Ani.Play("攻击_冲刺前摇");
        F_设置招式(冲刺);
        F_更新攻击方向();
        yield return _Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.5f));
        // Aimed again after the 0.5 s windup, so the dash heads for where the target is now.
        F_更新攻击方向();
        _Ani.Play("攻击_冲刺");
        _Mono_小黄龙._冲刺中 = true;
        _Mono_小黄龙._TR_拖尾_1.emitting = true;
        _Mono_小黄龙._TR_拖尾_2.emitting = true;
        // The dash passes through the hero; its hit box still strikes on the way.
        Physics2D.IgnoreLayerCollision(6, 3, true);
        // At 40 for 0.35 s, the dash covers about 14 units.
        _Rb2D.velocity = _攻击方向 * 40f;
        yield return _Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.35f));
        _Rb2D.velocity = Vector2.zero;
        F_冲刺结束();
        yield return _Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.4f));
    }

    private IEnumerator Cor_甩尾()
    {
        _Ani.Play("攻击_甩尾");
        F_设置招式(甩尾);
        F_更新攻击方向();
        yield return _Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.25f));
        // At 15 for the remaining 0.5 s, the tail swing covers about 7.5 units.
        _Rb2D.velocity = _攻击方向 * 15f;
        yield return _Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.5f));
    }

    private void F_冲刺结束()
    {
        _Mono_小黄龙._冲刺中 = false;
        _Mono_小黄龙._TR_拖尾_1.emitting = false;
        _Mono_小黄龙._TR_拖尾_2.emitting = false;
        Physics2D.IgnoreLayerCollision(6, 3, false);
    }
}
