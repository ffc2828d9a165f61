using UnityEngine;

/// <summary>
/// The incense shrine (under a map's "上香点"). Its C_活动范围 is the area where a respawning hero
/// stands; its trigger is where the interact key burns incense.
/// </summary>
public class C_土地庙 : C_交互区域
{
    public C_活动范围 _活动范围;

    protected override string _提示文本
    {
        get { return "上香"; }
    }

    public Vector2 F_得到范围内随机点()
    {
        return _活动范围.F_得到范围内随机点();
    }

    /// <summary>
    /// Saves this map as the respawn point and respawns here (GameManager.F_上香).
    /// </summary>
    protected override void F_交互()
    {
        F_玩家离开();
        GameManager.Instance.F_上香();
    }
}
