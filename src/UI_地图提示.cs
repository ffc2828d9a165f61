using BELTELIO;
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
    public CanvasGroup _CG_章节;
    public Text _Text_章节名字;

    Sequence _Sequence;

    void Awake()
    {
        _CG.alpha = 0;
        _CG.blocksRaycasts = false;
        _CG_章节.alpha = 0;
        BELTELIO_EventManager.Instance.Subscribe(EventArgs_章节提示._EventID, F_显示章节名字);
    }

    /// <summary>
    /// Shows the chapter's title the first time this save enters the chapter.
    /// </summary>
    public void F_显示章节名字(BELTELIO_EventArgs args)
    {
        int 章节ID = ((EventArgs_章节提示)args)._章节ID;
        if (!MyDataManager.Instance.F_判断并保存该章节提示(章节ID)) return;
        _Text_章节名字.text = MapManager.Instance._Data_Map._List_章节地图Name[章节ID];
        F_淡入淡出(_CG_章节);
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
        _Sequence = F_淡入淡出(_CG);
    }

    private Sequence F_淡入淡出(CanvasGroup cg)
    {
        cg.DOKill();
        cg.alpha = 0;
        Sequence seq = DOTween.Sequence().SetUpdate(true);
        seq.Append(cg.DOFade(1, 0.5f));
        seq.AppendInterval(_显示时间);
        seq.Append(cg.DOFade(0, 0.5f));
        return seq;
    }
}
