/*
 * Runs one boss's attack state. Init looks up each move's numbers by ID. OnEnter starts F_攻击,
 * which either plays a one-time phase change when health falls below a threshold, or picks an
 * attack number and runs a fixed chain of Cor_ moves in order, then returns the enemy to 站立. The
 * moves share the target and direction that F_更新攻击方向 refreshes. Melee moves write damage and
 * knockback into _C_攻击判断 before they strike, and the spawn helpers build projectiles whose damage
 * is the move's coefficient times _Data._Atk. OnExit stops the coroutines and resets the collider,
 * invincibility, sprite alpha and drag that the moves and OnEnter change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using BELTELIO;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// The phase flags and the move pool live on this instance, so they persist across every entry into
/// the state, and each phase change fires at most once.
/// </summary>
public class EnemyState_亢金星君_攻击 : EnemyState_Boss
{
    #region 属性

    //组件
    private EnemyAI_亢金星君 _Mono_亢金星君;

    //出招
    private DataInfo_Enemy招式数值 电疗针;
    /// <summary>
    /// Each move's data is fetched once in Init. Its _伤害系数 is multiplied by _Data._Atk when a
    /// projectile or hitbox is armed, and its _击退力度 is copied unchanged.
    /// </summary>
    private DataInfo_Enemy招式数值 小落雷;
    private DataInfo_Enemy招式数值 雷球;
    private DataInfo_Enemy招式数值 电场;
    private DataInfo_Enemy招式数值 大落雷;
    private DataInfo_Enemy招式数值 三连1;
    private DataInfo_Enemy招式数值 三连2;
    private DataInfo_Enemy招式数值 三连3;
    private DataInfo_Enemy招式数值 X;
    private DataInfo_Enemy招式数值 自爆;
    private DataInfo_Enemy招式数值 电圈;
    private DataInfo_Enemy招式数值 飞踢;
    private DataInfo_Enemy招式数值 龙车;
    private DataInfo_Enemy招式数值 二连爪;
    private DataInfo_Enemy招式数值 龙爪;
    private DataInfo_Enemy招式数值 龙尾;
    private DataInfo_Enemy招式数值 龙息;

    //计算
    private Vector2 _目标位置;
    /// <summary>
    /// This is the unit vector from the boss to the chase target, refreshed by F_更新攻击方向. Dash moves
    /// scale it into a velocity, and negative factors push the boss away from the target.
    /// </summary>
    private Vector2 _攻击方向;
    /// <summary>
    /// This holds the running attack sequence, so that re-entering the state can stop it before
    /// starting a new one.
    /// </summary>
    private Coroutine _Cor_攻击;
    /// <summary>
    /// Drag is saved on entry and put back in OnExit.
    /// </summary>
    private float _EnterDrag;
    /// <summary>
    /// The constructor sets 10, but F_攻击 overwrites the number before every switch. The
    /// phase-change branches leave earlier and never read it.
    /// </summary>
    private int _攻击序号;

    //特殊参数：
    private bool _转阶段_2;
    /// <summary>
    /// This is a fraction of max HP. With 0.7 and MaxHP 1000, phase 2 starts on the first entry
    /// where current life is below 700.
    /// </summary>
    private float _血量百分比_2;

    /// <summary>
    /// The flag is cleared as the phase runs, so the same phase change cannot repeat.
    /// </summary>
    private bool _转阶段_3;
    /// <summary>
    /// With 0.4 and MaxHP 1000 the threshold is 400. If life drops from 800 to 300 in one go, phase
    /// 2 plays on this entry and phase 3 on the next, because the phase 2 branch ends the
    /// coroutine.
    /// </summary>
    private float _血量百分比_3;

    /// <summary>
    /// This is the pool of attack numbers. It starts as {1,2,3,4}; phase 2 adds 6 to 9 and phase 3
    /// adds 10 and 11. Number 5 is never in the pool and only comes from the close-range roll.
    /// </summary>
    private List<int> _出招序号表;
    #endregion

    /// <summary>
    /// The move numbers are resolved before base.Init runs. The explicit cast of data._Mono throws
    /// if the data carries a different AI type.
    /// </summary>
    public override EnemyState_Boss Init(Enemy_StateData_Boss data)
    {
        _Mono_亢金星君 = (EnemyAI_亢金星君)data._Mono;
        电疗针   = MyDataManager.Instance._SOData_Enemy.F_招式数值(7001);
        小落雷 = MyDataManager.Instance._SOData_Enemy.F_招式数值(7002);
        雷球   = MyDataManager.Instance._SOData_Enemy.F_招式数值(7003);
        电场   = MyDataManager.Instance._SOData_Enemy.F_招式数值(7004);
        大落雷 = MyDataManager.Instance._SOData_Enemy.F_招式数值(7005);
        三连1  = MyDataManager.Instance._SOData_Enemy.F_招式数值(7006);
        三连2  = MyDataManager.Instance._SOData_Enemy.F_招式数值(7007);
        三连3  = MyDataManager.Instance._SOData_Enemy.F_招式数值(7008);
        X      = MyDataManager.Instance._SOData_Enemy.F_招式数值(7009);
        自爆   = MyDataManager.Instance._SOData_Enemy.F_招式数值(7010);
        电圈   = MyDataManager.Instance._SOData_Enemy.F_招式数值(7011);
        飞踢   = MyDataManager.Instance._SOData_Enemy.F_招式数值(7012);
        龙车   = MyDataManager.Instance._SOData_Enemy.F_招式数值(7101);
        二连爪 = MyDataManager.Instance._SOData_Enemy.F_招式数值(7102);
        龙爪   = MyDataManager.Instance._SOData_Enemy.F_招式数值(7103);
        龙尾   = MyDataManager.Instance._SOData_Enemy.F_招式数值(7104);
        龙息   = MyDataManager.Instance._SOData_Enemy.F_招式数值(7105);
        return base.Init(data);
    }

    public override void OnEnter()
    {
        _Mono组件._Co2D_自身碰撞器.enabled = true;
        // Velocity is zeroed so motion left from the previous state does not carry into the first
        // wind-up.
        _Rb2D.velocity         = Vector2.zero;
        _EnterDrag             = _Rb2D.drag;
        // A sequence still running from an earlier entry is stopped, so two sequences never move
        // the boss at once.
        if (_Cor_攻击 != null)
        {
            _Data._Mono组件.StopCoroutine(_Cor_攻击);
        }

        _Cor_攻击 = _Mono组件.StartCoroutine(F_攻击());
    }

    /// <summary>
    /// StopAllCoroutines also ends the fire-and-forget helpers, such as the corner strikes and ring
    /// waves, so their pending spawns are dropped. The lines after it undo what an interrupted move
    /// may have left on: a disabled collider, invincibility, or a half-done fade.
    /// </summary>
    public override void OnExit()
    {
        _Data._Mono组件.StopAllCoroutines();
        _Mono组件._Co2D_自身碰撞器.enabled = true;
        _Mono_亢金星君._无敌 = false;
        // DOKill(false) stops running fades without jumping them to their end value, and SetAlpha
        // then forces the sprite fully visible.
        _Mono组件._SR_Model.DOKill(false);
        _Mono组件._SR_Model.SetAlpha(1f);
        _Rb2D.drag = _EnterDrag;
        Physics2D.IgnoreLayerCollision(6, 3, false);
    }

    public override void OnUpdate()
    {
    }

    #region 攻击

    /// <summary>
    /// Phase checks run first and each ends the sequence after its cutscene. Otherwise exactly one
    /// attack number is chosen, its moves run strictly one after another, and control goes back to
    /// 站立.
    /// </summary>
    private IEnumerator F_攻击()
    {
        #region 转阶段

        // This is evaluated only when the state is entered, so a threshold crossed mid-attack
        // takes effect on the next entry.
        if (_转阶段_2 && _Data._Curr生命 < _Data._MaxHP * _血量百分比_2)
        {
            _转阶段_2 = false;
            _出招序号表.Add(6);
            _出招序号表.Add(7);
            _出招序号表.Add(8);
            _出招序号表.Add(9);
            // The boss flies to the centre, plays the phase animation and lands before any new
            // move from the grown pool can be picked.
            yield return _Data._Mono组件.StartCoroutine(Cor_攻击_起飞_中心点());
            yield return _Data._Mono组件.StartCoroutine(Cor_转阶段_龙舞());
            yield return _Data._Mono组件.StartCoroutine(Cor_攻击_原地降落());
            _Mono.ChangeState(EnemyStateName_Type.站立);
            yield break;
        }

        if (_转阶段_3 && _Data._Curr生命 < _Data._MaxHP * _血量百分比_3)
        {
            _转阶段_3 = false;
            _出招序号表.Add(10);
            _出招序号表.Add(11);
            yield return _Data._Mono组件.StartCoroutine(Cor_攻击_起飞_中心点());
            yield return _Data._Mono组件.StartCoroutine(Cor_转阶段_电疗针());
            yield return _Data._Mono组件.StartCoroutine(Cor_攻击_原地降落());
            _Mono.ChangeState(EnemyStateName_Type.站立);
            yield break;
        }

        #endregion

        // When the target is within 2 units, there is a 10% chance to force the triple combo 5,
        // which the pool never yields.
        if (Random.value < 0.1f && Vector2.Distance(_Data._Pos_追击目标位置, _Mono.transform.position) < 2f)
        {
            _攻击序号 = 5;
        }
        else
        {
            _攻击序号 = _出招序号表.GetRandom();
        }

        // The fixed-move switch overrides both the roll and the pool. A number outside 1 to 11
        // matches no case, so the state returns to 站立 at once.
        if (_Mono_亢金星君._开启固定出招)
        {
            _攻击序号 = _Mono_亢金星君._固定出招序号;
        }

        
        // Each step uses yield return on StartCoroutine, so the next move begins only after the
        // previous one's final wait.
        switch (_攻击序号)
        {
            case 1:
                yield return _Data._Mono组件.StartCoroutine(Cor_攻击_电疗针());
                break;
            case 2:
                yield return _Data._Mono组件.StartCoroutine(Cor_攻击_小落雷());
                yield return _Data._Mono组件.StartCoroutine(Cor_攻击_后跳雷球());
                break;
            case 3:
                yield return _Data._Mono组件.StartCoroutine(Cor_攻击_电场());
                // The 0.9 is the whole duration of the strike move, not a delay before it.
                yield return _Data._Mono组件.StartCoroutine(Cor_攻击_大落雷(0.9f));
                break;
            case 4:
                yield return _Data._Mono组件.StartCoroutine(Cor_攻击_雷球());
                // After the thunder ball, a 50/50 roll picks between teleport-and-dash and the
                // flying kick.
                if (Random.value < 0.5f)
                {
                    yield return _Data._Mono组件.StartCoroutine(Cor_攻击_三连_1_雷球());
                }
                else
                {
                    yield return _Data._Mono组件.StartCoroutine(Cor_攻击_飞踢());
                }

                break;
            case 5:
                yield return _Data._Mono组件.StartCoroutine(Cor_攻击_三连_1());
                yield return _Data._Mono组件.StartCoroutine(Cor_攻击_三连_2());
                yield return _Data._Mono组件.StartCoroutine(Cor_攻击_三连_3());
                break;
            case 6:
                yield return _Data._Mono组件.StartCoroutine(Cor_攻击_起飞_中心点());
                yield return _Data._Mono组件.StartCoroutine(Cor_攻击_召雷());
                yield return _Data._Mono组件.StartCoroutine(Cor_攻击_雷枪());
                yield return _Data._Mono组件.StartCoroutine(Cor_攻击_原地降落());
                break;
            case 7:
                yield return _Data._Mono组件.StartCoroutine(Cor_攻击_电疗针());
                yield return _Data._Mono组件.StartCoroutine(Cor_攻击_电疗针_2());
                break;
            case 8:
                // The shorter 0.65 total gives the tail move only 0.32 s after the strike spawns.
                yield return _Data._Mono组件.StartCoroutine(Cor_攻击_大落雷(0.65f));
                yield return _Data._Mono组件.StartCoroutine(Cor_攻击_龙尾());
                break;
            case 9:
                yield return _Data._Mono组件.StartCoroutine(Cor_攻击_起飞_中心点());
                yield return _Data._Mono组件.StartCoroutine(Cor_攻击_自爆());
                yield return _Data._Mono组件.StartCoroutine(Cor_攻击_原地降落());
                break;
            case 10:
                yield return _Data._Mono组件.StartCoroutine(Cor_攻击_起飞_远离玩家的左或右侧());
                yield return _Data._Mono组件.StartCoroutine(Cor_攻击_电之宝库());
                yield return _Data._Mono组件.StartCoroutine(Cor_攻击_原地降落());
                break;
            case 11:
                yield return _Data._Mono组件.StartCoroutine(Cor_攻击_雷球());
                yield return _Data._Mono组件.StartCoroutine(Cor_攻击_三连_1_雷球());
                yield return _Data._Mono组件.StartCoroutine(Cor_攻击_X());
                break;
        }
        // This is the only exit on the normal path. Every case, and a number matching no case,
        // ends here.
        _Mono.ChangeState(EnemyStateName_Type.站立);
    }

    #endregion

    #region 辅助方法

    /// <summary>
    /// The target is snapshotted here, so later reads of _目标位置 and _攻击方向 lag behind a moving
    /// target. The sprite faces right only when the direction has a positive x, so a target
    /// straight above, below or on the boss gives -1.
    /// </summary>
    private void F_更新攻击方向()
    {
        _目标位置 = _Data._Pos_追击目标位置;
        Vector2 pos = _Mono.transform.position;
        _攻击方向              = (_目标位置 - pos).normalized;
        _Mono.transform.localScale =
            new Vector3(_攻击方向.x > 0 ? 1 : -1, 1, 1);
    }

    /// <summary>
    /// The ball bursts into a ring at its current position after a random 0.33 to 0.55 s and is
    /// then destroyed. The null checks skip the burst if the ball is already gone.
    /// </summary>
    private void F_生成雷球(Vector2 pos, Vector2 dir)
    {
        var cgo = GameObject.Instantiate(_Mono_亢金星君._C_弹道_雷球_Prefab, pos, Quaternion.identity);
        cgo._伤害 = 雷球._伤害系数 * _Data._Atk;
        cgo._击退力度 = 雷球._击退力度;
        cgo.F_Init(dir);
        AudioManager.Instance.F_Play_SFX_小电流();
        BELTELIO_TimerManager.Instance.AddTimer(cgo.gameObject,
            Random.Range(0.33f, 0.55f),
            () =>
            {
                if (cgo != null && cgo.gameObject != null)
                {
                    F_生成电圈(cgo.transform.position);
                    GameObject.Destroy(cgo.gameObject);
                }
            });
    }

    /// <summary>
    /// The strike is marked as not ground damage, like the big strike and the ring.
    /// </summary>
    private void F_生成小落雷(Vector2 pos)
    {
        var cgo = GameObject.Instantiate(_Mono_亢金星君._C_小落雷_Prefab, pos, Quaternion.identity);
        cgo._伤害 = 小落雷._伤害系数 * _Data._Atk;
        cgo._是地面伤害 = false;
        cgo._击退力度 = 小落雷._击退力度;
    }

    /// <summary>
    /// _带音效 lets ring spawns play the sound on only some strikes instead of once per strike.
    /// </summary>
    private void F_生成大落雷(Vector2 pos, bool _带音效 = true)
    {
        var cgo = GameObject.Instantiate(_Mono_亢金星君._C_大落雷_Prefab, pos, Quaternion.identity);
        cgo._伤害 = 大落雷._伤害系数 * _Data._Atk;
        cgo._是地面伤害 = false;
        cgo._击退力度 = 大落雷._击退力度;
        if (_带音效)
        {
            AudioManager.Instance.F_Play_SFX_大落雷();
        }
    }

    /// <summary>
    /// The needle is aimed at the target's position at spawn time and fired at once, with damage
    /// passed into F_Init.
    /// </summary>
    private void F_生成电疗针_直接激发(Vector2 startPos)
    {
        C_弹道_电疗针 cgo =
            GameObject.Instantiate(_Mono_亢金星君._C_弹道_电疗针_Prefab, startPos, Quaternion.identity);
        cgo.F_Init(((Vector2)_Data._Pos_追击目标位置 - startPos).normalized,
            电疗针._伤害系数 * _Data._Atk);
        cgo._击退力度 = 电疗针._击退力度;
    }

    /// <summary>
    /// The needle is returned armed but unaimed. Cor_转阶段_电疗针_单个控制 aims and fires it later.
    /// </summary>
    private C_弹道_电疗针 F_生成电疗针_仅初始状态(Vector2 startPos)
    {
        var cgo = GameObject.Instantiate(_Mono_亢金星君._C_弹道_电疗针_Prefab, startPos, Quaternion.identity);
        cgo._伤害 = 电疗针._伤害系数 * _Data._Atk;
        cgo._击退力度 = 电疗针._击退力度;
        cgo.F_Init_初始状态();
        return cgo;
    }


    private void F_生成电圈(Vector2 pos)
    {
        var cgo = GameObject.Instantiate(_Mono_亢金星君._C_电圈_Prefab, pos, Quaternion.identity);
        cgo._伤害 = 电圈._伤害系数 * _Data._Atk;
        cgo._击退力度 = 电圈._击退力度;
        cgo._是地面伤害 = false;
    }

    /// <summary>
    /// Three rings centred on the boss are spawned 0.75 s apart: radius 5 with 6 strikes, radius 9
    /// with 9, and radius 18 with 15. The whole run lasts 1.5 s, and each ring follows the boss's
    /// position at the time it spawns.
    /// </summary>
    private IEnumerator Cor_特效攻击_连环环形落雷()
    {
        F_生成一圈大落雷(_Mono_亢金星君.transform.position, 5f, 6);
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.75f));
        F_生成一圈大落雷(_Mono_亢金星君.transform.position, 9f, 9);
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.75f));
        F_生成一圈大落雷(_Mono_亢金星君.transform.position, 18f, 15);
    }

    /// <summary>
    /// Three waves spawn at the preset point lists, 0.4 s apart, and a last 0.4 s wait makes the
    /// coroutine last 1.2 s. Cor_攻击_三连_3 waits on it.
    /// </summary>
    private IEnumerator Cor_三连大落雷()
    {
        foreach (var point in _Mono_亢金星君._Tsf_三连1_大落雷)
        {
            F_生成大落雷(point.position);
        }

        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.4f));
        foreach (var point in _Mono_亢金星君._Tsf_三连2_大落雷)
        {
            F_生成大落雷(point.position);
        }

        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.4f));
        foreach (var point in _Mono_亢金星君._Tsf_三连3_大落雷)
        {
            F_生成大落雷(point.position);
        }

        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.4f));
    }

    /// <summary>
    /// The step between strikes is 360/数量, so 6 strikes sit 60 apart with i from 0 to 5. Each
    /// offset's y is scaled by 0.6 to flatten the ring; for example, radius 5 at i=0 stays (5,0).
    /// Only i divisible by 4 plays the sound: 2 of 6 strikes, 4 of 15. A 数量 of 0 spawns nothing.
    /// </summary>
    private void F_生成一圈大落雷(Vector2 pos, float 距离, int 数量)
    {
        Vector2 direction = new Vector2(距离, 0);
        float angle = 360f / 数量; // 计算每个子弹的角度差
        // 生成多个子弹
        for (int i = 0; i < 数量; i++)
        {
            // 计算子弹的旋转方向
            var dir = direction.Rotate(angle * i);
            //更加扁一点
            dir.y *= 0.6f;
            F_生成大落雷(pos + dir, i % 4 == 0);
        }
    }

    /// <summary>
    /// The geometry matches the big-strike ring, but every strike here uses the small-strike
    /// helper, which has no sound switch.
    /// </summary>
    private void F_生成一圈小落雷(Vector2 pos, float 距离, int 数量)
    {
        Vector2 direction = new Vector2(距离, 0);
        float angle = 360f / 数量; // 计算每个子弹的角度差
        // 生成多个子弹
        for (int i = 0; i < 数量; i++)
        {
            // 计算子弹的旋转方向
            var dir = direction.Rotate(angle * i);
            //更加扁一点
            dir.y *= 0.6f;
            F_生成小落雷(pos + dir);
        }
    }

    #endregion

    #region   攻击方法

    /// <summary>
    /// The boss winds up for 0.25 s, then fires one needle from each of the first four spawn points
    /// 0.25 s apart, so the list needs at least 4 entries. The move lasts 0.25 + 4×0.25 + 0.65 =
    /// 1.9 s.
    /// </summary>
    private IEnumerator Cor_攻击_电疗针()
    {
        _Ani.Play("攻击_电疗针");
        F_更新攻击方向();
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.25f));
        Debug.LogError(">>>>攻击_电疗针");
        var 电疗针数量 = 4;
        for (int i = 0; i < 电疗针数量; i++)
        {
            var startPos = (Vector2)_Mono_亢金星君._List_电疗针生成位置[i].position;
            F_生成电疗针_直接激发(startPos);
            yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.25f));
        }

        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.65f));
    }

    /// <summary>
    /// All three needles fire in the same frame from the second spawn list, which needs at least 3
    /// entries. The move lasts 0.45 + 0.7 = 1.15 s.
    /// </summary>
    private IEnumerator Cor_攻击_电疗针_2()
    {
        _Ani.Play("攻击_电疗针_2");
        F_更新攻击方向();
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.45f));
        Debug.LogError(">>>>攻击_电疗针");
        var 电疗针数量 = 3;
        for (int i = 0; i < 电疗针数量; i++)
        {
            var startPos = (Vector2)_Mono_亢金星君._List_电疗针2生成位置[i].position;
            F_生成电疗针_直接激发(startPos);
        }

        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.7f));
    }

    /// <summary>
    /// The strike lands where the target was after the 0.3 s wind-up, not where it was when the
    /// move began.
    /// </summary>
    private IEnumerator Cor_攻击_小落雷()
    {
        F_更新攻击方向();
        _Ani.Play("攻击_小落雷");
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.3f));
        F_生成小落雷(_Data._Pos_追击目标位置);
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.6f));
    }

    /// <summary>
    /// The boss is pushed away from the target in three growing steps of 10, 15 and 20 speed. The
    /// direction is recomputed before each step, so the retreat bends as the target moves. The ball
    /// spawns on the last step.
    /// </summary>
    private IEnumerator Cor_攻击_后跳雷球()
    {
        _Ani.Play("攻击_后跳雷球");
        F_更新攻击方向();
        _Rb2D.velocity = _攻击方向 * -10;
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.3f));
        F_更新攻击方向();
        _Rb2D.velocity = _攻击方向 * -15;
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.2f));
        F_更新攻击方向();
        _Rb2D.velocity = _攻击方向 * -20;
        F_生成雷球(_Mono_亢金星君.Tsf_雷球.position,
            ((Vector2)(_Data._Pos_追击目标位置 - _Mono_亢金星君.Tsf_后跳雷球.position))
            .normalized);
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.71f));
    }

    /// <summary>
    /// This move deals damage through the body hitbox. The boss is invincible from 0.5 s to 1.35 s;
    /// the two back-to-back waits add up to 0.85 s. If the state exits in that window, OnExit
    /// clears the flag.
    /// </summary>
    private IEnumerator Cor_攻击_电场()
    {
        _Mono组件._C_攻击判断._伤害 = _Mono._Data._Atk * 电场._伤害系数;
        _Mono组件._C_攻击判断._击退力度 = 电场._击退力度;
        _Ani.Play("攻击_电场");
        F_更新攻击方向();
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.5f));
        _Mono_亢金星君._无敌 = true;
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.5f));
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.35f));
        _Mono_亢金星君._无敌 = false;
    }

    /// <summary>
    /// time is the total length. With 0.9, the strike spawns after 0.33 s and then 0.57 s of
    /// recovery follow.
    /// </summary>
    private IEnumerator Cor_攻击_大落雷(float time)
    {
        F_更新攻击方向();
        _Ani.Play("攻击_小落雷");
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.33f));
        F_生成大落雷(_Data._Pos_追击目标位置);
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(time - 0.33f));
    }

    /// <summary>
    /// The boss recoils at speed 8 away from the target while the ball leaves from Tsf_雷球 toward
    /// the target's current position.
    /// </summary>
    private IEnumerator Cor_攻击_雷球()
    {
        _Ani.Play("攻击_雷球");
        F_更新攻击方向();
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.53f));
        F_更新攻击方向();
        _Rb2D.velocity = _攻击方向 * -8f;
        F_生成雷球(_Mono_亢金星君.Tsf_雷球.position,
            ((Vector2)(_Data._Pos_追击目标位置 - _Mono_亢金星君.Tsf_雷球.position))
            .normalized);
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.15f));
    }

    /// <summary>
    /// The boss fades out, then teleports 3 to 5 units past the target on the side away from its
    /// old position. For example, with the boss at x=3 and the target at x=0, the direction is
    /// left, so the boss lands at x=-3 to -5. A raycast on mask 2048 from the target stops the
    /// landing at the first hit so the boss is not placed inside a collider. It then dashes back at
    /// speed 35.
    /// </summary>
    private IEnumerator Cor_攻击_三连_1_雷球()
    {
        _Mono组件._C_攻击判断._伤害 = _Mono._Data._Atk * 三连1._伤害系数;
        _Mono组件._C_攻击判断._击退力度 = 三连1._击退力度;
        _Mono组件._SR_Model.DOFade(0, 0.2f);
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.2f));
        _Mono组件._SR_Model.DOFade(1, 0.2f);
        _Rb2D.velocity = Vector2.zero;
        //当前位置 与 目标位置，哪边更远 随机后移 3到5
        //射线检测障碍物 避免卡墙内
        var dir = _Mono组件.transform.position.x > _Data._Pos_追击目标位置.x ? Vector2.left : Vector2.right;
        var randomLenght = Random.Range(3f, 5f);
        RaycastHit2D hit = Physics2D.Raycast(_Data._Pos_追击目标位置, dir, randomLenght, 2048);
        if (hit)
        {
            _Mono组件.transform.position = hit.point;
        }
        else
        {
            _Mono组件.transform.position =
                (Vector2)_Data._Pos_追击目标位置 + dir * randomLenght;
        }

        _Ani.Play("攻击_三连_1");
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.1f));
        F_更新攻击方向();
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.15f));
        _Rb2D.velocity = _攻击方向 * 35f;
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.575f));
    }

    /// <summary>
    /// Unlike the teleport-dash, the boss reappears 5 to 8 units on the same side of the target it
    /// started from. It then dashes at speed 40.
    /// </summary>
    private IEnumerator Cor_攻击_飞踢()
    {
        _Mono组件._C_攻击判断._伤害 = _Mono._Data._Atk * 飞踢._伤害系数;
        _Mono组件._C_攻击判断._击退力度 = 飞踢._击退力度;
        _Mono组件._SR_Model.DOFade(0, 0.2f);
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.4f));
        _Mono组件._SR_Model.DOFade(1, 0.2f);
        _Rb2D.velocity = Vector2.zero;
        var dir = _Mono组件.transform.position.x < _Data._Pos_追击目标位置.x ? Vector2.left : Vector2.right;
        var randomLenght = Random.Range(5f, 8f);
        RaycastHit2D hit = Physics2D.Raycast(_Data._Pos_追击目标位置, dir, randomLenght, 2048);
        if (hit)
        {
            _Mono组件.transform.position = hit.point;
        }
        else
        {
            _Mono组件.transform.position =
                (Vector2)_Data._Pos_追击目标位置 + dir * randomLenght;
        }

        // The boss waits one frame after the teleport before it picks the animation and aims.
        yield return new WaitForEndOfFrame();
        _Ani.Play("攻击_飞踢");
        F_更新攻击方向();
        _Rb2D.velocity = _攻击方向 * 40f;
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.1f));
        // The same velocity is written again after 0.1 s, which restores any speed lost to drag or
        // contact during the first stretch.
        _Rb2D.velocity = _攻击方向 * 40f;
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.4f));
    }

    /// <summary>
    /// This is the first hit of the triple combo: the hitbox is armed, and after a 0.25 s wind-up
    /// the boss dashes toward the target at speed 30.
    /// </summary>
    private IEnumerator Cor_攻击_三连_1()
    {
        _Ani.Play("攻击_三连_1");
        _Mono组件._C_攻击判断._伤害 = _Mono._Data._Atk * 三连1._伤害系数;
        _Mono组件._C_攻击判断._击退力度 = 三连1._击退力度;
        F_更新攻击方向();
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.25f));
        _Rb2D.velocity = _攻击方向 * 30f;
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.475f));
    }

    /// <summary>
    /// The second hit dashes immediately with no wind-up, reusing a freshly aimed direction.
    /// </summary>
    private IEnumerator Cor_攻击_三连_2()
    {
        _Ani.Play("攻击_三连_2");
        _Mono组件._C_攻击判断._伤害 = _Mono._Data._Atk * 三连2._伤害系数;
        _Mono组件._C_攻击判断._击退力度 = 三连2._击退力度;
        F_更新攻击方向();
        _Rb2D.velocity = _攻击方向 * 30f;
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.55f));
    }

    /// <summary>
    /// After a 0.2 s dash, a ring of six small strikes with radius 5 spawns around where the boss
    /// then stands.
    /// </summary>
    private IEnumerator Cor_攻击_X()
    {
        _Ani.Play("攻击_X");
        _Mono组件._C_攻击判断._伤害 = _Mono._Data._Atk * X._伤害系数;
        _Mono组件._C_攻击判断._击退力度 = X._击退力度;
        F_更新攻击方向();
        _Rb2D.velocity = _攻击方向 * 30f;
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.2f));
        F_生成一圈小落雷(_Mono_亢金星君.transform.position, 5f, 6);
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.35f));
    }

    private IEnumerator Cor_攻击_三连_3()
    {
        _Ani.Play("攻击_三连_3");
        _Mono组件._C_攻击判断._伤害 = _Mono._Data._Atk * 三连3._伤害系数;
        _Mono组件._C_攻击判断._击退力度 = 三连3._击退力度;
        F_更新攻击方向();
        // The hop goes back and up: x is opposite the attack direction and y is positive, both at
        // speed 8. Z is dropped when the value is assigned to the 2D velocity.
        _Rb2D.velocity = new Vector3(_攻击方向.x > 0 ? -1 : 1, 1, 1) * 8f;
        // The three lightning waves, each 0.4 s apart, run beside this 0.6 s move. The move then
        // waits for them, since OnExit stops every coroutine and would cut off the third wave.
        Coroutine 三连大落雷 = _Data._Mono组件.StartCoroutine(Cor_三连大落雷());
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.6f));
        yield return 三连大落雷;
    }

    #region 龙系列

    /// <summary>
    /// The boss flies at 10 units per second to (0,-6) with its collider off, and the collider
    /// stays off until Cor_攻击_原地降落 or OnExit turns it on. The wait is never shorter than 0.75 s.
    /// From (10,-6) the flight takes 1 s; from (3,-2) the distance is 5, giving 0.5 s, so 0.75 s is
    /// waited.
    /// </summary>
    private IEnumerator Cor_攻击_起飞_中心点()
    {
        _Ani.Play("攻击_起飞");
        Vector2 target = new Vector2(0, -6);
        Vector2 now = _Mono_亢金星君.transform.position;
        _Mono组件._Co2D_自身碰撞器.enabled = false;
        float timeNeeded = (target - now).magnitude / 10;
        _Mono_亢金星君.transform.DOMove(target, timeNeeded);
        if (timeNeeded > 0.75f)
        {
            yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(timeNeeded));
        }
        else
        {
            yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.75f));
        }
    }

    /// <summary>
    /// The boss picks x=15 when the target is left of 0 and x=-15 otherwise, and flies at speed 16.
    /// For example, from (0,-6) with the target at x=-4, the destination is (15,-6) and the flight
    /// takes 0.9375 s.
    /// </summary>
    private IEnumerator Cor_攻击_起飞_远离玩家的左或右侧()
    {
        _Ani.Play("攻击_起飞");
        Vector2 target = new Vector2(0, -6);
        if (_Data._Pos_追击目标位置.x < 0)
        {
            target = new Vector2(15, -6);
        }
        else
        {
            target = new Vector2(-15, -6);
        }

        Vector2 now = _Mono_亢金星君.transform.position;
        _Mono组件._Co2D_自身碰撞器.enabled = false;
        float timeNeeded = (target - now).magnitude / 16;
        _Mono_亢金星君.transform.DOMove(target, timeNeeded);
        if (timeNeeded > 0.75f)
        {
            yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(timeNeeded));
        }
        else
        {
            yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.75f));
        }
    }

    private IEnumerator Cor_攻击_起飞_原地()
    {
        _Ani.Play("攻击_起飞");
        _Mono组件._Co2D_自身碰撞器.enabled = false;
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.75f));
    }

    /// <summary>
    /// The collider comes back only after the landing animation's 0.77 s, so the boss cannot be hit
    /// while descending.
    /// </summary>
    private IEnumerator Cor_攻击_原地降落()
    {
        _Ani.Play("攻击_降落");
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.77f));
        _Mono组件._Co2D_自身碰撞器.enabled = true;
    }

    /// <summary>
    /// Three small strikes fall on the target's then-current position 0.6 s apart, followed by one
    /// needle from Tsf_召雷. The move lasts 0.5 + 1.8 + 0.725 s.
    /// </summary>
    private IEnumerator Cor_攻击_召雷()
    {
        _Ani.Play("攻击_召雷");
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.5f));
        for (var i = 0; i < 3; i++)
        {
            F_生成小落雷(_Data._Pos_追击目标位置);
            yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.6f));
        }

        F_更新攻击方向();
        F_生成电疗针_直接激发(_Mono_亢金星君.Tsf_召雷.position);
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.725f));
    }

    private IEnumerator Cor_攻击_雷枪()
    {
        _Ani.Play("攻击_雷枪");
        F_更新攻击方向();

        // Clamping y keeps the lance from aiming above the boss's own height.
        Vector2 target = _Data._Pos_追击目标位置;
        if (target.y > _Mono.transform.position.y)
        {
            target.y = _Mono.transform.position.y;
        }

        Vector2 startPos = _Mono_亢金星君.Tsf_雷枪.position;
        // The lance is placed at the target, and dir points from the target back to the launch
        // point. len is the distance between them, and both go to F_Init_生成.
        var offset = (startPos - target);
        var len = offset.magnitude;
        var dir = offset / len;

        var 雷枪 = GameObject.Instantiate(_Mono_亢金星君._C_亢金_雷枪, target, Quaternion.identity);
        雷枪.F_Init_生成(startPos, dir, len);
        // Both the needle and the field coefficients are passed, each as a raw coefficient and as
        // its value multiplied by attack.
        雷枪.F_设置伤害(
            _Mono._Data._Atk * 电疗针._伤害系数, 电疗针._伤害系数,
            _Mono._Data._Atk * 电场._伤害系数, 电场._伤害系数);

        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.35f));
        雷枪.F_发射();
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.725f));
    }

    /// <summary>
    /// The boss goes untouchable and invisible, teleports 4 to 6.5 units past the target as in the
    /// teleport-dash, waits a frame, aims, and dashes at speed 45. The ring-and-corner strikes
    /// start without being awaited, and the collider returns 0.525 s after the dash begins.
    /// </summary>
    private IEnumerator Cor_攻击_龙尾()
    {
        _Mono组件._Co2D_自身碰撞器.enabled = false;
        _Mono组件._SR_Model.DOFade(0, 0.23f);
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.25f));
        _Ani.Play("攻击_龙尾");
        _Mono组件._C_攻击判断._伤害 = _Mono._Data._Atk * 龙尾._伤害系数;
        _Mono组件._C_攻击判断._击退力度 = 龙尾._击退力度;
        _Rb2D.velocity = Vector2.zero;
        var dir = _Mono_亢金星君.transform.position.x > _Data._Pos_追击目标位置.x ? Vector2.left : Vector2.right;
        var randomLenght = Random.Range(4f, 6.5f);
        RaycastHit2D hit = Physics2D.Raycast(_Data._Pos_追击目标位置, dir, randomLenght, 2048);
        if (hit)
        {
            _Mono_亢金星君.transform.position =
                hit.point;
        }
        else
        {
            _Mono_亢金星君.transform.position =
                (Vector2)_Data._Pos_追击目标位置 + dir * randomLenght;
        }

        yield return null;
        F_更新攻击方向();
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.4f));
        _Rb2D.velocity = _攻击方向 * 45f;
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.1f));
        _Data._Mono组件.StartCoroutine(Cor_生成电圈和四角落雷());
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.225f));
        _Mono组件._SR_Model.DOFade(1f, 0.28f);
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.3f));
        _Mono组件._Co2D_自身碰撞器.enabled = true;
    }

    /// <summary>
    /// After one frame a ring spawns at _Tsf_攻击位置_方. After 0.3 s, big strikes hit each corner, and
    /// after a further 0.2 s rings form there.
    /// </summary>
    private IEnumerator Cor_生成电圈和四角落雷()
    {
        yield return null;
        F_生成电圈(_Mono_亢金星君._Tsf_攻击位置_方.position);
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.3f));
        // The corner positions are copied once, so the strikes and the rings land on the same
        // points even if the corner transforms move in between.
        List<Vector2> poss = new List<Vector2>();
        foreach (var point in _Mono_亢金星君._Tsf_四角)
        {
            poss.Add(point.position);
        }

        foreach (var pos in poss)
        {
            F_生成大落雷(pos);
        }

        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.2f));
        foreach (var pos in poss)
        {
            F_生成电圈(pos);
        }
    }

    /// <summary>
    /// After 0.84 s, the three-ring sequence starts unawaited and a ring spawns at the boss. The
    /// final 1.82 s wait outlasts the 1.5 s ring sequence, so all three rings spawn before landing.
    /// </summary>
    private IEnumerator Cor_攻击_自爆()
    {
        _Ani.Play("攻击_自爆");
        _Mono组件._C_攻击判断._伤害 = _Mono._Data._Atk * 自爆._伤害系数;
        _Mono组件._C_攻击判断._击退力度 = 自爆._击退力度;
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.84f));
        _Data._Mono组件.StartCoroutine(Cor_特效攻击_连环环形落雷());
        F_生成电圈(_Mono.transform.position);
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(1.82f));
    }

    /// <summary>
    /// The boss fades out, aims and reappears, then calls 30 big strikes spaced 0.3 to 0.45 s apart
    /// (Random.Range(1.2,1.8)/4), about 11 s in all.
    /// </summary>
    private IEnumerator Cor_转阶段_龙舞()
    {
        _Mono组件._SR_Model.DOFade(0, 0.2f);
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.21f));
        F_更新攻击方向();
        _Mono组件._SR_Model.DOFade(1, 0.2f);
        _Ani.Play("转阶段_龙舞");
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.41f));
        for (int i = 0; i < 30; i++)
        {
            // Strikes with i = 0, 8, 16 and 24, four in total, hit the target directly.
            if (i % 8 == 0)
            {
                F_生成大落雷(_Data._Pos_追击目标位置);
            }
            else
            {
                Vector2 target = _Data._Pos_追击目标位置;
                // The integer Range returns 6 to 30. The unit-disc point scaled by it, with y
                // shrunk to 0.45, scatters the other strikes in a wide flat area around the
                // target.
                var offset = Random.insideUnitCircle * Random.Range(6, 31);
                offset.y *= 0.45f;
                if (Random.value < 0.5f)
                {
                    offset.x *= -1;
                }

                if (Random.value < 0.5f)
                {
                    offset.x *= -1;
                }

                var endPos = target + offset;
                F_生成大落雷(endPos);
            }

            yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(Random.Range(1.2f, 1.8f) / 4));
        }

        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.75f));
    }

    /// <summary>
    /// Five needles spawn unaimed. The first three aim after 0.35 s and the last two after 0.95 s,
    /// each on its own coroutine. The 2D light then fades from 1 to 0.383 over 2 s. Before landing,
    /// a ring and the three-ring sequence are awaited in full.
    /// </summary>
    private IEnumerator Cor_转阶段_电疗针()
    {
        _Ani.Play("转阶段_电疗针");
        F_更新攻击方向();
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.45f));
        Debug.LogError(">>>>攻击_电疗针");
        var 电疗针数量 = 5;
        for (int i = 0; i < 电疗针数量; i++)
        {
            var startPos = (Vector2)_Mono_亢金星君._List_电疗针转阶段生成位置[i].position;
            C_弹道_电疗针 cgo = F_生成电疗针_仅初始状态(startPos);
            if (i < 3)
            {
                _Data._Mono组件.StartCoroutine(Cor_转阶段_电疗针_单个控制(cgo, 0.35f));
            }
            else
            {
                _Data._Mono组件.StartCoroutine(Cor_转阶段_电疗针_单个控制(cgo, 0.95f));
            }
        }
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(1.6f));
        DOTween.To(
            () => 1f,
            x => _Mono_亢金星君._2D全局光.intensity = x,
            0.383f,
            2f
        );
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.75f));
        F_生成电圈(_Mono.transform.position);
        yield return _Data._Mono组件.StartCoroutine(Cor_特效攻击_连环环形落雷());
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.55f));
    }

    /// <summary>
    /// The needle is first aimed after the given delay. After another 0.25 s and an end-of-frame
    /// wait, the direction is recomputed from the needle's position at that moment, so the final
    /// shot tracks the target's latest move.
    /// </summary>
    private IEnumerator Cor_转阶段_电疗针_单个控制(C_弹道_电疗针 cgo, float 延迟发射)
    {
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(延迟发射));
        var dir = ((Vector2)_Data._Pos_追击目标位置 - (Vector2)cgo.transform.position).normalized;
        cgo.F_Init_第一次瞄准(dir);
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.25f));
        yield return new WaitForEndOfFrame();
        dir = ((Vector2)_Data._Pos_追击目标位置 - (Vector2)cgo.transform.position).normalized;
        // Fires with the needle damage set when the needle was made.
        cgo.F_Init_发射(dir, cgo._伤害);
    }

    /// <summary>
    /// 80 needles spawn from random points in an ellipse whose half-extents are half of Tsf_电之宝库's
    /// localScale. All use one direction taken at the start, so they fly parallel. Gaps of 0.025 to
    /// 0.1 s make the barrage last about 2 to 8 s.
    /// </summary>
    private IEnumerator Cor_攻击_电之宝库()
    {
        F_更新攻击方向();
        _Ani.Play("攻击_电之宝库");
        _Mono组件._C_攻击判断._伤害 = _Mono._Data._Atk * 电疗针._伤害系数;
        _Mono组件._C_攻击判断._击退力度 = 电疗针._击退力度;
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.75f));
        Vector2 pos_电之宝库 = _Mono_亢金星君.Tsf_电之宝库.position;
        Vector2 size         = _Mono_亢金星君.Tsf_电之宝库.localScale / 2;
        Vector2 dir          = ((Vector2)_Data._Pos_追击目标位置 - pos_电之宝库).normalized;
        for (int i = 0; i < 80; i++)
        {
            Vector2 spawnPos =
                pos_电之宝库 + Random.insideUnitCircle * size;
            var cgo = GameObject.Instantiate(_Mono_亢金星君._C_弹道_电疗针_Prefab, spawnPos,
                Quaternion.identity);
            // The damage comes from the hitbox value set at the start of this move, which is the
            // needle coefficient times attack.
            cgo.F_Init_直接转向_直接发射(dir, _Mono组件._C_攻击判断._伤害);
            yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(Random.Range(0.025f, 0.1f)));
        }

        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.75f));
    }

    #endregion

    #endregion

    /// <summary>
    /// Phase thresholds are 70% and 40% of max HP, and the opening pool holds only the four base
    /// attack numbers.
    /// </summary>
    public EnemyState_亢金星君_攻击()
    {
        _攻击序号 = 10;
        _转阶段_2 = true;
        _血量百分比_2 = 0.7f;
        _转阶段_3 = true;
        _血量百分比_3 = 0.4f;
        _出招序号表 = new List<int> { 1, 2, 3, 4 };
    }
}
