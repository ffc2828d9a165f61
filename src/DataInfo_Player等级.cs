using System;

/// <summary>
/// The hero's values at one level, and the experience needed to reach the next.
/// </summary>
[Serializable]
public class DataInfo_Player等级
{
    public float _生命值;
    public float _法力值;
    public float _气力值;
    public float _攻击力;
    public float _升级所需经验;
}
