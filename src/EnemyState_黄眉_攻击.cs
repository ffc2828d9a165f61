/*
 * Runs one attack turn for the EnemyAI_黄眉 boss as a state. OnEnter starts the F_攻击 coroutine,
 * which picks a move number, runs that move's sub-coroutines one after another on _Mono组件, and
 * then switches the boss to the 站立 state. Move data is fetched once in Init by numeric id. Every
 * spawned hazard, and the shared melee hitbox _C_攻击判断, gets its damage as a coefficient times
 * _Data._Atk plus a knockback value. The sub-moves share _目标位置 and _攻击方向, which only F_更新攻击方向
 * writes, so a dash or spawn uses whatever aim was last sampled. OnExit stops the running
 * coroutines and puts back the collider, invulnerability, sprite alpha, drag and layer collision.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using BELTELIO;
using UnityEngine;

public class EnemyState_黄眉_攻击 : EnemyState_Boss
{
    // ── 组件 ───────────────────────────────────────────────
    private EnemyAI_黄眉    _Mono_黄眉;
    /// <summary>
    /// Move data loaded by id in Init. 小落雷, 大落雷, 电圈 and the 特效_ entries feed spawned hazards, while
    /// 横扫1 through 自爆 are written into the shared melee hitbox at the start of each move.
    /// </summary>
    private DataInfo_Enemy招式数值 小落雷;
    private DataInfo_Enemy招式数值 大落雷;
    private DataInfo_Enemy招式数值 电圈;
    private DataInfo_Enemy招式数值 横扫1;
    private DataInfo_Enemy招式数值 横扫2;
    private DataInfo_Enemy招式数值 戳锤;
    private DataInfo_Enemy招式数值 下砸;
    private DataInfo_Enemy招式数值 插地;
    private DataInfo_Enemy招式数值 跺脚;
    private DataInfo_Enemy招式数值 挥锤;
    private DataInfo_Enemy招式数值 自爆;
    private DataInfo_Enemy招式数值 特效_地裂;
    private DataInfo_Enemy招式数值 特效_自爆;
    private DataInfo_Enemy招式数值 特效_雷暴1;
    private DataInfo_Enemy招式数值 特效_雷暴2;
    private DataInfo_Enemy招式数值 特效_雷暴3; 
    // ── 运行时数据 ─────────────────────────────────────────
    private Vector2 _目标位置;
    /// <summary>
    /// Unit vector from the boss to the last sampled target. Its x sign also picks the facing used
    /// for the boss scale and the half ring offset. A zero vector counts as facing left, because
    /// only x &gt; 0 gives +1.
    /// </summary>
    private Vector2 _攻击方向;
    private Coroutine _Cor_攻击;
    /// <summary>
    /// Rigidbody drag captured in OnEnter and written back in OnExit, so any drag change made while
    /// this state runs is undone when it ends.
    /// </summary>
    private float     _EnterDrag;

    // 出招序号
    private int _攻击序号 = 1;
    // 出招序号表（随机抽取用）
    private List<int> _出招序号表 = new List<int> { 1, 2, 3, 4, 5, 51, 7, 8, 9 };
    /// <summary>
    /// Phase-two pool: the phase-one list plus 6 (插地), so ten entries against nine. 51 appears in
    /// both lists and is the 下砸 variant ending in 地裂. Numbers 10 and 11 sit in neither list and
    /// only come from the overrides in F_攻击.
    /// </summary>
    private List<int> _出招序号表_2 = new List<int> { 1, 2, 3, 4, 5, 51, 6, 7, 8, 9 };

    // ── 初始化 ─────────────────────────────────────────────
    public override EnemyState_Boss Init(Enemy_StateData_Boss data)
    {
        // The cast assumes the state data's _Mono is an EnemyAI_黄眉. Any other type throws
        // InvalidCastException here, before the move data loads.
        _Mono_黄眉 = (EnemyAI_黄眉)data._Mono;
        // Ids 7002, 7005 and 7011 feed the 小落雷, 大落雷 and 电圈 spawns. Ids 11001–11008 feed the melee
        // hitbox of each move, and 11009–11013 feed the spawned effects.
        小落雷 =  MyDataManager.Instance._SOData_Enemy.F_招式数值(7002);
        大落雷 =  MyDataManager.Instance._SOData_Enemy.F_招式数值(7005);
        电圈 =  MyDataManager.Instance._SOData_Enemy.F_招式数值(7011);

        横扫1 =  MyDataManager.Instance._SOData_Enemy.F_招式数值(11001);
        横扫2 =  MyDataManager.Instance._SOData_Enemy.F_招式数值(11002);
        戳锤 =  MyDataManager.Instance._SOData_Enemy.F_招式数值(11003);
        下砸 =  MyDataManager.Instance._SOData_Enemy.F_招式数值(11004);
        插地 =  MyDataManager.Instance._SOData_Enemy.F_招式数值(11005);
        跺脚 =  MyDataManager.Instance._SOData_Enemy.F_招式数值(11006);
        挥锤 =  MyDataManager.Instance._SOData_Enemy.F_招式数值(11007);
        自爆 =  MyDataManager.Instance._SOData_Enemy.F_招式数值(11008);


        特效_地裂 =  MyDataManager.Instance._SOData_Enemy.F_招式数值(11009);
        特效_自爆 =  MyDataManager.Instance._SOData_Enemy.F_招式数值(11010);
        特效_雷暴1 =  MyDataManager.Instance._SOData_Enemy.F_招式数值(11011);
        特效_雷暴2 =  MyDataManager.Instance._SOData_Enemy.F_招式数值(11012);
        特效_雷暴3 =  MyDataManager.Instance._SOData_Enemy.F_招式数值(11013);


        // base.Init runs only after the fields are filled, and its return value is passed straight
        // back to the caller.
        return base.Init(data);
    }

    public override void OnEnter()
    {
        // Collider and velocity are reset at entry, so each attack starts from rest with collision
        // on, whatever the previous state left.
        _Mono组件._Co2D_自身碰撞器.enabled = true;
        _Rb2D.velocity = Vector2.zero;

        _EnterDrag = _Rb2D.drag;

        // An earlier scheduler that is still referenced is stopped before a new one starts, so
        // re-entering does not leave a second F_攻击 running alongside.
        if (_Cor_攻击 != null)
            _Data._Mono组件.StopCoroutine(_Cor_攻击);
        _Cor_攻击 = _Mono组件.StartCoroutine(F_攻击());
    }

    public override void OnExit()
    {
        // Stops the scheduler and the sub-moves it is waiting on, which all run on _Mono组件.
        if (_Cor_攻击 != null)
        {
            // StopAllCoroutines ends everything running on that component, not only this state's
            // coroutines. The block is skipped when no scheduler was started.
            _Data._Mono组件.StopAllCoroutines();
            _Cor_攻击 = null;
        }

        _Mono组件._Co2D_自身碰撞器.enabled = true;
        _Mono_黄眉._无敌 = false;

        // Tweens on the sprite are killed before alpha is set to 1, so a running fade cannot
        // overwrite the restored value on a later tick.
        _Mono组件._SR_Model.DOKill();
        _Mono组件._SR_Model.SetAlpha(1f);

        _Rb2D.drag = _EnterDrag;

        // 瞬移后恢复碰撞（防止 AI_瞬移 忘记恢复）
        Physics2D.IgnoreLayerCollision(6, 3, false);
    }

    /// <summary>
    /// OnUpdate is empty; all timing in this state comes from the coroutine started in OnEnter.
    /// </summary>
    public override void OnUpdate() { }

    // ══ 攻击特效生成方法 ══════════════════════════════════════

    private void F_生成小落雷(Vector2 pos)
    {
        // Each spawn helper instantiates with identity rotation and sets damage as coefficient ×
        // _Data._Atk. For example, a 1.5 coefficient with _Atk 40 gives 60. Every spawn in this
        // file sets _是地面伤害 to false.
        C_攻击判断 c = Object.Instantiate(_Mono_黄眉._C_小落雷_Prefab, pos, Quaternion.identity);
        c._伤害       = 小落雷._伤害系数 *_Data._Atk;
        c._是地面伤害 = false;
        c._击退力度   = 小落雷._击退力度;
    }

    private void F_生成大落雷(Vector2 pos, bool _带音效 = true)
    {
        C_攻击判断 c = Object.Instantiate(_Mono_黄眉._C_大落雷_Prefab, pos, Quaternion.identity);
        c._伤害       = 大落雷._伤害系数 *_Data._Atk;
        c._是地面伤害 = false;
        c._击退力度   = 大落雷._击退力度;
        // Callers can pass false to spawn without sound. Both calls in this file keep the default,
        // so each 大落雷 plays the sound.
        if (_带音效)
        {
             AudioManager.Instance.F_Play_SFX_大落雷();
        }
    }

    private void F_生成电圈(Vector2 pos)
    {
        C_攻击判断 c = Object.Instantiate(_Mono_黄眉._C_电圈_Prefab, pos, Quaternion.identity);
        c._伤害       = 电圈._伤害系数 *_Data._Atk;
        c._击退力度   = 电圈._击退力度;
        c._是地面伤害 = false;
    }

    private void F_生成右半边电圈(Vector2 pos)
    {
        // 向面朝方向偏移
        pos = pos + new Vector2((_攻击方向.x > 0 ? 1 : -1) * 2.5f, 0f);
        // With the boss at x = 10 facing right, the half ring spawns at x = 12.5 and keeps scale
        // 1. Facing left, it spawns at 7.5 with x scale −1, which mirrors it.
        C_攻击判断 c = Object.Instantiate(_Mono_黄眉._C_右半边电圈_Prefab, pos, Quaternion.identity);
        c._伤害       = 电圈._伤害系数 *_Data._Atk;
        c._击退力度   = 电圈._击退力度;
        c._是地面伤害 = false;
        // 翻转 X 正确朝向
        c.transform.localScale = new Vector3(_攻击方向.x > 0 ? 1 : -1, 1f, 1f);
    }

    private void F_生成地裂(Transform tsf)
    {
        C_攻击判断 c = Object.Instantiate(_Mono_黄眉._C_地裂_Prefab, tsf.position, Quaternion.identity);
        c._伤害       = 特效_地裂._伤害系数 *_Data._Atk;
        c._击退力度   = 特效_地裂._击退力度;
        c._是地面伤害 = false;
        // The object is instantiated without a parent, so copying lossyScale into localScale makes
        // the crack match the marker's world size and flip.
        c.transform.localScale = tsf.lossyScale;
    }

    private void F_生成自爆(Vector2 pos)
    {
        C_攻击判断 c = Object.Instantiate(_Mono_黄眉._C_自爆_Prefab, pos, Quaternion.identity);
        c._伤害       = 特效_自爆._伤害系数 *_Data._Atk;
        c._击退力度   = 特效_自爆._击退力度;
        c._是地面伤害 = false;
    }

    private void F_生成雷暴1(Vector2 pos)
    {
        C_攻击判断 c = Object.Instantiate(_Mono_黄眉._C_雷暴1_Prefab, pos, Quaternion.identity);
        c._伤害       = 特效_雷暴1._伤害系数 *_Data._Atk;
        c._击退力度   = 特效_雷暴1._击退力度;
        c._是地面伤害 = false;
    }

    private void F_生成雷暴2(Vector2 pos)
    {
        C_攻击判断 c = Object.Instantiate(_Mono_黄眉._C_雷暴2_Prefab, pos, Quaternion.identity);
        c._伤害       = 特效_雷暴2._伤害系数 *_Data._Atk;
        c._击退力度   = 特效_雷暴2._击退力度;
        c._是地面伤害 = false;
    }

    private void F_生成雷暴3(Vector2 pos)
    {
        C_攻击判断 c = Object.Instantiate(_Mono_黄眉._C_雷暴3_Prefab, pos, Quaternion.identity);
        c._伤害       = 特效_雷暴3._伤害系数 *_Data._Atk;
        c._击退力度   = 特效_雷暴3._击退力度;
        c._是地面伤害 = false;
    }

    /// <summary>戳锤专属：生成 N 个落雷（每个间隔 0.33s，第 3 个额外伴随电圈）</summary>
    private IEnumerator Cor_小落雷_戳锤(int count)
    {
        // The loop stops at whichever is smaller, count or the number of marker transforms, so a
        // short list yields fewer strikes without any warning.
        for (int i = 0; i < count && i < _Mono_黄眉._Tsf_小落雷_戳锤.Count; i++)
        {
            Vector2 pos = _Mono_黄眉._Tsf_小落雷_戳锤[i].position;
            F_生成小落雷(pos);

            // Only the third strike takes the short 0.05 wait and adds a 电圈 at its spot. With
            // count 2 this branch never runs, and the two strikes are 0.33 apart.
            if (i == 2)
            {
                // 第 3 个落雷：伴随生成电圈
                yield return _Mono.StartCoroutine(Cor_用于子类延迟等待(0.05f));
                F_生成电圈(pos);
            }
            else
            {
                // These waits run on _Mono rather than _Mono组件, matching the object that
                // Cor_攻击_戳锤_2 starts this coroutine on.
                yield return _Mono.StartCoroutine(Cor_用于子类延迟等待(0.33f));
            }
        }
    }

    // ══ 主调度 ════════════════════════════════════════════════

    private IEnumerator F_攻击()
    {
        // ── 按序号随机抽一招，播放完毕后结束攻击阶段 ──
        if (_Mono_黄眉._是二阶段)
        {
            // GetRandom draws from the current phase's pool. The checks below can then replace the
            // draw, and the last one that matches wins.
            _攻击序号 = _出招序号表_2.GetRandom();
        }
        else
        {
            _攻击序号 = _出招序号表.GetRandom();
        }

        // A fixed move number set on the boss overrides the draw. A value with no case in the
        // switch below ends the turn at once and goes straight to 站立.
        if (_Mono_黄眉._开启固定出招)
        {
            _攻击序号 = _Mono_黄眉._固定出招序号;
        }
        // In phase two, a 被定 boss always gets move 10. Otherwise there is a 20% roll for 10, but
        // only while 金身 is still false. Case 10 sets 金身 true, so that roll stops firing after the
        // first 金身.
        if (_Mono_黄眉._是二阶段 && _Mono_黄眉._Is被定)
        {
            _攻击序号 = 10;
        }
        if (_Mono_黄眉._是二阶段 && !_Mono_黄眉._金身 && Random.value < 0.2f)
        {
            _攻击序号 = 10;
        }

        // The 策反 override is checked last, so it beats the fixed, 被定 and 金身 choices. It applies
        // only when the list exists and holds at least one non-null entry.
        if (_Mono_黄眉._下次策反猴群 && _Mono_黄眉._List_猴子猴孙 != null)
        {
            // 检查是否有活着的猴子
            bool _存在活猴 = false;
            foreach (var _猴 in _Mono_黄眉._List_猴子猴孙)
            {
                if (_猴 != null) { _存在活猴 = true; break; }
            }
            if (_存在活猴)
            {
                _攻击序号 = 11;
            }
        }

        // Each case starts its sub-coroutines on _Mono组件 and yields on each one, so the next
        // sub-move starts only when the previous one finishes.
        switch (_攻击序号)
        {
            case 1:
                yield return _Data._Mono组件.StartCoroutine(Cor_攻击_横扫_1_1());
                yield return _Data._Mono组件.StartCoroutine(Cor_攻击_横扫_1_2());
                break;

            case 2:
                yield return _Data._Mono组件.StartCoroutine(Cor_攻击_横扫_2_1());
                yield return _Data._Mono组件.StartCoroutine(Cor_攻击_横扫_2_2());
                break;

            case 3:
                // 双段横扫：横扫1 → 横扫2
                yield return _Data._Mono组件.StartCoroutine(Cor_攻击_横扫_12_1());
                yield return _Data._Mono组件.StartCoroutine(Cor_攻击_横扫_12_2());
                yield return _Data._Mono组件.StartCoroutine(Cor_攻击_横扫_12_3());
                break;

            case 4:
                yield return _Data._Mono组件.StartCoroutine(Cor_攻击_戳锤_1());
                yield return _Data._Mono组件.StartCoroutine(Cor_攻击_戳锤_2());
                break;

            case 5:
                yield return _Data._Mono组件.StartCoroutine(Cor_攻击_下砸_雷暴2_1());
                yield return _Data._Mono组件.StartCoroutine(Cor_攻击_下砸_雷暴2_2());
                break;
                
            case 51:
                yield return _Data._Mono组件.StartCoroutine(Cor_攻击_下砸_地裂_1());
                yield return _Data._Mono组件.StartCoroutine(Cor_攻击_下砸_地裂_2());
                break;

            case 6:
                yield return _Data._Mono组件.StartCoroutine(Cor_攻击_插地_1());
                yield return _Data._Mono组件.StartCoroutine(Cor_攻击_插地_2());
                break;

            case 7:
                yield return _Data._Mono组件.StartCoroutine(Cor_攻击_跺脚_1());
                yield return _Data._Mono组件.StartCoroutine(Cor_攻击_跺脚_2());
                break;

            case 8:
                yield return _Data._Mono组件.StartCoroutine(Cor_攻击_挥锤_1());
                yield return _Data._Mono组件.StartCoroutine(Cor_攻击_挥锤_2());
                break;

            case 9:
                yield return _Data._Mono组件.StartCoroutine(Cor_攻击_自爆());
                break;

            // Move 10 totals 1.0 in waits and reuses the 挥锤_2 animation; it moves nothing and
            // spawns nothing.
            case 10:
                // 二阶段：开启金身
                yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.05f));
                _Mono_黄眉._金身 = true;
                _Ani.Play("攻击_挥锤_2", 0, 0f);
                yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.95f));
                break;

            case 11:
                // 策反猴群：播放策反动画，给所有存活猴子生成策反特效
                _Ani.Play("攻击_挥锤_2", 0, 0f);
                yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.30f));
                foreach (var _猴 in _Mono_黄眉._List_猴子猴孙)
                {
                    if (_猴 != null)
                    {
                        // One effect is spawned per non-null entry, all at the same marker
                        // position, and F_绑定猴子猴孙 ties each instance to its entry.
                        var _特效 = Object.Instantiate(_Mono_黄眉._C_策反Test_Prefab,
                            _Mono_黄眉._Tsf_自爆Tsf_策反特效生成位置.position, Quaternion.identity);
                        _特效.F_绑定猴子猴孙(_猴);
                    }
                }
                // Clearing the flag and nulling the list means the override at the top of F_攻击
                // cannot pick 11 again until both are set anew.
                _Mono_黄眉._下次策反猴群 = false;
                _Mono_黄眉._List_猴子猴孙 = null;

                yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.65f));
                break;
        }

        // Every path, including an unmatched move number, ends here with the switch to 站立.
        _Mono.ChangeState(EnemyStateName_Type.站立);
    }

    // ══ 辅助方法 ══════════════════════════════════════════════

    private void F_更新攻击方向()
    {
        // Samples the chase target once. Later sub-moves keep using this copy until the next call,
        // so a dash aims where the target was when it was sampled.
        _目标位置    = _Data._Pos_追击目标位置;
        // Normalizing keeps dash speed independent of distance. If the boss stands exactly on the
        // target, the result is the zero vector and the facing falls to −1.
        _攻击方向    = (_目标位置 - (Vector2)_Mono.transform.position).normalized;
        _Mono.transform.localScale = new Vector3(_攻击方向.x > 0 ? 1 : -1, 1f, 1f);
    }

    private IEnumerator Cor_攻击_瞬移()
    {
        _Ani.Play("攻击_横扫_1", 0, 0f);
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(1.05f));
    }

    // ══ 攻击1：横扫 1（横段式） ═══════════════════════════════

    /// <summary>横扫1 - 阶段1：起势+冲锋（含方向修正）</summary>
    private IEnumerator Cor_攻击_横扫_1_1()
    {
        _Ani.Play("攻击_横扫_1", 0, 0f);
        // The shared hitbox keeps the last values written to it, so every move writes its own
        // damage and knockback before its first wait.
        _Mono组件._C_攻击判断._伤害 = _Mono._Data._Atk *横扫1._伤害系数;
        _Mono组件._C_攻击判断._击退力度 = 横扫1._击退力度;
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.35f));

        F_更新攻击方向();
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.10f));
        // Horizontal and vertical speeds are scaled differently: a direction of (0.6, 0.8) gives a
        // velocity of (24, 19.2). This sub-move does not clear the velocity afterwards.
        _Rb2D.velocity = new Vector2(_攻击方向.x * 40f, _攻击方向.y * 24f);
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.16f));
    }

    /// <summary>横扫1 - 阶段2：二阶段时生成右半边电圈</summary>
    private IEnumerator Cor_攻击_横扫_1_2()
    {
        if (_Mono_黄眉._是二阶段)
        {
            // The half ring spawns at the boss's current position, offset toward the facing last
            // set by F_更新攻击方向.
            F_生成右半边电圈(_Mono.transform.position);
        }
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.56f));
    }

    // ══ 攻击2：横扫 2（横段式） ═══════════════════════════════

    /// <summary>横扫2 - 阶段1：起势+冲锋（含方向修正）</summary>
    private IEnumerator Cor_攻击_横扫_2_1()
    {
        _Ani.Play("攻击_横扫_2", 0, 0f);
        _Mono组件._C_攻击判断._伤害 = _Mono._Data._Atk *横扫2._伤害系数;
        _Mono组件._C_攻击判断._击退力度 = 横扫2._击退力度;
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.45f));

        F_更新攻击方向();
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.10f));
        _Rb2D.velocity = new Vector2(_攻击方向.x * 38f, _攻击方向.y * 24f);
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.16f));
    }

    /// <summary>横扫2 - 阶段2：二阶段时生成右半边电圈</summary>
    private IEnumerator Cor_攻击_横扫_2_2()
    {
        if (_Mono_黄眉._是二阶段)
        {
            F_生成右半边电圈(_Mono.transform.position);
        }
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.69f));
    }

    // ══ 攻击3：横扫1+横扫2（横段式） ═══════════════════════

    /// <summary>横扫1+2 - 阶段1：起势+冲锋（横扫1方向）</summary>
    private IEnumerator Cor_攻击_横扫_12_1()
    {
        _Ani.Play("攻击_横扫_12", 0, 0f);
        _Mono组件._C_攻击判断._伤害 = _Mono._Data._Atk *横扫1._伤害系数;
        _Mono组件._C_攻击判断._击退力度 = 横扫1._击退力度;
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.35f));

        F_更新攻击方向();
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.10f));
        // Unlike 横扫_1_1, this sub-move ends right after setting the velocity; the matching 0.16
        // wait sits at the start of 横扫_12_2.
        _Rb2D.velocity = new Vector2(_攻击方向.x * 40f, _攻击方向.y * 24f);
    }

    /// <summary>横扫1+2 - 阶段2：横扫1右半边电圈，切换为横扫2数值</summary>
    private IEnumerator Cor_攻击_横扫_12_2()
    {
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.16f));
        if (_Mono_黄眉._是二阶段)
        {
            F_生成右半边电圈(_Mono.transform.position);
        }
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.64f));

        // Aim is sampled twice, 0.15 apart. Only the second value is used, by the 横扫2 dash in
        // 横扫_12_3.
        F_更新攻击方向();
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.15f));
        F_更新攻击方向();
        // Hitbox values switch to 横扫2 here, before the second dash, so hits from the second swing
        // use the second move's numbers.
        _Mono组件._C_攻击判断._伤害 = _Mono._Data._Atk * 横扫2._伤害系数;
        _Mono组件._C_攻击判断._击退力度 = 横扫2._击退力度;
    }

    /// <summary>横扫1+2 - 阶段3：横扫2冲锋+右半边电圈</summary>
    private IEnumerator Cor_攻击_横扫_12_3()
    {
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.15f));
        _Rb2D.velocity = new Vector2(_攻击方向.x * 38f, _攻击方向.y * 24f);
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.16f));
        if (_Mono_黄眉._是二阶段)
        {
            F_生成右半边电圈(_Mono.transform.position);
        }
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.69f));
    }

    // ══ 攻击4：戳锤+落雷（横段式） ══════════════════════════

    /// <summary>戳锤 - 阶段1：起势+冲刺（含方向修正）</summary>
    private IEnumerator Cor_攻击_戳锤_1()
    {
        _Ani.Play("攻击_戳锤", 0, 0f);
        _Mono组件._C_攻击判断._伤害 = _Mono._Data._Atk *戳锤._伤害系数;
        _Mono组件._C_攻击判断._击退力度 = 戳锤._击退力度;
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.40f));

        F_更新攻击方向();
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.10f));
        _Rb2D.velocity = new Vector2(_攻击方向.x * 40f, _攻击方向.y * 24f);
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.30f));
    }

    /// <summary>戳锤 - 阶段2：落雷（二阶段 3 个，否则 2 个）</summary>
    private IEnumerator Cor_攻击_戳锤_2()
    {
        if (_Mono_黄眉._是二阶段)
        {
            // Started without yield on the boss itself, so the strikes keep spawning while the
            // 0.40 s wait below runs, and after it, when OnExit has stopped this state's
            // coroutines. Three strikes span about 0.71 s, which outlasts this sub-move.
            _Mono.StartCoroutine(Cor_小落雷_戳锤(3));
        }
        else
        {
            _Mono.StartCoroutine(Cor_小落雷_戳锤(2));
        }
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.40f));
    }

    // ══ 攻击5：下砸+雷暴2（横段式） ═══════════════════════════

    /// <summary>下砸 - 阶段1：跃起+瞄准（含方向修正冲刺）</summary>
    private IEnumerator Cor_攻击_下砸_雷暴2_1()
    {
        _Ani.Play("攻击_下砸", 0, 0f);
        _Mono组件._C_攻击判断._伤害 = _Mono._Data._Atk *下砸._伤害系数;
        _Mono组件._C_攻击判断._击退力度 = 下砸._击退力度;
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.30f));

        F_更新攻击方向();
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.10f));
        _Rb2D.velocity = new Vector2(_攻击方向.x * 40f, _攻击方向.y * 24f);
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.35f));
    }

    /// <summary>下砸 - 阶段2：雷暴2+可选电圈</summary>
    private IEnumerator Cor_攻击_下砸_雷暴2_2()
    {
        // The 雷暴2 spawn point comes from the _Tsf_下砸_雷暴2 transform, not from _目标位置. In phase two,
        // the extra 电圈 at the same spot makes this sub-move last 0.95 instead of 0.85.
        Vector2 pos = _Mono_黄眉._Tsf_下砸_雷暴2.position;
        F_生成雷暴2(pos);
        if (_Mono_黄眉._是二阶段)
        {
            yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.1f));
            F_生成电圈(pos);
        }
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.85f));
    }

    // ══ 攻击5-2：下砸+地裂（只有下砸的地裂特效） ═══════════════════════════

    private IEnumerator Cor_攻击_下砸_地裂_1()
    {
        // This has the same windup and dash as 下砸_雷暴2_1, 0.30 + 0.10 + 0.35 = 0.75 in waits, but
        // it is followed by a 地裂 instead of 雷暴2.
        _Ani.Play("攻击_下砸", 0, 0f);
        _Mono组件._C_攻击判断._伤害 = _Mono._Data._Atk * 下砸._伤害系数;
        _Mono组件._C_攻击判断._击退力度 = 下砸._击退力度;
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.30f));
        F_更新攻击方向();
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.10f));
        _Rb2D.velocity = new Vector2(_攻击方向.x * 40f, _攻击方向.y * 24f);
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.35f));
    }
    
    private IEnumerator Cor_攻击_下砸_地裂_2()
    {
        // The crack takes its position and world scale from _Tsf_下砸_地裂, with no extra 电圈 in either
        // phase.
        F_生成地裂(_Mono_黄眉._Tsf_下砸_地裂);


        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.85f));
    }
    // ══ 攻击6：插地+雷暴3（横段式） ═══════════════════════════

    /// <summary>插地 - 阶段1：下沉+转向</summary>
    private IEnumerator Cor_攻击_插地_1()
    {
        _Ani.Play("攻击_插地", 0, 0f);
        _Mono组件._C_攻击判断._伤害 = _Mono._Data._Atk *插地._伤害系数;
        _Mono组件._C_攻击判断._击退力度 = 插地._击退力度;
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.20f));

        // 插地 aims but never dashes, so the direction only flips the boss's facing.
        F_更新攻击方向();
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.3f));
    }

    /// <summary>插地 - 阶段2：雷暴3+3次电圈</summary>
    private IEnumerator Cor_攻击_插地_2()
    {
        Vector2 pos = _Mono_黄眉._Tsf_插地_雷暴3.position;
        F_生成雷暴3(pos);

        // Three 电圈 spawn 0.38 apart on the same point in both phases, and the loop also waits
        // after the last one. This sub-move therefore lasts 3 × 0.38 + 0.65 = 1.79.
        for (int i = 0; i < 3; i++)
        {
            F_生成电圈(pos);
            yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.38f));
        }

        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.65f));
    }

    // ══ 攻击7：跺脚+雷暴1（横段式冲刺） ══════════════════════

    /// <summary>跺脚 - 阶段1：绷紧+冲刺到目标（含方向修正）</summary>
    private IEnumerator Cor_攻击_跺脚_1()
    {
        _Ani.Play("攻击_跺脚", 0, 0f);
        _Mono组件._C_攻击判断._伤害 = _Mono._Data._Atk *跺脚._伤害系数;
        _Mono组件._C_攻击判断._击退力度 = 跺脚._击退力度;
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.10f));

        F_更新攻击方向();
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.10f));
        // 跺脚 scales both axes by 30, so it dashes along the true aim direction, unlike the 40/24
        // or 38/24 dashes of the other moves.
        _Rb2D.velocity = new Vector2(_攻击方向.x * 30f, _攻击方向.y * 30f);
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.26f));
    }

    /// <summary>跺脚 - 阶段2：雷暴1+可选电圈</summary>
    private IEnumerator Cor_攻击_跺脚_2()
    {
        Vector2 pos = _Mono_黄眉._Tsf_跺脚_雷暴1.position;
        F_生成雷暴1(pos);
        if (_Mono_黄眉._是二阶段)
        {
            yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.20f));
            F_生成电圈(pos);
        }
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.70f));
    }

    // ══ 攻击8：挥锤+大落雷（横段式） ══════════════════════════

    /// <summary>挥锤 - 阶段1：锁定+挥锤+更新方向+第一波大落雷</summary>
    private IEnumerator Cor_攻击_挥锤_1()
    {
        _Ani.Play("攻击_挥锤", 0, 0f);
        _Mono组件._C_攻击判断._伤害 = _Mono._Data._Atk *挥锤._伤害系数;
        _Mono组件._C_攻击判断._击退力度 = 挥锤._击退力度;
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.25f));

        F_更新攻击方向();
        // The first 大落雷 lands on the target position sampled just above. The two later aim updates
        // only turn the boss and refresh _目标位置.
        F_生成大落雷(_目标位置);           // 第1波：当前目标位置
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.20f));

        F_更新攻击方向();
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.20f));
        F_更新攻击方向();
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.30f));
    }

    /// <summary>挥锤 - 阶段2：第2波大落雷 + 延迟电圈</summary>
    private IEnumerator Cor_攻击_挥锤_2()
    {
        F_更新攻击方向();
        // The position is copied after a fresh sample, so the phase-two 电圈 0.1 later lands on the
        // same spot as the second 大落雷, even though F_更新攻击方向 runs again afterwards.
        Vector2 pos = _目标位置;
        F_生成大落雷(pos);                        // 第2波大落雷

        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.1f));
        if (_Mono_黄眉._是二阶段)
        {
            F_生成电圈(pos);                      // 延迟电圈（0.1s后）
        }

        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.1f));
        F_更新攻击方向();
        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.2f));

        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.5f));
    }

    // ══ 攻击9：自爆+特效（横段式） ════════════════════════════

    /// <summary>自爆 - 更新方向+自爆特效+电圈</summary>
    private IEnumerator Cor_攻击_自爆()
    {
        // There is no windup wait: the aim, hitbox values and explosion spawn all happen in the
        // same frame the animation starts. The spawn point comes from _Tsf_自爆, so the aim only
        // sets facing.
        _Ani.Play("攻击_自爆", 0, 0f);
        _Mono组件._C_攻击判断._伤害 = _Mono._Data._Atk *自爆._伤害系数;
        _Mono组件._C_攻击判断._击退力度 = 自爆._击退力度;

        F_更新攻击方向();
        Vector2 pos = _Mono_黄眉._Tsf_自爆.position;
        F_生成自爆(pos);

        // One 电圈 spawns in phase one and three in phase two. That gives 0.18 + 0.38 + 0.95 = 1.51,
        // or 0.18 + 3 × 0.38 + 0.95 = 2.27, in waits.
        int count = 1;
        if (_Mono_黄眉._是二阶段)
        {
            count = 3;
        }

        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.18f));

        for (int i = 0; i < count; i++)
        {
            F_生成电圈(pos);
            yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.38f));
        }

        yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.95f));
    }
}
