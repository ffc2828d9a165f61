using DG.Tweening;
using UnityEngine;

/// <summary>
/// The cloud portal of a boss arena: hidden while the boss lives, grows in when the boss dies
/// (F_显示) or is there at once when the boss was beaten before (F_直接显示).
/// </summary>
public class C_传送区域_筋斗云_Boss : C_传送区域
{
    public float _显示时间 = 0.5f;

    public void F_隐藏()
    {
        transform.DOKill();
        gameObject.SetActive(false);
    }

    public void F_显示()
    {
        transform.DOKill();
        gameObject.SetActive(true);
        transform.localScale = Vector3.zero;
        transform.DOScale(1, _显示时间);
    }

    public void F_直接显示()
    {
        transform.DOKill();
        gameObject.SetActive(true);
        transform.localScale = new Vector3(1, 1, 1);
    }
}
