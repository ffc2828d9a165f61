using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A boss's health bar with its name, at the bottom of the screen.
/// </summary>
public class ItemUI_BossHP : MonoBehaviour
{
    public Image _Img_HP;
    public Text _Text_Name;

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
    /// Takes the enemy id's name and shows the part before the first '_', as the victory screen
    /// does.
    /// </summary>
    public void F_设置名字(string name)
    {
        _Text_Name.text = name.Split('_')[0];
    }
}
