using UnityEngine;

/// <summary>
/// Ground sword wave of 赤尻马猴. It can be left lying harmless (F_原地保留) until F_激发 sends it off,
/// or be fired at once through F_Init.
/// </summary>
public class C_弹道_赤尻马猴_黑边血色剑气 : C_弹道
{
    public void F_原地保留(Vector2 dir, float 伤害)
    {
        _伤害 = 伤害;
        F_转向(dir);
        _已发射 = false;
    }

    public void F_激发()
    {
        _已发射 = true;
    }

    public void F_销毁()
    {
        Destroy(gameObject);
    }
}
