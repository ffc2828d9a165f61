using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the chapter (big map) and area (small map) names for a while after a map change.
/// </summary>
public class UI_地图提示 : MonoBehaviour
{
    public CanvasGroup _CG;
    public Text _Text_大地图名字;
    public Text _Text_小地图名字;
    public float _显示时间 = 2f;

    Sequence _Sequence;

    void Awake()
    {
        _CG.alpha = 0;
        _CG.blocksRaycasts = false;
    }

    /// <summary>
    /// Fades the names in, keeps them up for _显示时间 seconds, then fades them out. A new call
    /// replaces the one still running.
    /// </summary>
    public void F_显示地图名字(string 大地图名字, string 小地图名字)
    {
        _Text_大地图名字.text = 大地图名字;
        _Text_小地图名字.text = 小地图名字;
        _Sequence?.Kill();
        _CG.DOKill();
        _CG.alpha = 0;
        _Sequence = DOTween.Sequence().SetUpdate(true);
        _Sequence.Append(_CG.DOFade(1, 0.5f));
        _Sequence.AppendInterval(_显示时间);
        _Sequence.Append(_CG.DOFade(0, 0.5f));
    }
}
