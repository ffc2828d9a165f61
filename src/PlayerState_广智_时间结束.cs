using UnityEngine;

/// <summary>
/// The form ends (time gauge empty or 化形 pressed again): a short untouchable moment, then the hero
/// is back.
/// </summary>
public class PlayerState_广智_时间结束 : PlayerState_广智_Base
{
    protected bool _已退出;

    public override void OnEnter()
    {
        _广智._不可受击状态 = true;
        _Rb2D.velocity = Vector2.zero;
        _Ani.Play("站立", 0, 0);
        _Timer = 0.3f;
        _已退出 = false;
    }

    public override void OnExit()
    {
        _广智._不可受击状态 = false;
    }

    public override void OnUpdate()
    {
        _Timer -= Time.deltaTime;
        if (_Timer <= 0 && !_已退出)
        {
            _已退出 = true;
            _广智.F_退出化形();
        }
    }
}
