/*
 * Idle and follow state, run on a random 0.5–1 s tick. Each tick checks whether the player needs
 * healing, picks a move direction toward the player when farther than the follow distance, and
 * tracks wall hits on the way. Every frame it switches to chasing when something is seen, and
 * otherwise keeps moving along _Dir.
 */
using UnityEngine;
using BELTELIO;
public class NPCState_猪八戒_站立 : NPCState_猪八戒
{
    private float _Timer;

    public float _跟随距离 = 4;
    DataInfo_Player招式 贤侄莫慌;
    public override NPCState_猪八戒 Init(NPCAI_猪八戒 mono)
    {
        base.Init(mono);
        贤侄莫慌 = MyDataManager.F_Get_Player_招式系数(_Mono_猪八戒._回血技能ID);
        return this;
    }
    public override void OnEnter()
    {
        // If healing starts, the state has already changed, so the timer setup is skipped.
        if (F_判断玩家状态并回血())
            return;

        _Mono_猪八戒._Dir = Vector2.zero;
        _Timer = Random.Range(0.5f, 0.8f);
    }

    /// <summary>
    /// Returns true only after switching to the heal state. That requires an expired cooldown, a
    /// player not in the 死亡 or 广智救我 state, and player health over max health below the skill
    /// record's _僵直伤害 value, which serves here as the threshold.
    /// </summary>
    public bool F_判断玩家状态并回血()
    {
        if (_Mono_猪八戒._回血术Timer > 0)
            return false;
        if (GameManager.Instance._PC._FSM.currStateName == Player_StateName_Type.死亡)
            return false;
        if (GameManager.Instance._PC._FSM.currStateName == Player_StateName_Type.广智救我)
            return false;

        if (GameManager.Instance._PC._Data._Curr生命 / GameManager.Instance._PC._Data._Max生命 < 贤侄莫慌._僵直伤害)
        {
            _Mono_猪八戒.ChangeState(EnemyStateName_Type.飞升);
            return true;
        }

        return false;
    }

    public override void OnExit()
    {

    }

    public override void OnUpdate()
    {
        _Timer -= Time.deltaTime;
        if (_Timer <= 0)
        {
            if (F_判断玩家状态并回血())
                return;

            _Timer = Random.Range(0.5f, 1f);
            Vector2 pos = _Mono_猪八戒.transform.position;
            Vector2 playerPos = GameManager.Instance._PC.transform.position;

            Vector2 dir2Pc = (playerPos - pos).normalized;
            float dis = Vector2.Distance(pos, playerPos);
            if (dis > _跟随距离)
            {
                // The offset length drawn here does not affect the result, since only the rotated
                // offset's direction is used.
                Vector2 offset = dir2Pc * Random.Range(1f, 3f);
                offset = offset.Rotate(Random.Range(-80f, 80f));

                // This equals offset.normalized, so the companion heads toward the player rotated
                // by up to ±80°, not toward an offset point.
                _Mono_猪八戒._Dir = ((playerPos + offset) - playerPos).normalized;
            }
            else
            {
                _Mono_猪八戒._Dir = Vector2.zero;
            }

            // A hit on the masked layer between here and the player raises the wall counter, and
            // five in a row trigger the teleport back to the player.
            if (Physics2D.Raycast(pos, dir2Pc, dis, 1 << 11))
                _Mono_猪八戒._连续移动撞墙次数++;
            else
                _Mono_猪八戒._连续移动撞墙次数 = 0;
        }

        // Checked every frame, not only on ticks, so sight takes priority over following.
        if (_Mono_猪八戒._视野范围有敌人)
        {
            _Mono_猪八戒.ChangeState(EnemyStateName_Type.追击);
            return;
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
