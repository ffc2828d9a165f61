using UnityEngine;

/// <summary>
/// 广智's dodge: a quick dash that cannot be hit; heavy attack during it turns into 闪避接重击.
/// </summary>
public class PlayerState_广智_闪避 : PlayerState_广智_Base
{
    public override void OnEnter()
    {
        _广智._不可受击状态 = true;
        Vector2 dir = _Data._Dir == Vector2.zero ? new Vector2(_Data._朝向右边 ? 1 : -1, 0) : _Data._Dir.normalized;
        _Rb2D.velocity = dir * MyDataManager.Instance._SOData_Player.翻滚速度;
        _Ani.Play("闪避", 0, 0);
        _Timer = 0.35f;
        AudioManager.Instance.F_Play_SFX_广智闪避();
    }

    public override void OnExit()
    {
        _广智._不可受击状态 = false;
    }

    public override void F_重攻击Down()
    {
        _广智.F_广智_ChangeState(TypeName_广智.闪避接重击);
    }
}
