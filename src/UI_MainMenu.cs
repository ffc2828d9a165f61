using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The main page: new game, continue the save, and new game plus once the boss named by
/// Lunch._Enemy_再入轮回Boss has been beaten.
/// </summary>
public class UI_MainMenu : MonoBehaviour
{
    public Button _Btn_新的轮回, _Btn_继续, _Btn_再入轮回;
    public Text _Text_周目;

    /// <summary>
    /// One choice per showing: a second click before the screen changes is ignored.
    /// </summary>
    bool _已选择 = false;

    void Start()
    {
        _Btn_新的轮回.onClick.AddListener(() => F_选择(UIManager.Instance.F_新的轮回));
        _Btn_继续.onClick.AddListener(() => F_选择(UIManager.Instance.开始游戏));
        _Btn_再入轮回.onClick.AddListener(() => F_选择(UIManager.Instance.F_再入轮回));
    }

    void F_选择(Action action)
    {
        if (_已选择) return;
        _已选择 = true;
        AudioManager.Instance.F_Play_UISFX_点击();
        action();
    }

    /// <summary>
    /// Shows the page with the choices the save allows: continue needs a save that has been
    /// played, new game plus needs the boss beaten.
    /// </summary>
    public void F_显示()
    {
        _已选择 = false;
        gameObject.SetActive(true);
        var data = MyDataManager.Instance;
        _Btn_继续.interactable = data._Data_SL._该存档游玩时间 > 0;
        bool 可再入轮回 = data.F_判断Boss是否已经击败((int)Lunch._Enemy_再入轮回Boss);
        _Btn_再入轮回.gameObject.SetActive(可再入轮回);
        _Text_周目.text = data._Data_SL._周目 <= 1 ? "" : $"{data._Data_SL._周目}周目";
        EventSystem.current.SetSelectedGameObject(_Btn_继续.interactable ? _Btn_继续.gameObject : _Btn_新的轮回.gameObject);
    }

    public void F_隐藏()
    {
        gameObject.SetActive(false);
    }
}
