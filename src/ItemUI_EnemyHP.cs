using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One enemy's health bar, handed out per enemy by UI_InGame.F_Get_ItemUI_EnemyHP and kept over
/// its head.
/// </summary>
public class ItemUI_EnemyHP : MonoBehaviour
{
    public Image _Img_HP;

    public bool _可见性
    {
        get { return gameObject.activeSelf; }
        set { gameObject.SetActive(value); }
    }

    public void F_SetVal(float curr, float max)
    {
        _Img_HP.fillAmount = max > 0 ? Mathf.Clamp01(curr / max) : 0;
    }

    /// <summary>
    /// Places the bar on the screen over a world position.
    /// </summary>
    public void F_SetPos(Vector2 pos)
    {
        transform.position = Camera.main.WorldToScreenPoint(pos);
    }
}
