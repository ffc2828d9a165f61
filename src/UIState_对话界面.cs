using System;
using UnityEngine;

/// <summary>
/// Dialogue: play and time stop while UI_InGame_对话 types out the entry of _下一个对话ID. At its
/// end the dialogue's unlock runs (GameManager.F_对话结束回调), the game screen comes back and the
/// caller's callback runs.
/// </summary>
public class UIState_对话界面 : UIState_Base
{
    public override void OnEnter()
    {
        GameManager._CanPlay = false;
        Time.timeScale = 0f;
        _Data._UI_InGame._可见性 = true;

        int 对话ID = _Data._下一个对话ID;
        Action 对话回调 = _Data._下一个对话回调;
        _Data._下一个对话回调 = null;
        DataInfo_一条对话 对话 = MyDataManager.Instance._SOData_对话.F_得到一条对话(对话ID);
        if (对话 == null)
        {
            _Mono.ChangeState(Enum_UIState.游戏主界面, false);
            对话回调?.Invoke();
            return;
        }

        _Data._UI_InGame._UI_InGame_对话.F_开始对话(对话, () =>
        {
            GameManager.Instance.F_对话结束回调(对话ID, (int)对话._对话回调事件);
            // The game screen is asked for before the callback, so a dialogue the callback starts
            // comes after it instead of being cut short by it.
            _Mono.ChangeState(Enum_UIState.游戏主界面, false);
            对话回调?.Invoke();
        });
    }
}
