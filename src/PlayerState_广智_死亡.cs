using UnityEngine;

/// <summary>
/// 广智 beaten: falls, then the form is left by force (no smoke on the way out).
/// </summary>
public class PlayerState_广智_死亡 : PlayerState_广智_时间结束
{
    public override void OnEnter()
    {
        _广智._不可受击状态 = true;
        _Data._强制退出化形 = true;
        _Rb2D.velocity = Vector2.zero;
        _Ani.Play("死亡", 0, 0);
        _Timer = Mathf.Max(0.3f, F_动画时长("死亡"));
        _已退出 = false;
    }
}
