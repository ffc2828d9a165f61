/*
 * Attacks toward the chase target. It stops, winds up for 0.22 s, then lunges at speed 8 to the
 * chosen side and faces it. The state returns to 站立 after the 攻击 clip length.
 */
using System.Collections;
using UnityEngine;

public class EnemyState_小呱呱_攻击 : EnemyState_小呱呱
{
    Coroutine _Cor_动作中向前力;
    bool is朝向右边;
    public override void OnEnter()
    {
        _Mono组件._C_攻击判断._伤害 = _Data._Atk;
        Vector2 oriPos = _Mono.transform.position;
        Vector2 targetPos = _Data._Pos_追击目标位置;

        // The side is fixed on entry; a target crossing over during the wind-up does not change
        // it.
        is朝向右边 = targetPos.x > oriPos.x;
        // Stops any earlier lunge so that re-entering never runs two lunges at once.
        if (_Cor_动作中向前力 != null) { _Mono.StopCoroutine(_Cor_动作中向前力); }
        _Cor_动作中向前力 = _Mono.StartCoroutine(Cor_动作中向前力());
        _Ani.Play("攻击");
        _Timer = _Data._Dict_Anis_name_time["攻击"];
    }

    public override void OnExit()
    {
        // Stopping here keeps a late lunge from firing after the state has already changed.
        if (_Cor_动作中向前力 != null)
        {
            _Mono.StopCoroutine(_Cor_动作中向前力);
            _Cor_动作中向前力 = null;
        }
    }

    IEnumerator Cor_动作中向前力()
    {
        _Rb2D.velocity = Vector2.zero;
        float time = 0f;
        while (time < 0.22f)
        {
            // While _Is被定 is set the timer does not advance, so the wind-up pauses instead of
            // counting down.
            if (_Mono._Is被定)
            {

            }
            else
            {
                time += Time.deltaTime;
            }
            yield return null;
        }
        _Rb2D.velocity = new Vector2(
                    (is朝向右边 ? 1 : -1) * 8,
                    0);
        var s = Mathf.Abs(_Mono.transform.localScale.x);

        _Mono.transform.localScale = new Vector3(is朝向右边 ? s : -s, s, s);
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
