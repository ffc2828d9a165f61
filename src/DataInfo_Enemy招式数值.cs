using System;

/// <summary>
/// One enemy move: damage factor (times the enemy's attack) and knockback.
/// </summary>
[Serializable]
public class DataInfo_Enemy招式数值
{
    public float _伤害系数;
    public float _击退力度;
}
