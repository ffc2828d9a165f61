/// <summary>
/// 广智 walking and standing; attacks, dodge, and a second 化形 press that ends the form.
/// </summary>
public class PlayerState_广智_正常移动 : PlayerState_广智_Base
{
    public override void OnEnter()
    {
        // Clears the untouchable and charge flags and turns the hit box off, so hits taken while
        // walking land and stagger normally.
        _广智._不可受击状态 = false;
        _广智._释放蓄力状态 = false;
        F_攻击判断(false);
    }

    public override void OnUpdate()
    {
        // Checked first, so an empty gauge ends the form even while walking.
        if (F_检查时间结束()) return;
        // Walks at 1.1 times the hero's speed; the return value picks running or standing.
        if (_广智.F_PlayerMove(MyDataManager.Instance._SOData_Player.正常移动速度 * 1.1f))
        {
            _Ani.Play("跑步");
        }
        else
        {
            _Ani.Play("站立");
        }
    }

    public override void F_轻攻击()
    {
        _广智.F_广智_ChangeState(TypeName_广智.轻攻击);
    }

    public override void F_重攻击Down()
    {
        _广智.F_广智_ChangeState(TypeName_广智.重攻击);
    }

    public override void F_翻滚()
    {
        _广智.F_广智_ChangeState(TypeName_广智.闪避);
    }

    public override void F_化形()
    {
        _广智.F_广智_ChangeState(TypeName_广智.时间结束);
    }
}
