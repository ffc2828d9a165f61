using UnityEngine;

/// <summary>
/// The hero's bundle of component references and prefabs, set on the Player prefab. The states
/// reach everything through it.
/// </summary>
public class PlayerMono组件 : MonoBehaviour
{
    public Rigidbody2D _Rb2D;
    public Animator _Ani;
    public SpriteRenderer _SR_Model;
    public Collider2D _Co2D_自身碰撞器;

    [Header("攻击判断")]
    public C_攻击判断 _C_攻击判断;

    [Header("头顶提示位置")]
    public Transform _TipsUI;

    public Player_蓄力特效 _Player_蓄力特效;

    [Header("精魄/化形 模型")]
    public EnemyMono组件 _Mono组件_幽魂;
    public EnemyMono组件 _Mono组件_二姐;
    public EnemyMono组件 _Mono组件_巡山鬼;
    public EnemyMono组件 _Mono组件_沙二郎;
    public EnemyMono组件 _Mono组件_不能;
    public EnemyMono组件 _Mono组件_广智;

    [Header("Prefab")]
    public GameObject _GO_烟雾特效Prefab;
    public GameObject _GO_完美闪避残影Prefab;
    public EnemyAI_猴子猴孙 _PlayerAI_猴子猴孙;
    public EnemyAI_猴子猴孙_聚形散气 _PlayerAI_猴子猴孙_聚形散气;
    public C_毒液 _精魄二姐_毒液_Prefab;
    public C_攻击判断 _C_攻击判断_小呱呱爆炸Prefab;
    public C_弹道_弓箭 _C_弹道_弓箭_精魄鼠弩手Prefab;
}
