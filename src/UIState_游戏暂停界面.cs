using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Pause: time stops, the pause panel shows the save's play time and items. Continue (or ESC)
/// returns to the game; 返回主页 saves, drops the cached maps (the next start builds them afresh) and
/// goes back to the main page behind the mask.
/// </summary>
public class UIState_游戏暂停界面 : UIState_Base
{
    bool _返回主页中 = false;

    UI_InGame_Pause _Pause
    {
        get { return _Data._UI_InGame._UI_InGame_Pause; }
    }

    public override void OnEnter()
    {
        _返回主页中 = false;
        GameManager._暂停游戏 = true;
        Time.timeScale = 0f;
        _Pause.gameObject.SetActive(true);
        _Pause._可见性 = true;
        _Pause.F_显示当前存档时间(MyDataManager.Instance._Data_SL._该存档游玩时间);
        _Pause._InGame_Pause_物品栏.F_刷新物品栏();
        EventSystem.current.SetSelectedGameObject(_Pause._Btn_继续游戏.gameObject);
        MyInputManager.Instance._Key_Down_ESC += _Mono.F_InGame_继续游戏;
    }

    public override void OnExit()
    {
        MyInputManager.Instance._Key_Down_ESC -= _Mono.F_InGame_继续游戏;
        EventSystem.current.SetSelectedGameObject(null);
        if (_返回主页中)
        {
            _Mono.StartCoroutine(Cor_返回主页());
        }
        else
        {
            F_关闭面板();
        }
    }

    /// <summary>
    /// Asks UIManager to wait for this exit: the main page comes only once the mask covers the
    /// game and the save is written.
    /// </summary>
    public override void F_InGame_返回主页()
    {
        if (_返回主页中) return;
        _返回主页中 = true;
        _Mono.ChangeState(Enum_UIState.默认主页, true);
    }

    IEnumerator Cor_返回主页()
    {
        yield return _Data._UI_遮罩.Cor_显示(0.3f);
        F_关闭面板();
        MyDataManager.Instance.F_保存数据();
        MapManager.Instance.F_清空地图缓存();
        _返回主页中 = false;
        _Data._Exit结束 = true;
    }

    void F_关闭面板()
    {
        _Pause._可见性 = false;
        _Pause.gameObject.SetActive(false);
        GameManager._暂停游戏 = false;
    }
}
