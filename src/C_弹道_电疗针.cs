using UnityEngine;

/// <summary>
/// Needle of 亢金星君: it can hover harmless where it spawned, turn to aim, and be fired later.
/// </summary>
public class C_弹道_电疗针 : C_弹道
{
    /// <summary>
    /// Hovers in place without hitting until it is fired.
    /// </summary>
    public void F_Init_初始状态()
    {
        _已发射 = false;
    }

    /// <summary>
    /// Turns toward dir but stays in place.
    /// </summary>
    public void F_Init_第一次瞄准(Vector2 dir)
    {
        F_转向(dir);
    }

    public void F_Init_发射(Vector2 dir, float 伤害)
    {
        F_Init(dir, 伤害);
    }

    public void F_Init_直接转向_直接发射(Vector2 dir, float 伤害)
    {
        F_Init(dir, 伤害);
    }
}
