using BELTELIO;
using UnityEngine;

/// <summary>
/// The hero falls; after its time GameManager.F_重生 brings the hero back at the shrine
/// (EventArgs_Player重生 then leaves this state). Hits are ignored meanwhile.
/// </summary>
public class PlayerState_死亡 : Player_StateBase
{
    private bool _已请求重生;

    public override void OnEnter()
    {
        _Rb2D.velocity = Vector2.zero;
        _Ani.Play("死亡");
        _Data._可以受击 = false;
        _Data._Curr豆子 = 0;
        _Data._Curr蓄力 = 0;
        AudioManager.Instance.F_Play_SFX_玩家_死亡();
        _Timer = _Data._Dict_AniName_time["死亡"] + 1.5f;
        _已请求重生 = false;
    }

    public override void OnExit()
    {
        _Data._可以受击 = true;
    }

    public override void OnUpdate()
    {
        _Timer -= Time.deltaTime;
        if (_Timer <= 0 && !_已请求重生)
        {
            _已请求重生 = true;
            GameManager.Instance.F_重生();
        }
    }

    public override void BeAttack(AttackInfo attackInfo)
    {
    }
}
