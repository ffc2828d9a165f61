/*
 * Victory screen. F_显示得胜 fills in the boss name, play time and cycle count. A coroutine then slows
 * time to 0.15 while the panel fades in, freezes time after 1.75 real seconds, and needs two key
 * presses before it restores play and invokes the callback.
 */
using DG.Tweening;
using BELTELIO;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_InGame_得胜 : UIBase
{
    public Text _Text_Name;
    public Text _Text_用时;
    public Text _Text_游戏周目;
    private void Start()
    {
        _CG.alpha = 0;
        _CG.blocksRaycasts = false;
    }
    public void F_显示得胜(Enum_Enemy boss, Action action)
    {
        // Shows the enum name up to its first underscore: a value named A_B shows A.
        _Text_Name.text = $"{boss.ToString().Split('_')[0]}";
        _Text_用时.gameObject.SetActive(true);
        float time = MyDataManager.Instance._Data_SL._该存档游玩时间;
        int minutes = (int)(time / 60);

        float seconds = time - minutes * 60;

        _Text_用时.text = $"用时:{minutes}分{seconds.ToString("00.00")}秒";

        if (MyDataManager.Instance._Data_SL._周目 <= 1)
        {
            _Text_游戏周目.text = "";
        }
        else
        {
            _Text_游戏周目.text = $"{MyDataManager.Instance._Data_SL._周目}周目";
        }
        StartCoroutine(Cor_显示得胜(action));
    }

    private IEnumerator Cor_显示得胜(Action action)
    {
        GameManager._CanPlay = false;
        _CG.blocksRaycasts = true;
        Time.timeScale = 0.15f;
        _CG.DOFade(1, 0.25f).SetUpdate(true);

        // Real-time wait, because scaled time is slowed here and stopped next.
        yield return new WaitForSecondsRealtime(1.75f);
        Time.timeScale = 0f;
        // The first press ends this loop; a second press in the loop below closes the screen.
        while (true)
        {
            if (MyInputManager.Instance._QUASARELInput.QUASARELPaly.AnyKeyDown.WasPressedThisFrame())
            {
                break;
            }
            yield return new WaitForEndOfFrame();
        }

        yield return new WaitForEndOfFrame();

        while (true)
        {
            if (MyInputManager.Instance._QUASARELInput.QUASARELPaly.AnyKeyDown.WasPressedThisFrame())
            {

                // Restores play and time before fading out, since the fade uses unscaled time
                // either way.
                GameManager._CanPlay = true;
                Time.timeScale = 1f;
                _CG.DOFade(0, 0.25f).SetUpdate(true);
                _CG.blocksRaycasts = false;
                break;
            }
            yield return new WaitForEndOfFrame();
        }
        // The callback runs after play is restored; a null callback is skipped.
        action?.Invoke();
    }
}
