/*
 * Drives the tiger boss's attack state. On enter it starts one coroutine, F_攻击, on the component.
 * That coroutine picks a combo, awaits each move as a nested coroutine, then switches the FSM back
 * to standing. Each move plays an animation, writes damage (attack times a move coefficient) and
 * knockback into the shared hit checker, re-aims at the chase target and sets rigidbody velocity
 * directly, usually faster when the target is far. A separate path, taken when 触发磐石 is set, spends
 * 磐石能量 on one to three charged slashes. A stealth combo swaps the boss between layers 3 and 6 and
 * fades _SR_影子; OnExit reverts layer, collision ignoring, fade, drag and coroutines if the state
 * is left midway.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using BELTELIO;
using UnityEngine;
using Random = UnityEngine.Random;

/*四层BOSS，寅虎，攻击状态
    注意：注释说的都是规定方位时，与实际的方向相反。战斗中，方向是根据注释方向反转而反转的。
    代码方位，即注释方位，记敌人在左 记朝向左为正，记敌人在右，则朝向右为正*/

public class EnemyState_寅虎_攻击 : EnemyState_Boss
{
    /// <summary>
    /// Init casts data._Mono to this type, so the cast throws if this state is given another AI.
    /// </summary>
    private EnemyAI_寅虎 _Mono_寅虎;
    /// <summary>
    /// One record per move, loaded once in Init; each move copies its coefficient and knockback
    /// into the hit checker before striking.
    /// </summary>
    private DataInfo_Enemy招式数值 下劈;
    private DataInfo_Enemy招式数值 横砍;
    private DataInfo_Enemy招式数值 旋风劈;
    private DataInfo_Enemy招式数值 咆哮;
    private DataInfo_Enemy招式数值 跳劈;
    private DataInfo_Enemy招式数值 逆回旋;
    private DataInfo_Enemy招式数值 铁山靠;
    private DataInfo_Enemy招式数值 袈裟斩;
    private DataInfo_Enemy招式数值 蓄力下劈;

    /// <summary>
    /// Both are refreshed together by F_更新攻击方向; _攻击方向 is a unit vector, or zero when the target
    /// sits exactly on the boss, and each lunge multiplies it by a speed.
    /// </summary>
    private Vector2 _目标位置;
    private Vector2 _攻击方向;

    /// <summary>
    /// Handle to F_攻击 only; the nested move coroutines are not tracked here, and OnExit reaches
    /// them through StopAllCoroutines.
    /// </summary>
    private Coroutine _Cor_攻击;
    private float _EnterDrag;
    private int _攻击序号;
    /// <summary>
    /// Candidate combo ids for the random pick in F_攻击; 7 is the stealth combo.
    /// </summary>
    private List<int> _出招序号表 = new List<int> { 1, 2, 3, 4, 5, 6, 7 };
    private List<int> _出招序号表_无隐身 = new List<int> { 1, 2, 3, 4, 5, 6 };

    /// <summary>
    /// Energy thresholds for the 磐石 path: energies 0, 2 and 4 spawn the 磐石 effect, 2 and 4 are
    /// where the follow-up grows from one 下劈 to two and then three charged slashes, and 6 or more
    /// skips the pose.
    /// </summary>
    private int _磐石1 = 2; //隐身观察
    private int _磐石2 = 4; //隐身后的猛烈入侵
    private int _磐石3 = 6; //上位者压迫
    /// <summary>
    /// Seconds the parry pose is held before the 磐石 follow-up.
    /// </summary>
    private float _磐石_时间 = 0.65f;
    /// <summary>
    /// Must run before OnEnter, because every move reads these records.
    /// </summary>
    public override EnemyState_Boss Init(Enemy_StateData_Boss data)
    {
        _Mono_寅虎 = (EnemyAI_寅虎)data._Mono;
        下劈 = MyDataManager.Instance._SOData_Enemy.F_招式数值(12001);
        横砍 = MyDataManager.Instance._SOData_Enemy.F_招式数值(12002);
        旋风劈 = MyDataManager.Instance._SOData_Enemy.F_招式数值(12003);
        咆哮 = MyDataManager.Instance._SOData_Enemy.F_招式数值(12004);
        跳劈 = MyDataManager.Instance._SOData_Enemy.F_招式数值(12005);
        逆回旋 = MyDataManager.Instance._SOData_Enemy.F_招式数值(12006);
        铁山靠 = MyDataManager.Instance._SOData_Enemy.F_招式数值(12007);
        袈裟斩 = MyDataManager.Instance._SOData_Enemy.F_招式数值(12008);
        蓄力下劈 = MyDataManager.Instance._SOData_Enemy.F_招式数值(12009);

        return base.Init(data);
    }

