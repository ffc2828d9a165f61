/*
 * Two in-game tip banners. The 前路不通 text fades in and out when called, and the 获得精魄 image-and-text
 * tip is shown by an event, then fades in, holds and fades out by itself. All fades use unscaled
 * time, so they run while paused.
 */
using BELTELIO;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;


public class UI_InGame_Tips : UIBase
{
    [Header("Tip_前路不通")]
    [SerializeField] public CanvasGroup _CG_前路不通;
    [SerializeField] public Text _Text_前路不通;

    [Header("Tip_获得精魄")]
    [SerializeField] public CanvasGroup _CG_获得精魄;
    [SerializeField] public Image _Img_获得精魄;
    [SerializeField] public Text _Text_获得精魄;
    void Start()
    {
        _可见性 = true;
        // This group never blocks raycasts, so it cannot swallow clicks even when visible.
        _CG_前路不通.blocksRaycasts = false;
        _CG_前路不通.alpha = 0;
        _CG_获得精魄.alpha= 0;
        BELTELIO_EventManager.Instance.Subscribe(EventArgs_Tips_获得精魄._EventID, F_显示Tips_获得精魄);
    }

    public void F_显示Tips_前路不通(string str)
    {
        _可见性 = true;
        _Text_前路不通.text = str;
        _CG_前路不通.DOFade(1, 0.5f).SetUpdate(true);
    }
    public void F_隐藏Tips_前路不通()
    {
        _CG_前路不通.DOFade(0, 0.5f).SetUpdate(true);
    }

    public void F_显示Tips_获得精魄(BELTELIO_EventArgs args)
    {
        EventArgs_Tips_获得精魄 arg = (EventArgs_Tips_获得精魄)args;
        _可见性 = true;
        _Img_获得精魄.sprite = arg._Sprite;
        _Text_获得精魄.text = arg._Str;
        // Alpha is reset so each event restarts the fade: 0.5 s in, a 2 s hold, 0.5 s out.
        _CG_获得精魄.alpha = 0;
        var seq = DOTween.Sequence().SetUpdate(true);
        seq.Append(_CG_获得精魄.DOFade(1, 0.5f));
        seq.AppendInterval(2f);
        seq.Append(_CG_获得精魄.DOFade(0, 0.5f));
    }
}
