using UnityEngine;

/// <summary>
/// The main page: play stops, the in-game UI is hidden and the menu offers new game, continue and
/// new game plus.
/// </summary>
public class UIState_默认主页 : UIState_Base
{
    public override void OnEnter()
    {
        GameManager._CanPlay = false;
        GameManager._暂停游戏 = true;
        GameManager._开启时间积累 = false;
        Time.timeScale = 1f;
        // The menu reads the save first: the skill tree inside the in-game UI, built on its first
        // use here, needs the save already loaded.
        _Data._UI_MainMenu.F_显示();
        _Data._UI_InGame._可见性 = false;
        _Mono.StartCoroutine(_Data._UI_遮罩.Cor_隐藏(0.3f));
    }

    public override void OnExit()
    {
        _Data._UI_MainMenu.F_隐藏();
    }
}