    /// <summary>
    /// Velocity is zeroed and drag remembered for OnExit. A leftover F_攻击 is stopped before a new
    /// one starts. Damage stays 5 until a move writes its own value, for example through the 0.65 s
    /// pose of the 磐石 path.
    /// </summary>
    public override void OnEnter()
    {
        Debug.LogError("寅虎攻击?>>");
        _Rb2D.velocity = Vector2.zero;
        _EnterDrag = _Rb2D.drag;

        if (_Cor_攻击 != null)
        {
            _Data._Mono组件.StopCoroutine(_Cor_攻击);
        }
        _Mono组件._C_攻击判断._伤害 = 5;
        _Cor_攻击 = _Data._Mono组件.StartCoroutine(F_攻击());
    }

    /// <summary>
    /// StopAllCoroutines halts every coroutine on the component, including the nested move F_攻击 was
    /// waiting on, so nothing keeps setting velocity after the state changes.
    /// </summary>
    public override void OnExit()
    {
        if (_Cor_攻击 != null)
        {
            _Data._Mono组件.StopAllCoroutines();
            _Cor_攻击 = null;
        }

        // An open 磐石 window is closed on exit unless a new 触发磐石 is already pending for the next
        // attack.
        if (!_Mono_寅虎._触发磐石)
        {
            _Mono_寅虎._可以磐石 = false;
        }

        // Kills any running shadow fade, forces full opacity, restores entry drag and returns the
        // boss to layer 6 and 阵营 2, which covers a stealth combo cut off while on layer 3.
        _Mono组件._SR_影子.DOKill();
        _Mono组件._SR_影子.SetAlpha(1);
        _Rb2D.drag = _EnterDrag;

        F_取消不可被攻击();
        // IgnoreLayerCollision applies to the whole physics world, so leaving it on would affect
        // every object on layers 6 and 3.
        Physics2D.IgnoreLayerCollision(6, 3, false);
    }
    public override void OnUpdate()
    {

    }

    /// <summary>
    /// Also flips the whole transform by the sign of x; an x of exactly 0 counts as facing -1.
    /// </summary>
    private void F_更新攻击方向()
    {
        _目标位置 = _Data._Pos_追击目标位置;

        Vector2 pos =_Mono.transform.position;
        _攻击方向 = (_目标位置 - pos).normalized;
        _Mono.transform.localScale = new Vector3(_攻击方向.x > 0 ? 1 : -1, 1, 1);
    }
    /// <summary>
    /// Refreshes aim as a side effect. A distance equal to the threshold counts as far: with the
    /// default 15, a target 15 away returns true and 14.9 returns false.
    /// </summary>
    private bool F_判断是否是远距离(float 距离 = 15)
    {
        F_更新攻击方向();
        if (Vector2.Distance(_Mono.transform.position, _目标位置) < 距离)
        {
            return false;
        }
        return true;
    }

