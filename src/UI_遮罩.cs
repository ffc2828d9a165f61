using System.Collections;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// The black cover drawn over everything while a map or the main page is being switched.
/// </summary>
public class UI_遮罩 : MonoBehaviour
{
    public CanvasGroup _CG;

    void Awake()
    {
        _CG.alpha = 0;
        _CG.blocksRaycasts = false;
    }

    /// <summary>
    /// Fades the cover in and waits until it is fully on. Runs on real time, so it works while the
    /// game is paused.
    /// </summary>
    public IEnumerator Cor_显示(float time)
    {
        _CG.DOKill();
        _CG.blocksRaycasts = true;
        _CG.DOFade(1, time).SetUpdate(true);
        yield return new WaitForSecondsRealtime(time);
        _CG.alpha = 1;
    }

    /// <summary>
    /// Fades the cover out and waits until it is gone.
    /// </summary>
    public IEnumerator Cor_隐藏(float time)
    {
        _CG.DOKill();
        _CG.DOFade(0, time).SetUpdate(true);
        yield return new WaitForSecondsRealtime(time);
        _CG.alpha = 0;
        _CG.blocksRaycasts = false;
    }
}
