/// <summary>
/// States of the stealth form (PlayerState_聚形散气).
/// </summary>
public enum PlayerState_聚形散气_State
{
    正常移动,
    翻滚,
    跳跃,
    蓄力,
    喝酒,
}
