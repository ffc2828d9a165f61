using UnityEngine;

/// <summary>
/// Base of the in-game panels that show and hide through one CanvasGroup.
/// </summary>
public class UIBase : MonoBehaviour
{
    public CanvasGroup _CG;

    bool _m可见性;
    /// <summary>
    /// Shows or hides the panel at once: alpha, interaction and raycasts together.
    /// </summary>
    public bool _可见性
    {
        get { return _m可见性; }
        set
        {
            _m可见性 = value;
            _CG.alpha = value ? 1 : 0;
            _CG.interactable = value;
            _CG.blocksRaycasts = value;
        }
    }
}
