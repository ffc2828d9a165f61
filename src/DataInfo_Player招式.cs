using System;

/// <summary>
/// A hero (or companion) move: damage factor, stagger, knockback, charge gained and stamina cost.
/// </summary>
[Serializable]
public class DataInfo_Player招式
{
    public float _伤害系数;
    public float _僵直伤害;
    public float _击退力度;
    public float _棍势值;
    public float _气力消耗;

    /// <summary>
    /// A copy with every number scaled by b (a weakened or strengthened move).
    /// </summary>
    public static DataInfo_Player招式 operator *(DataInfo_Player招式 a, float b)
    {
        return new DataInfo_Player招式
        {
            _伤害系数 = a._伤害系数 * b,
            _僵直伤害 = a._僵直伤害 * b,
            _击退力度 = a._击退力度 * b,
            _棍势值 = a._棍势值 * b,
            _气力消耗 = a._气力消耗 * b,
        };
    }
}
