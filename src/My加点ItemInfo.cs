using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One button of the skill tree: shows its points out of its maximum and spends skill points on
/// it; when points are short it opens the "not enough" popup.
/// </summary>
public class My加点ItemInfo : MonoBehaviour
{
    public int _BtnID;
    public Button _Btn;
    public Text _Text_点数;
    /// <summary>
    /// Spell buttons stay shut until their spell is unlocked (set by the skill tree on opening).
    /// </summary>
    public bool _CanOnClick = true;

    UI_InGame_Main_修行 _修行;

    public void OnAwake()
    {
        _修行 = GetComponentInParent<UI_InGame_Main_修行>();
        _Btn.onClick.AddListener(F_加点);
    }

    public void OnShow()
    {
        MyDataManager data = MyDataManager.Instance;
        _Text_点数.text = $"{data.F_Get_BtnID_加点点数(_BtnID)}/{data.F_Get_BtnID_最大点数(_BtnID)}";
    }

    /// <summary>
    /// Spends the next level's cost. Short of points: the popup; already full: a short tip.
    /// </summary>
    public void F_加点()
    {
        if (!_CanOnClick) return;
        AudioManager.Instance.F_Play_UISFX_点击();
        if (MyDataManager.Instance.F_添加BtnID点数(_BtnID, out bool 修行点足够))
        {
            OnShow();
            _修行.F_文本提示(_BtnID);
        }
        else if (!修行点足够)
        {
            _修行.F_弹窗提示("修行点不足", _BtnID);
        }
        else
        {
            _修行.F_文字提示("已修满");
        }
    }
}
