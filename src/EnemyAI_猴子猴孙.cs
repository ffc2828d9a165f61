using BELTELIO;
using UnityEngine;

/// <summary>
/// One of the hero's monkey clones (身外身法): it follows the hero, chases and strikes the enemies
/// its ranges find, and vanishes in smoke when its time or its health runs out.
/// </summary>
public class EnemyAI_猴子猴孙 : MonoBehaviour, IBeAttack
{
    public EnemyMono组件 _Mono组件;
    public GameObject _GO_烟雾特效Prefab;
    public EnemyAI_猴子猴孙_Data _Data;

    private PlayerController _Player;
    private bool _已绑定;
    private bool _已消失;
    private float _动作Timer;
    private float _攻击CDTimer;

    public int _阵营
    {
        get => _Data._阵营;
        set
        {
            _Data._阵营 = value;
            _Mono组件._C_攻击判断._阵营 = value;
        }
    }

    private void Awake()
    {
        // Built here so the spawner can set the facing right after Instantiate.
        _Data = new EnemyAI_猴子猴孙_Data();
    }

    /// <summary>
    /// Ties the clone to the hero: its side, time and the values of its level.
    /// </summary>
    public void F_绑定玩家(PlayerController player, float 持续时间, DataInfo_猴子猴孙等级 等级)
    {
        _Player = player;
        _已绑定 = true;
        _Data._存活时间 = 持续时间;
        if (等级 != null)
        {
            _Data._Max生命 = 等级._生命;
            _Data._攻击力 = 等级._攻击;
        }
        _Data._Curr生命 = _Data._Max生命;
        _阵营 = player._阵营;
        _Mono组件._C_攻击判断._伤害 = _Data._攻击力;
        _Mono组件._C_攻击判断._僵直伤害 = 3f;
        _Mono组件._C_攻击判断._击退力度 = 4f;
        _Mono组件._C_攻击判断.gameObject.SetActive(false);
        _Mono组件._Ani.Play("站立");
    }

    private void Update()
    {
        if (!_已绑定 || _已消失) return;
        if (!GameManager._CanPlay)
        {
            _Mono组件._Rb2D.velocity = Vector2.zero;
            return;
        }
        float dt = Time.deltaTime;
        _Data._存活时间 -= dt;
        if (_Data._存活时间 <= 0 || _Player == null)
        {
            F_消失();
            return;
        }
        _攻击CDTimer -= dt;
        if (_动作Timer > 0)
        {
            _动作Timer -= dt;
            if (_动作Timer <= 0)
            {
                _Mono组件._C_攻击判断.gameObject.SetActive(false);
            }
            return;
        }

        if (_Mono组件._攻击范围._范围内发现敌人 && _攻击CDTimer <= 0)
        {
            F_攻击(_Mono组件._攻击范围._目标位置);
        }
        else if (_Mono组件._视野范围._范围内发现敌人)
        {
            F_移动(_Mono组件._视野范围._目标位置);
        }
        else
        {
            Vector2 playerPos = _Player.transform.position;
            if (Vector2.Distance(playerPos, transform.position) > _Data._跟随距离)
            {
                F_移动(playerPos);
            }
            else
            {
                _Mono组件._Rb2D.velocity = Vector2.zero;
                _Mono组件._Ani.Play("站立");
            }
        }
    }

    void F_移动(Vector2 目标)
    {
        Vector2 dir = (目标 - (Vector2)transform.position).normalized;
        _Mono组件._Rb2D.velocity = dir * _Data._移动速度;
        PlayerController.F_转向(transform, ref _Data._朝向右边, dir.x);
        _Mono组件._Ani.Play("跑步");
    }

    /// <summary>
    /// One swing at the target: a short lunge with the hit box on for the clip.
    /// </summary>
    void F_攻击(Vector2 目标)
    {
        PlayerController.F_转向(transform, ref _Data._朝向右边, 目标.x - transform.position.x);
        _Mono组件._Rb2D.velocity = new Vector2((_Data._朝向右边 ? 1 : -1) * 4f, 0);
        _Mono组件._Ani.Play("攻击", 0, 0);
        _动作Timer = F_动画时长("攻击");
        _攻击CDTimer = _动作Timer + _Data._攻击间隔;
        _Mono组件._C_攻击判断.gameObject.SetActive(false);
        _Mono组件._C_攻击判断.gameObject.SetActive(true);
        AudioManager.Instance.F_Play_SFX_玩家_轻攻击();
    }

    float F_动画时长(string clipName)
    {
        foreach (AnimationClip clip in _Mono组件._Ani.runtimeAnimatorController.animationClips)
        {
            if (clip.name == clipName) return clip.length;
        }
        return 0.4f;
    }

    public void BeAttack(AttackInfo attackInfo)
    {
        if (_已消失) return;
        _Data._Curr生命 -= attackInfo.atk_生命;
        if (_Data._Curr生命 <= 0)
        {
            F_消失();
        }
    }

    /// <summary>
    /// Smoke and gone.
    /// </summary>
    public void F_消失()
    {
        if (_已消失) return;
        _已消失 = true;
        F_烟雾消失(gameObject, _GO_烟雾特效Prefab);
    }

    /// <summary>
    /// Smoke where the object stands (the decoy of 聚形散气 too), then the object is gone.
    /// </summary>
    public static void F_烟雾消失(GameObject go, GameObject 烟雾Prefab)
    {
        Instantiate(烟雾Prefab, (Vector2)go.transform.position + new Vector2(0f, 1.15f), Quaternion.identity);
        Destroy(go);
    }
}
