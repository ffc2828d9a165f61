/*
 * Holds the scene references one enemy needs (body, animator, renderers, collider, range
 * detectors, effect prefabs) and the presentation work built on them: firing a projectile, the
 * death sequence, and many small handlers that only play a sound, spawn an effect or shake the
 * camera. F_死亡 runs the death coroutine, which ends by deactivating the GameObject rather than
 * destroying it. EnemyState_Base reads _Rb2D and _Ani from this component.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BELTELIO;
using UnityEngine;

public class EnemyMono组件 : MonoBehaviour
{
    [Header("精魄附带的相关功能")]
    public bool _死亡后跳 = true; // 死亡后是否会跳起来
    /// <summary>
    /// These hooks start as empty lambdas so they can be invoked when nothing has been attached.
    /// </summary>
    public Action _Event_Evemy隐藏 = () => { };
    public Action<Action> _Event_Evemy显示 = _ => { };
    public Action _Event_Evemy死亡 = () => { };
    public Rigidbody2D _Rb2D;
    public Animator _Ani;

    public C_攻击判断 _C_攻击判断;
    public C_AI_范围检测 _视野范围;
    public C_AI_范围检测 _攻击范围;

    public GameObject _GO_定身术特效;

    public SpriteRenderer _SR_Model;
    public SpriteRenderer _SR_影子;


    public Collider2D _Co2D_自身碰撞器;
    public Transform _Tsf_移动目标;
    public Transform _Tsf_HP;
    public Enum_Enemy _EnemyID;
    [Header("多用于持盾角色")]
    public Enum_Enemy _EnemyID2;
    [Header("可有可无，用于限制活动范围")]
    public C_活动范围 _C_活动范围;
    [Header("狼弓手用于射击")]
    public C_弹道_弓箭 _弓箭Prefab;
    [Header("--幽魂(金池)")]
    public GameObject _拍地板特效Prefab;
    [Header("--虎先锋")]
    public C_弹道_剑气 _C_弹道_剑气Prefab;

    /// <summary>
    /// Plays the bow-shot sound for every projectile, whatever prefab is passed. Only the direction
    /// from startPos to endPos reaches F_Init, not the distance. If the two points are equal,
    /// Unity's normalized gives a zero vector.
    /// </summary>
    public void F_发射弹道(C_弹道 prefab, Vector2 startPos, Vector2 endPos, float atk, IBeAttack 排除对象)
    {
        AudioManager.Instance.F_Play_SFX_弓狼射箭();
        var projectile = Instantiate(prefab, startPos, Quaternion.identity);
        projectile.F_Init((endPos - startPos).normalized, atk, 排除对象);
    }

    /// <summary>
    /// Handle of the running death sequence. It is set back to null just before the object is
    /// deactivated.
    /// </summary>
    public Coroutine _Cor_死亡;
    public void F_死亡(Vector2 beAttack_Pos)
    {
        // Restarting stops the earlier run so two death sequences never interleave on the same
        // renderers and rigidbody.
        if (_Cor_死亡 != null)
        {
            StopCoroutine(_Cor_死亡);
        }
        _Cor_死亡 = StartCoroutine(Cor_死亡(beAttack_Pos));
    }
    /// <summary>
    /// The jump branch lasts about 0.5 + 1 + 5 × 0.2 = 2.5 s. The other branch lasts 0.35 + 0.85 +
    /// 1.0 = 2.2 s. Both end with five blinks and deactivation.
    /// </summary>
    protected IEnumerator Cor_死亡(Vector2 beAttack_Pos)
    {
        if (_死亡后跳)
        {
            _Ani.Play("死亡前跳跃");
            AudioManager.Instance.F_Play_SFX_小妖死亡();
            // Pushes 18 units/s horizontally away from the hit's x. An attacker at the same x
            // gives a zero push.
            _Rb2D.velocity = 18 * new Vector2(transform.position.x - beAttack_Pos.x, 0).normalized; ;

            var scale = Mathf.Abs(transform.localScale.x);
            // Only the sign of the x scale follows the attacker's side, and Abs keeps the size.
            // For example, x scale −1.5 with the attacker to the right becomes (1.5, 1.5, 1.5); z
            // is overwritten too.
            transform.localScale = new Vector3(beAttack_Pos.x > transform.position.x ? scale : -scale, scale, scale);
            yield return new WaitForSeconds(0.5f);
            // The collider stays on through the 0.5 s knockback and is disabled only when the body
            // lands.
            _Co2D_自身碰撞器.enabled = false;
            _Rb2D.velocity = Vector2.zero;
            _Ani.Play("倒地");
            yield return new WaitForSeconds(1f);
            var wait = new WaitForSeconds(0.1f);
            // Five off/on pairs of 0.1 s reuse one WaitForSeconds instance.
            for (int i = 0; i < 5; i++)
            {
                _SR_Model.SetAlpha(0);
                _SR_影子.SetAlpha(0);
                yield return wait;
                _SR_Model.SetAlpha(1);
                _SR_影子.SetAlpha(1);
                yield return wait;
            }
            _Cor_死亡 = null;
            yield return null;
            // Deactivating the GameObject also stops any coroutines still running on this
            // component.
            this.gameObject.SetActive(false);
        }
        else
        {
            // Without the jump, the collider goes off and motion stops at once, with no knockback.
            _Co2D_自身碰撞器.enabled = false;
            AudioManager.Instance.F_Play_SFX_小妖死亡();
            _Rb2D.velocity = Vector2.zero;
            _Ani.Play("受击");
            var scale = Mathf.Abs(transform.localScale.x);
            transform.localScale = new Vector3(beAttack_Pos.x > transform.position.x ? scale : -scale, scale, scale);
            yield return new WaitForSeconds(0.35f);
            _Ani.Play("倒地");
            yield return new WaitForSeconds(0.85f);
            var wait = new WaitForSeconds(0.1f);
            for (int i = 0; i < 5; i++)
            {
                _SR_Model.SetAlpha(0);
                _SR_影子.SetAlpha(0);
                yield return wait;
                _SR_Model.SetAlpha(1);
                _SR_影子.SetAlpha(1);
                yield return wait;

            }
            _Cor_死亡 = null;
            yield return null;
            this.gameObject.SetActive(false);
        }
    }
    public void F_Ani_Paly_AudioC_轻击()
    {
        AudioManager.Instance.F_Play_SFX_玩家_轻攻击();
    }
    public void F_Ani_Paly_AudioC_重击()
    {
        AudioManager.Instance.F_Play_SFX_玩家_重攻击();
    }
    public void F_Ani_Paly_AudioC_砸地()
    {
        AudioManager.Instance.F_Play_SFX_砸地();
    }
    /// <summary>
    /// The two-argument Vector3 sets z to 0, so only x and y take size.
    /// </summary>
    public void F_Ani_生成拍地板特效(float size)
    {
        var go = Instantiate(_拍地板特效Prefab, transform.position, Quaternion.identity);
        go.transform.localScale = new Vector3(size, size);
    }
    public void F_Ani_屏幕震动(float 持续时间)
    {
        // Only the duration varies per call. The other two shake arguments are fixed.
        CameraController.Instance.F_屏幕震动(持续时间, 0.25f, 13);
    }
    public void F_Ani_Play_攻击音效1()
    {
        AudioManager.Instance.F_Play_SFX_Boss攻击();
    }
    public void F_Ani_Play_大风车()
    {
        AudioManager.Instance.F_Play_SFX_大风车();
    }
    public void F_Ani_Play_呱呱跳砸()
    {
        AudioManager.Instance.F_Play_SFX_呱呱跳砸();
    }
    public void F_Ani_Play_呱呱跳()
    {
        AudioManager.Instance.F_Ani_Play_呱呱跳();
    }
    /// <summary>
    /// The sign of localScale.x picks the side. For example, with scale.x −1 and 偏移距离 2 the effect
    /// spawns 2 units left and is mirrored to (−1, 1, 1). A scale of exactly 0 counts as the
    /// negative side.
    /// </summary>
    public void F_Ani_生成地裂(float 偏移距离)
    {
        var 方向 = transform.localScale.x;
        var go = Instantiate(_拍地板特效Prefab, transform.position + new Vector3(方向 > 0 ? 偏移距离 : -偏移距离, 0, 0), Quaternion.identity);
        go.transform.localScale = new Vector3(方向 > 0 ? 1 : -1, 1, 1);
    }
    public void F_Ani_Play_挥砍()
    {
        AudioManager.Instance.F_Play_SFX_挥砍();
    }
    public void F_Ani_Play_拔刀()
    {
        AudioManager.Instance.F_Play_SFX_拔刀();
    }
    public void F_Ani_Play_AudioC_小呱呱死亡()
    {
        AudioManager.Instance.F_Play_SFX_小呱呱死亡();
    }
    public void F_Ani_Play_AudioC_撞击()
    {
        AudioManager.Instance.F_Play_SFX_撞击();
    }
    public void F_Ani_Play_AudioC_撞击_音量(float 音量)
    {
        AudioManager.Instance.F_Play_SFX_撞击_音量(音量);
    }

    public void F_Ani_Play_虎先锋直拳()
    {
        AudioManager.Instance.F_Play_SFX_虎先锋直拳();
    }
    public void F_Play_SFX_虎先锋咆哮()
    {
        AudioManager.Instance.F_Play_SFX_虎先锋咆哮();
    }

    public void F_Ani_Play_SFX_投掷()
    {
        AudioManager.Instance.F_Play_SFX_投掷();
    }
    public void F_Ani_Play_SFX_重砸()
    {
        AudioManager.Instance.F_Play_SFX_重砸();
    }
    public void F_Ani_Play_SFX_大落雷()
    {
        AudioManager.Instance.F_Play_SFX_大落雷();
    }
    public void F_Ani_Play_SFX_小电流()
    {
        AudioManager.Instance.F_Play_SFX_小电流();
    }
}
