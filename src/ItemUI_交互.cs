using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An interaction prompt ("打开", ...) shown over a world position.
/// </summary>
public class ItemUI_交互 : MonoBehaviour
{
    public Text _Text;

    public bool _可见性
    {
        get { return gameObject.activeSelf; }
        set { gameObject.SetActive(value); }
    }

    public void F_SetText(string text)
    {
        _Text.text = text;
    }

    public void F_SetPos(Vector2 pos)
    {
        transform.position = Camera.main.WorldToScreenPoint(pos);
    }
}