    private IEnumerator F_攻击()
    {

        // A pending 定身中被攻击 flag is consumed here and forces combo 7 with no random pick and no 磐石
        // check.
        if (_Mono_寅虎._非受击死亡状态_定身中被攻击)
        {
            _Mono_寅虎._非受击死亡状态_定身中被攻击 = false;
            _攻击序号 = 7;

        }
        else
        {
            // Sets _可以磐石, consumes the trigger and snapshots energy into 能量 before the increment,
            // so the follow-up is chosen from the pre-increment value.
            if(_Mono_寅虎._触发磐石 == true)
            {
                _Mono_寅虎._可以磐石 = true;
                _Mono_寅虎._触发磐石 = false;
                int 能量 = _Mono_寅虎._磐石能量;
                // Example: 能量 3 holds the pose without the 磐石 effect, since 3 is not 0, 2 or 4,
                // then runs two charged slashes; 能量 6 only spawns the charge effect and attacks at
                // once.
                if (能量 < _磐石3)
                {
                    _Ani.Play("攻击_振刀", 0, 0);
                    _Rb2D.velocity = Vector2.zero;
                    F_更新攻击方向();
                    
                    if (能量 == 0 || 能量 == _磐石1 || 能量 == _磐石2)
                    {
                        GameObject.Instantiate(_Mono_寅虎._GO_磐石特效_Prefab, _Mono组件.transform);
                    }
                    _Mono_寅虎._磐石能量++;
                    yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(_磐石_时间));
                }
                else
                {
                    GameObject.Instantiate(_Mono_寅虎._GO_蓄力特效_Prefab, _Mono组件.transform);
                }
                // Window and energy are both cleared before the follow-up, so the increment above
                // only holds during the pose wait.
                _Mono_寅虎._可以磐石 = false;
                _Mono_寅虎._磐石能量 = 0;


                // Energy 0–1 gives one 下劈, 2–3 two charged slashes (the first with 0.2 s extra
                // recovery), 4 and above three.
                if (能量 < _磐石1)
                {
                    yield return _Data._Mono组件.StartCoroutine(Cor_下劈());
                }
                else if (能量 < _磐石2)
                {
                    yield return _Data._Mono组件.StartCoroutine(Cor_红刀_蓄力下劈(0.2f));
                    yield return _Data._Mono组件.StartCoroutine(Cor_红刀_蓄力下劈());
                }
                else
                {
                    yield return _Data._Mono组件.StartCoroutine(Cor_红刀_蓄力下劈(0.2f));
                    yield return _Data._Mono组件.StartCoroutine(Cor_红刀_蓄力下劈(0.2f));
                    yield return _Data._Mono组件.StartCoroutine(Cor_红刀_蓄力下劈());
                }

                _Mono.ChangeState(EnemyStateName_Type.站立);
                yield break;

            }
            // Integer Random.Range excludes the max, so each of 1–7 has a 1 in 7 chance.
            _攻击序号 = _出招序号表[Random.Range(0, _出招序号表.Count)];
        }

