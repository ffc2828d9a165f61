/*
 * Shows charge progress: the fill image takes the current/max ratio, and the bean images fade in
 * or out to show a count.
 */
using DG.Tweening;
using BELTELIO;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class C_UI_蓄力 : MonoBehaviour
{
    [SerializeField] Image _Img_实;
    [SerializeField] List<Image> _List_豆子图片;

    public GameObject _豆子锁1;
    public GameObject _豆子锁2;


    public void F_SetVal(float currVal, float maxVal)
    {
        _Img_实.fillAmount = currVal / maxVal;
    }
    public void F_Set豆子(int val)
    {
        int i = 0;

        for (; i < val; i++)
        {
            _List_豆子图片[i].DOFade(1, 0.3f);
        }

        // i carries on from val, so with val 2 and four images, images 0–1 fade in and 2–3 fade
        // out over 0.3 s.
        for (; i < _List_豆子图片.Count; i++)
        {
            _List_豆子图片[i].DOFade(0, 0.3f);
        }
    }
}
