using UnityEngine;

/// <summary>
/// Play: the in-game UI is up, the hero may act, time runs and play time is counted. ESC pauses
/// and the 修行 key opens the skill tree.
/// </summary>
public class UIState_游戏InGame界面 : UIState_Base
{
    public override void OnEnter()
    {
        _Data._UI_InGame._可见性 = true;
        GameManager._CanPlay = true;
        GameManager._暂停游戏 = false;
        GameManager._开启时间积累 = true;
        Time.timeScale = 1f;
        MyInputManager.Instance._Key_Down_ESC += _Mono.F_InGame_暂停游戏;
        MyInputManager.Instance._Key_Down_修行 += F_打开修行;
    }

    public override void OnExit()
    {
        MyInputManager.Instance._Key_Down_ESC -= _Mono.F_InGame_暂停游戏;
        MyInputManager.Instance._Key_Down_修行 -= F_打开修行;
    }

    void F_打开修行()
    {
        _Data._UI_InGame._InGame_Main._UI_InGame_Main_修行.F_打开修行面板();
    }
}