        // An id outside 1–7 matches no case and falls through to the return to standing.
        switch (_攻击序号)
        {
            case 1: //✔下劈-横砍复合招式
                yield return _Data._Mono组件.StartCoroutine(Cor_下劈());
                yield return _Data._Mono组件.StartCoroutine(Cor_横砍());
                break;
            case 2:
                // Both spins pass false, so the dash's remaining velocity carries into their
                // windups.
                yield return _Data._Mono组件.StartCoroutine(Cor_冲刺());
                yield return _Data._Mono组件.StartCoroutine(Cor_旋风劈_1(false));
                yield return _Data._Mono组件.StartCoroutine(Cor_旋风劈_2(false));
                break;
            case 3: //咆哮-跳劈复合招式
                yield return _Data._Mono组件.StartCoroutine(Cor_咆哮());
                yield return _Data._Mono组件.StartCoroutine(Cor_攻击前摇(0.2f));
                yield return _Data._Mono组件.StartCoroutine(Cor_跳劈());
                break;
            case 4: //逆回旋 - 铁山靠复合招式
                yield return _Data._Mono组件.StartCoroutine(Cor_逆回旋());
                yield return _Data._Mono组件.StartCoroutine(Cor_铁山靠());
                break;
            case 5:
                yield return _Data._Mono组件.StartCoroutine(Cor_攻击前摇(0.2f));
                // Only the first spin stops the boss; the next two keep its momentum.
                yield return _Data._Mono组件.StartCoroutine(Cor_旋风劈_1(true));
                yield return _Data._Mono组件.StartCoroutine(Cor_旋风劈_1(false));
                yield return _Data._Mono组件.StartCoroutine(Cor_旋风劈_2(false));
                break; //旋风劈
            case 6:
                yield return _Data._Mono组件.StartCoroutine(Cor_攻击前摇(0.2f));
                yield return _Data._Mono组件.StartCoroutine(Cor_袈裟斩_1());
                yield return _Data._Mono组件.StartCoroutine(Cor_袈裟斩_2());
                break;
            case 7: //隐身复合招式
                // Both branches open the same way. 叶影 runs synchronously, putting the boss on
                // layer 3 and fading the shadow. Each 影 move then teleports behind the target,
                // goes to layer 6 to strike, and returns to layer 3.
                _Mono_寅虎.F_触发隐身();

                // Even odds between ending with a teleport spin or with a charge and three charged
                // slashes.
                if (Random.value < 0.5f)
                {
                    //叶影->影_下劈_影->影_转_影->影_转_转
                    Cor_叶影();
                    // Layer 6–3 collisions are ignored before each hidden wait and switched back
                    // on after the last teleport move.
                    Physics2D.IgnoreLayerCollision(6, 3, true);
                    yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(1.5f));
                    yield return _Data._Mono组件.StartCoroutine(Cor_影_下劈_影());
                    Physics2D.IgnoreLayerCollision(6, 3, true);
                    yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(1f));
                    yield return _Data._Mono组件.StartCoroutine(Cor_影_转_影());
                    Physics2D.IgnoreLayerCollision(6, 3, true);
                    yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(1.5f));
                    yield return _Data._Mono组件.StartCoroutine(Cor_影_转_转());
                    Physics2D.IgnoreLayerCollision(6, 3, false);
                }
                else
                {
                    //叶影->影_下劈_影->影_转_影->影_蓄力->蓄力下劈->蓄力下劈->蓄力下劈
                    Cor_叶影();
                    Physics2D.IgnoreLayerCollision(6, 3, true);
                    yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(1.5f));
                    yield return _Data._Mono组件.StartCoroutine(Cor_影_下劈_影());
                    Physics2D.IgnoreLayerCollision(6, 3, true);
                    yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(1f));
                    yield return _Data._Mono组件.StartCoroutine(Cor_影_转_影());
                    Physics2D.IgnoreLayerCollision(6, 3, true);
                    yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(1.5f));
                    yield return _Data._Mono组件.StartCoroutine(Cor_影_蓄力());
                    Physics2D.IgnoreLayerCollision(6, 3, false);

                    // Three charge effects 0.35 s apart, then 0.25 s, before three slashes whose
                    // extra recovery is 0.3, 0.2 and the default 0.5 s.
                    int 能量 = 0;
                    while (能量 < 3)
                    {
                        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.35f));
                        GameObject.Instantiate(_Mono_寅虎._GO_蓄力特效_Prefab, _Mono组件.transform);
                        能量++;
                    }
                    yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.25f));

                    yield return _Data._Mono组件.StartCoroutine(Cor_红刀_蓄力下劈(0.3f));
                    yield return _Data._Mono组件.StartCoroutine(Cor_红刀_蓄力下劈(0.2f));
                    yield return _Data._Mono组件.StartCoroutine(Cor_红刀_蓄力下劈());
                }
                break;
        }
        // Reached after every non-磐石 combo, including an unmatched id.
        _Mono.ChangeState(EnemyStateName_Type.站立);
    }

    //1✔下劈
    private IEnumerator Cor_下劈()
    {
        _Ani.Play("攻击_下劈", 0, 0);

        // The hit checker keeps the last value written, which is why each striking move sets
        // damage and knockback before its lunge.
        _Mono组件._C_攻击判断._伤害 = _Mono._Data._Atk * 下劈._伤害系数;
        _Mono组件._C_攻击判断._击退力度 = 下劈._击退力度;

        _Rb2D.velocity = Vector2.zero;

        F_更新攻击方向();
        // Aiming before and after each windup wait lets the slash track a target that moved during
        // it.
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.3f));
        F_更新攻击方向();
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.2f));

        if (F_判断是否是远距离(13))
        {
            _Rb2D.velocity = _攻击方向 * 60;
        }
        else
        {
            _Rb2D.velocity = _攻击方向 * 30;
        }
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.5f));

    }

    //2✔横砍
    private IEnumerator Cor_横砍()
    {
        _Ani.Play("攻击_横砍", 0, 0);

        _Mono组件._C_攻击判断._伤害 = _Mono._Data._Atk * 横砍._伤害系数;
        _Mono组件._C_攻击判断._击退力度 = 横砍._击退力度;

        _Rb2D.velocity = Vector2.zero;
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.15f));


        F_更新攻击方向();
        if (F_判断是否是远距离(10))
        {
            _Rb2D.velocity = _攻击方向 * 55;
        }
        else
        {
            _Rb2D.velocity = _攻击方向 * 30;
        }
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.6f));

    }

    //3✔冲刺
    private IEnumerator Cor_冲刺()
    {
        _Ani.Play("冲刺", 0, 0);

        F_更新攻击方向();
        float 距离 = Vector2.Distance(_Mono.transform.position, _目标位置);
        Vector2 方向_上一次 = _攻击方向;
        // (int) binds before /2, so this divides the truncated distance as integers. Example:
        // distance 10.7 gives 10/2 = 5, count 6, speed 32, falling 2.85 per step to 17.75 on the
        // sixth; distance 3 gives 2, clamped to 4; distance 40 gives 21, clamped to 12 at speed
        // 44, whose last step is still 12.65.
        int count = 1 + (int)距离/2 ;
        count = Mathf.Clamp(count, 4, 12);
        float 起始速度 = 20 + 2 * count ;
        Debug.LogError($"寅虎冲刺Count={count}>>距离={距离}>>速度={起始速度}");
        for (int i = 0; i < count; i++)
        {
            F_更新攻击方向();
            // Keeps 89% of the last step's direction and 11% of the new one, so the dash turns
            // slowly. Blending two unit vectors gives length at most 1, so speed dips slightly on
            // turns. The blend does not accumulate, because the raw aim replaces 方向_上一次 each step.
            _Rb2D.velocity = Vector2.Lerp(方向_上一次, _攻击方向, 0.11f) * (起始速度 - i * 2.85f);
            方向_上一次 = _攻击方向;
            yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.045f));
        }

    }
    //3✔旋风劈1
    private IEnumerator Cor_旋风劈_1(bool 需要速度归零 = true)
    {
        // With 需要速度归零 false, momentum from the previous move continues through the 0.3 s windup.
        _Ani.Play("攻击_旋风劈_1", 0, 0);

        _Mono组件._C_攻击判断._伤害 = _Mono._Data._Atk * 旋风劈._伤害系数;
        _Mono组件._C_攻击判断._击退力度 = 旋风劈._击退力度;

        if(需要速度归零)
        {
            _Rb2D.velocity = Vector2.zero;
        }
        F_更新攻击方向();
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.2f));

        F_更新攻击方向();
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.1f));

        if (F_判断是否是远距离(10))
        {
            _Rb2D.velocity = _攻击方向 * 50;
        }
        else
        {
            _Rb2D.velocity = _攻击方向 * 30;
        }
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.5f));

    }

    //4✔旋风劈_2
    private IEnumerator Cor_旋风劈_2(bool 需要速度归零 = true)
    {
        // Writes no damage, so it hits with the 旋风劈 values set by the 旋风劈_1 before it.
        _Ani.Play("攻击_旋风劈_2", 0, 0);
        if (需要速度归零)
        {
            _Rb2D.velocity = Vector2.zero;
        }

        F_更新攻击方向();
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.25f));


        F_更新攻击方向();
        if (F_判断是否是远距离(10))
        {
            _Rb2D.velocity = _攻击方向 * 50;
        }
        else
        {
            _Rb2D.velocity = _攻击方向 * 30;
        }
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.75f));

    }
    //5✔咆哮
    private IEnumerator Cor_咆哮()
    {
        _Ani.Play("咆哮", 0, 0);


        _Mono组件._C_攻击判断._伤害 = _Mono._Data._Atk * 咆哮._伤害系数;
        _Mono组件._C_攻击判断._击退力度 = 咆哮._击退力度;

        _Rb2D.velocity = Vector2.zero;
        F_更新攻击方向();
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.35f));

    }

    //6✔跳劈
    private IEnumerator Cor_跳劈()
    {
        _Ani.Play("攻击_跳劈", 0, 0);


        _Mono组件._C_攻击判断._伤害 = _Mono._Data._Atk * 跳劈._伤害系数;
        _Mono组件._C_攻击判断._击退力度 = 跳劈._击退力度;

        _Rb2D.velocity = Vector2.zero;
        F_更新攻击方向();
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.23f));


        F_更新攻击方向();
        float 起始速度 = 30;
        if (F_判断是否是远距离(13))
        {
            起始速度 = 48;
        }
        F_更新攻击方向();
        Vector2 方向_上一次 = _攻击方向;
        // Six 0.05 s steps with 22% steering, speed dropping 2 per step: 48 to 38 when far, 30 to
        // 20 when near.
        for (int i = 0; i < 6; i++)
        {
            F_更新攻击方向();
            _Rb2D.velocity = Vector2.Lerp(方向_上一次,_攻击方向,0.22f) * (起始速度 - i * 2);
            方向_上一次 = _攻击方向;
            yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.05f));
        }
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.47f));

    }

    //7✔逆回旋
    private IEnumerator Cor_逆回旋()
    {
        _Ani.Play("攻击_逆回旋", 0, 0);

        _Mono组件._C_攻击判断._伤害 = _Mono._Data._Atk * 逆回旋._伤害系数;
        _Mono组件._C_攻击判断._击退力度 = 逆回旋._击退力度;

        _Rb2D.velocity = Vector2.zero;
        F_更新攻击方向();
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.23f));


        F_更新攻击方向();
        float 起始速度 = 28;
        if (F_判断是否是远距离(13))
        {
            起始速度 = 38;
        }
        F_更新攻击方向();
        Vector2 方向_上一次 = _攻击方向;
        // Four 0.06 s steps: 38 to 32 when far, 28 to 22 when near.
        for (int i = 0; i < 4; i++)
        {
            F_更新攻击方向();
            _Rb2D.velocity = Vector2.Lerp(方向_上一次, _攻击方向, 0.22f) * (起始速度 - i * 2);
            方向_上一次 = _攻击方向;
            yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.06f));
        }
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.47f));

    }

    //8✔铁山靠
    private IEnumerator Cor_铁山靠()
    {
        _Ani.Play("攻击_铁山靠", 0, 0);

        _Mono组件._C_攻击判断._伤害 = _Mono._Data._Atk * 铁山靠._伤害系数;
        _Mono组件._C_攻击判断._击退力度 = 铁山靠._击退力度;

        // Velocity is not zeroed first, so during this 0.3 s windup the boss drifts on whatever
        // 逆回旋 left.
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.2f));
        F_更新攻击方向();
        float 起始速度 = 30;
        if (F_判断是否是远距离(9))
        {
            起始速度 = 40;
        }

        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.1f));

        F_更新攻击方向();
        Vector2 方向_上一次 = _攻击方向;
        for (int i = 0; i < 4; i++)
        {
            F_更新攻击方向();
            // Speed drops 3 per step: 40 to 31 when 9 or more away, 30 to 21 otherwise.
            _Rb2D.velocity = Vector2.Lerp(方向_上一次, _攻击方向, 0.22f) * (起始速度 - i * 3);
            方向_上一次 = _攻击方向;
            yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.06f));
        }
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.25f));

    }

    //攻击前摇
    private IEnumerator Cor_攻击前摇(float time = 0.15f)
    {
        // Stop-and-aim pause before some combos; every call in this class passes 0.2 rather than
        // the default.
        _Ani.Play("攻击前摇", 0, 0);

        _Rb2D.velocity = Vector2.zero;
        F_更新攻击方向();

        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(time));
    }
    //9✔袈裟斩_1
    private IEnumerator Cor_袈裟斩_1()
    {
        _Ani.Play("攻击_袈裟斩_1", 0, 0);
        _Mono组件._C_攻击判断._伤害 = _Mono._Data._Atk * 袈裟斩._伤害系数;
        _Mono组件._C_攻击判断._击退力度 = 袈裟斩._击退力度;

        _Rb2D.velocity = Vector2.zero;
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.2f));

        F_更新攻击方向();
        if (F_判断是否是远距离(10))
        {
            _Rb2D.velocity = _攻击方向 * 50;
        }
        else
        {
            _Rb2D.velocity = _攻击方向 * 30;
        }
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.3f));

    }

    //10✔袈裟斩_2
    private IEnumerator Cor_袈裟斩_2()
    {
        // Writes no damage, so it hits with the 袈裟斩 values from 袈裟斩_1; after a 0.4 s hold it
        // lunges in four steps, 40 to 31 or 30 to 21.
        _Ani.Play("攻击_袈裟斩_2", 0, 0);

        _Rb2D.velocity = Vector2.zero;
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.4f));

        F_更新攻击方向();

        float 起始速度 = 30;
        if (F_判断是否是远距离(9))
        {
            起始速度 = 40;
        }
        Vector2 方向_上一次 = _攻击方向;
        for (int i = 0; i < 4; i++)
        {
            F_更新攻击方向();
            _Rb2D.velocity = Vector2.Lerp(方向_上一次, _攻击方向, 0.22f) * (起始速度 - i * 3);
            方向_上一次 = _攻击方向;
            yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.06f));
        }
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.35f));

    }

    /*以下为可复用代码*/

    protected void F_不可被攻击()
    {
        // Hidden state is 阵营 1 on layer 3; F_取消不可被攻击 reverts to 阵营 2 on layer 6, and OnExit calls
        // it on every exit.
        _Mono._阵营 = 1;
        _Mono.gameObject.layer = 3;
        return;
    }

    protected void F_取消不可被攻击()
    {
        _Mono._阵营 = 2;
        _Mono.gameObject.layer = 6;

    }

    /// <summary>
    /// A plain method despite the Cor_ prefix, so it returns at once; the 0.5 s DOTween fade keeps
    /// running while the caller waits.
    /// </summary>
    private void Cor_叶影()
    {
        _Ani.Play("攻击_叶影", 0, 0);
        _Rb2D.velocity = Vector2.zero;

        _Mono组件._SR_影子.DOFade(0,0.5f);
        F_不可被攻击();
        F_更新攻击方向();
        return;
    }

    /// <summary>
    /// Teleports by setting the transform directly, and the boss takes the player's height.
    /// Example: boss at x 10 and player at x 4 give direction left, so the boss lands 3–6 units
    /// left of the player, or on the wall hit point if a wall is closer.
    /// </summary>
    private void F_出现在敌人身后()
    {
        Vector2 transformPosition = _Mono组件.transform.position;
        Vector2 playerPosition = _Data._Pos_追击目标位置;
        
        // BOSS在玩家哪一侧，就出现在玩家的另一侧
        Vector2 direction = transformPosition.x > playerPosition.x ? Vector2.left : Vector2.right;
        
        // 随机生成3到6的距离
        float randomDistance = Random.Range(3f, 6f);
        
        // 射线检测，只检测墙（层11）
        RaycastHit2D hit = Physics2D.Raycast(playerPosition, direction, randomDistance, 2048);
        Vector2 target;
        if (hit.collider != null)
        {
            // 如果射线检测到墙，以撞击点作为目标位置
            target = hit.point;
        }
        else
        {
            // 如果没有检测到障碍物，计算目标位置为玩家位置加上方向矢量的随机距离
            target = playerPosition + direction * randomDistance;
        }
        
        // 设置BOSS的新位置
        _Mono组件.transform.position = target;
        return;
    }

    /// <summary>
    /// Cycle shared by the 影 moves: teleport, fade in over 0.3 s, become hittable only after the
    /// fade, lunge at 35, then fade out and return to layer 3 for 0.65 s; 1.8 s in total here.
    /// </summary>
    private IEnumerator Cor_影_下劈_影()
    {
        _Ani.Play("攻击_影_下劈_影", 0, 0);

        _Mono组件._C_攻击判断._伤害 = _Mono._Data._Atk * 下劈._伤害系数;
        _Mono组件._C_攻击判断._击退力度 = 下劈._击退力度;

        _Rb2D.velocity = Vector2.zero;
        F_出现在敌人身后();
        _Mono组件._SR_影子.DOFade(1, 0.3f);
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.3f));
        F_取消不可被攻击();
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.2f));

        F_更新攻击方向();
        _Rb2D.velocity = _攻击方向 * 35;

        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.65f));
        _Mono组件._SR_影子.DOFade(0, 0.5f);
        F_不可被攻击();
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.65f));


    }

    /// <summary>
    /// Same cycle with a 0.5 s hold and no damage write, so it strikes with the 下劈 values left by
    /// 影_下劈_影.
    /// </summary>
    private IEnumerator Cor_影_转_影()
    {
        _Ani.Play("攻击_影_转_影", 0, 0);

        _Rb2D.velocity = Vector2.zero;

        F_出现在敌人身后();
        _Mono组件._SR_影子.DOFade(1, 0.3f);
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.3f));
        F_取消不可被攻击();
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.5f));


        F_更新攻击方向();
        _Rb2D.velocity = _攻击方向 * 35;

        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.65f));
        _Mono组件._SR_影子.DOFade(0, 0.5f);
        F_不可被攻击();
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.65f));


    }

    /// <summary>
    /// Ends visible on layer 6 after two 35-speed lunges 0.5 s apart, so the boss stays hittable
    /// after this combo.
    /// </summary>
    private IEnumerator Cor_影_转_转()
    {
        _Ani.Play("攻击_影_转_转", 0, 0);

        _Mono组件._C_攻击判断._伤害 = _Mono._Data._Atk * 旋风劈._伤害系数;
        _Mono组件._C_攻击判断._击退力度 = 旋风劈._击退力度;

        _Rb2D.velocity = Vector2.zero;
        F_出现在敌人身后();
        _Mono组件._SR_影子.DOFade(1, 0.3f);
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.3f));
        F_取消不可被攻击();
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.7f));


        F_更新攻击方向();
        _Rb2D.velocity = _攻击方向 * 35;
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.5f));

        F_更新攻击方向();
        _Rb2D.velocity = _攻击方向 * 35;

        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.75f));

    }


    /// <summary>
    /// Becomes hittable immediately with no fade wait; the caller then runs the charges and charged
    /// slashes.
    /// </summary>
    private IEnumerator Cor_影_蓄力()
    {
        _Ani.Play("攻击_影_蓄力", 0, 0);
        _Rb2D.velocity = Vector2.zero;

        F_出现在敌人身后();
        _Mono组件._SR_影子.DOFade(1, 0.3f);
        F_取消不可被攻击();
        F_更新攻击方向();

        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.5f));

    }



    //蓄力下劈
    private IEnumerator Cor_红刀_蓄力下劈(float time = 0.5f)
    {
        // The effect spawns unparented at the boss's position 0.3 s in and is flipped to the
        // boss's facing. Total length is 0.5 s plus time: 0.7 s with 0.2, and 1.0 s with the
        // default.
        _Ani.Play("攻击_红刀_蓄力下劈", 0, 0);

        _Mono组件._C_攻击判断._伤害 = _Mono._Data._Atk * 蓄力下劈._伤害系数;
        _Mono组件._C_攻击判断._击退力度 = 蓄力下劈._击退力度;

        _Rb2D.velocity = Vector2.zero;
        F_更新攻击方向();
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.3f));

        GameObject go = GameObject.Instantiate(_Mono_寅虎._GO_蓄力下劈特效_Prefab,_Mono_寅虎.transform.position,Quaternion.identity);
        go.transform.localScale = new Vector3(_Mono.transform.localScale.x > 0 ? 1 : -1, 1, 1);
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.2f));
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(time));


    }
}
