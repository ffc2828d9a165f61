/*
 * Heal state: entry starts the heal cooldown from the skill record's _气力消耗 value and runs a
 * coroutine. The coroutine stops the character, plays the animation, spawns a health pickup after
 * 0.25 s and returns to standing 0.35 s later. Hits are ignored meanwhile, and leaving early stops
 * the coroutine.
 */
using BELTELIO;
using System.Collections;
using UnityEngine;
public class NPCState_猪八戒_飞升 : NPCState_猪八戒
{
    Coroutine _Cor_动作中向前力;
    DataInfo_Player招式 贤侄莫慌;
    public override NPCState_猪八戒 Init(NPCAI_猪八戒 mono)
    {
        base.Init(mono);
        贤侄莫慌 = MyDataManager.F_Get_Player_招式系数(_Mono_猪八戒._回血技能ID);
        return this;
    }

    public override void OnEnter()
    {
        _Mono_猪八戒._回血术Timer = 贤侄莫慌._气力消耗;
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

    IEnumerator Cor_动作中向前力()
    {
        _Mono_猪八戒._Mono组件._Rb2D.velocity = Vector2.zero;
        _Mono_猪八戒._Ani.Play("飞升", 0, 0);
        yield return new WaitForSeconds(0.25f);
        // The pickup's heal amount comes from the same record's _伤害系数 value.
        GameObject.Instantiate<C_Test_血包>(_Mono_猪八戒._C_Test_血包, _Mono_猪八戒._Tsf_血包.position, Quaternion.identity).F_设置回复量(贤侄莫慌._伤害系数);
        yield return new WaitForSeconds(0.35f);
        _Mono_猪八戒.ChangeState(EnemyStateName_Type.站立);

        yield break;
    }

    public override void BeAttack(AttackInfo attackInfo)
    {

    }
}
