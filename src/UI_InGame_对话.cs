/*
 * Plays a dialogue in a coroutine. Each line shows its speaker's portrait and name and types its
 * text on unscaled time, and any key skips to the full line. Another key press is then needed
 * before the next line. After the last line the box fades out and the end callback runs. Starting
 * a new dialogue stops the running coroutine first.
 */
using DG.Tweening;
using BELTELIO;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UI_InGame_对话 : UIBase
{
    public Image _Img_对话框;
    public Text _Text_说话的人Name;
    public Text _Text_对话文本;
    public float _打字间隔 = 0.2f;

    Coroutine _Cor_对话;
    public void F_开始对话(DataInfo_一条对话 对话_一条对话, Action UI结束回调)
    {
        if (_Cor_对话 != null)
        {
            StopCoroutine(_Cor_对话);
        }
        _Cor_对话 = StartCoroutine(Cor_对话(对话_一条对话, UI结束回调));
    }
    public void F_关闭对话()
    {
        if (_Cor_对话 != null)
        {
            StopCoroutine(_Cor_对话);
            _Cor_对话 = null;
        }
    }
    IEnumerator Cor_对话(DataInfo_一条对话 对话_一条对话, Action UI结束回调)
    {
        var data = MyDataManager.Instance._SOData_对话;
        // Speaker 0's portrait is shown during the fade-in, while the name and text stay blank.
        _Img_对话框.sprite = data.F_得到对话框(0)._说话人头像;
        _Text_说话的人Name.text = "";
        _Text_对话文本.text = "";
        _CG.blocksRaycasts = true;
        _CG.DOFade(1, 0.3f).SetUpdate(true);

        foreach (var 对话内容 in 对话_一条对话._对话内容)
        {
            // Waiting a frame keeps the press that ended the previous line from counting again
            // here.
            yield return null;
            var 当前对话框 = data.F_得到对话框(对话内容._说话人ID);
            _Img_对话框.sprite = 当前对话框._说话人头像;
            _Text_说话的人Name.text = 当前对话框._说话人Name + ":";
            var 最终文本 = 对话内容._说话内容;
            bool canNext = false;
            // Each character waits _打字间隔 of unscaled time, so typing runs at timeScale 0; at 0.2 s
            // a 10-character line takes about 2 s. A key press only sets canNext, so the current
            // wait finishes before the loop breaks.
            for (int i = 0; i < 最终文本.Length; i++)
            {
                float timer = 0;
                while (true)
                {
                    timer += Time.unscaledDeltaTime;
                    if (timer >= _打字间隔)
                    {
                        break;
                    }
                    if (MyInputManager.Instance._QUASARELInput.QUASARELPaly.AnyKeyDown.WasPressedThisFrame())
                    {
                        canNext = true;
                    }
                    yield return null;
                }
                if (canNext)
                {
                    break;
                }
                var 当前打印文本 = 最终文本.Substring(0, i);
                _Text_对话文本.text = 当前打印文本;
            }
            _Text_对话文本.text = 最终文本;

            // Waiting a frame keeps the skip press from also counting as the advance press.
            yield return null;
            while (true)
            {
                if (MyInputManager.Instance._QUASARELInput.QUASARELPaly.AnyKeyDown.WasPressedThisFrame())
                {
                    break;
                }
                yield return null;
            }
        }
        // Cleared before the fade so a later stop or start does not target a finished coroutine.
        // The callback runs one frame after the fade-out begins.
        _Cor_对话 = null;
        _CG.blocksRaycasts = false;
        _CG.DOFade(0, 0.3f).SetUpdate(true);
        yield return null;
        UI结束回调();
    }
}
