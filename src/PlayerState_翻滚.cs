/*
 * Dodge roll. On entry, drag is zeroed and the body is launched at 翻滚速度 along the input, or along
 * the facing when there is none. The player cannot be hit, stamina is spent, collision between
 * layers 6 and 3 is ignored, and after 0.315 s the base timer moves to 正常移动. OnExit restores drag,
 * hit-ability and collision.
 */
using UnityEngine;

public class PlayerState_翻滚 : Player_StateBase
{
    private float _完美闪避触发时间 = 0.175f;

    public float _翻滚速度;

    public PlayerState_翻滚() : base()
    {
        _Data_Player_招式系数 = MyDataManager.F_Get_Player_招式系数(1012);

        _翻滚速度 = MyDataManager.Instance._SOData_Player.翻滚速度;
    }
    float _EnterDrag;
    float _完美闪避触发时间timer;
    public override void OnEnter()
    {
        _EnterDrag = _Rb2D.drag;
        _Rb2D.drag = 0;
        _Rb2D.velocity = Vector2.zero;
        _Ani.Play("翻滚");
        if (_Data._Dir == Vector2.zero)
        {
            _Rb2D.velocity = new Vector2((_Data._朝向右边 ? 1 : -1) * _翻滚速度, 0);
        }
        else
        {
            _Rb2D.velocity = _Data._Dir * _翻滚速度;
        }

        _Data._触发完美闪避 = true;
        _Data._可以受击 = false;
        _完美闪避触发时间timer = _完美闪避触发时间;
        AudioManager.Instance.F_Play_SFX_玩家_跳跃_翻滚();
        _Timer = 0.315f;
        _NextState = Player_StateName_Type.正常移动;
        _Data._Curr气力 -= _Data_Player_招式系数._气力消耗;

        Physics2D.IgnoreLayerCollision(6, 3, true);
    }
    public override void OnExit()
    {
        Physics2D.IgnoreLayerCollision(6, 3, false);
        _Rb2D.drag = _EnterDrag;
        _Data._触发完美闪避 = false;
        _Data._可以受击 = true;
    }
    public override void OnUpdate()
    {
        base.OnUpdate();

        _完美闪避触发时间timer -= Time.deltaTime;
        // The perfect-dodge flag stays open only for the first 0.175 s of the roll.
        if (_完美闪避触发时间timer <= 0 && _Data._触发完美闪避)
        {
            _Data._触发完美闪避 = false;
        }
    }
}
