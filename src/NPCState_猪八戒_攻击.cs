/*
 * Attack state that runs a combo as a coroutine: a sweep, an 80% chance of a second sweep, then a
 * head strike. Each strike is re-aimed at the chase target and followed by a lunge after a short
 * windup. Leaving the state for any reason stops the coroutine, and hits are ignored while
 * attacking.
 */
using BELTELIO;
using System.Collections;
using UnityEngine;
public class NPCState_猪八戒_攻击 : NPCState_猪八戒
{
    Coroutine _Cor_动作中向前力;
    Vector2 dir;
    DataInfo_Player招式 横扫钉耙;
    DataInfo_Player招式 拍头钉耙;
    public override NPCState_猪八戒 Init(NPCAI_猪八戒 mono)
    {
        base.Init(mono);
        // The two skill records give the damage coefficient and stagger damage written to the
        // hitbox before each strike.
        横扫钉耙 = MyDataManager.F_Get_Player_招式系数(2011);
        拍头钉耙 = MyDataManager.F_Get_Player_招式系数(2012);

        return this;
    }
    public override void OnEnter()
    {
        if (_Cor_动作中向前力 != null)
            _Mono_猪八戒.StopCoroutine(_Cor_动作中向前力);
        _Cor_动作中向前力 = _Mono_猪八戒.StartCoroutine(Cor_动作中向前力());
    }

    public override void OnExit()
    {
        if (_Cor_动作中向前力 != null)
        {
            _Mono_猪八戒.StopCoroutine(_Cor_动作中向前力);
            _Cor_动作中向前力 = null;
        }
    }

    /// <summary>
    /// Aborts to standing when nothing is in attack range. The chase state can enter this state
    /// with a target that is only in sight, and then the combo ends before any strike.
    /// </summary>
    bool F_攻击方向(string aniName)
    {
        if (_Mono_猪八戒._攻击范围有敌人 == false)
        {
            _Mono_猪八戒.ChangeState(EnemyStateName_Type.站立);
            return false;
        }

        Vector2 pos = _Mono_猪八戒.transform.position;
        Vector2 target = _Mono_猪八戒._Pos_追击目标位置;
        dir = (target - pos).normalized;
        // Facing is set here directly rather than through F_玩家转向, so an exactly vertical aim turns
        // left.
        _Mono_猪八戒._朝向右边 = dir.x > 0;
        _Mono_猪八戒.transform.localScale = new Vector3(_Mono_猪八戒._朝向右边 ? 1 : -1, 1, 1);


        _Mono_猪八戒._Ani.Play(aniName, 0, 0);
        return true;
    }

    IEnumerator Cor_动作中向前力()
    {
        _Mono_猪八戒._Mono组件._Rb2D.velocity = Vector2.zero;

        if (F_攻击方向("横扫钉耙") == false)
            yield break;
        _Mono_猪八戒._Mono组件._C_攻击判断._伤害 = _Mono_猪八戒._攻击力 * 横扫钉耙._伤害系数;
        _Mono_猪八戒._Mono组件._C_攻击判断._僵直伤害 =  横扫钉耙._僵直伤害;
        // Each sweep is a 0.15 s windup, then a lunge at 15 units/s lasting 0.5 s, and the final
        // strike takes 0.2 s plus 0.55 s. The whole combo lasts 1.4 s, or 2.05 s with the second
        // sweep.
        yield return new WaitForSeconds(0.15f);
        _Mono_猪八戒._Mono组件._Rb2D.velocity = dir * 15;
        yield return new WaitForSeconds(0.5f);
        if (Random.value < 0.8f)
        {
            // The second sweep keeps the damage values already set for the first.
            if (F_攻击方向("横扫钉耙") == false)
                yield break;
            yield return new WaitForSeconds(0.15f);
            _Mono_猪八戒._Mono组件._Rb2D.velocity = dir * 15;
            yield return new WaitForSeconds(0.5f);
        }
        if (F_攻击方向("拍头钉耙") == false)
            yield break;
        _Mono_猪八戒._Mono组件._C_攻击判断._伤害 = _Mono_猪八戒._攻击力 * 拍头钉耙._伤害系数;
        _Mono_猪八戒._Mono组件._C_攻击判断._僵直伤害 = 拍头钉耙._僵直伤害;
        yield return new WaitForSeconds(0.2f);
        _Mono_猪八戒._Mono组件._Rb2D.velocity = dir * 15;
        yield return new WaitForSeconds(0.55f);
        _Mono_猪八戒.ChangeState(EnemyStateName_Type.站立);

        yield break;
    }

    public override void BeAttack(AttackInfo attackInfo)
    {

    }
}
