using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The rental cloud: once unlocked, its key opens the list of every map the save has burnt incense
/// in; choosing one travels there through GameManager.F_上香. The key or ESC closes it.
/// </summary>
public class ItemUI_出租云 : MonoBehaviour
{
    public GameObject _GO_面板;
    public Transform _Tsf_列表;
    /// <summary>
    /// Inactive template of one map's button; copies are named "Btn_出租云_&lt;mapID&gt;".
    /// </summary>
    public Button _Btn_地图模板;
    public Button _Btn_关闭;

    bool _打开中 = false;
    readonly List<Button> _List_Btn = new List<Button>();

    void Start()
    {
        _GO_面板.SetActive(false);
        _Btn_关闭.onClick.AddListener(F_关闭);
        MyInputManager.Instance._Key_Down_出租云 += F_切换;
    }

    void F_切换()
    {
        if (_打开中) F_关闭();
        else F_打开();
    }

    /// <summary>
    /// Only during play and once unlocked. Play and time stop while the list is open.
    /// </summary>
    public void F_打开()
    {
        if (_打开中 || !GameManager._CanPlay) return;
        PlayerItemDataInfo sl = MyDataManager.Instance._Data_SL;
        if (!sl._解锁_出租云) return;
        foreach (var old in _List_Btn)
        {
            old.gameObject.SetActive(false);
            Destroy(old.gameObject);
        }
        _List_Btn.Clear();
        foreach (int mapID in sl._List_所有上香的地图ID)
        {
            MapManager.Instance.F_传入地图ID获得大小地图名字(mapID, out string 大地图名字, out string 小地图名字);
            Button btn = Instantiate(_Btn_地图模板, _Tsf_列表);
            btn.name = $"Btn_出租云_{mapID}";
            btn.GetComponentInChildren<Text>(true).text = $"{大地图名字}·{小地图名字}";
            int id = mapID;
            btn.onClick.AddListener(() => F_前往(id));
            btn.gameObject.SetActive(true);
            _List_Btn.Add(btn);
        }
        _GO_面板.SetActive(true);
        _打开中 = true;
        GameManager._CanPlay = false;
        Time.timeScale = 0f;
        MyInputManager.Instance._Key_Down_ESC += F_关闭;
        EventSystem.current.SetSelectedGameObject(_List_Btn.Count > 0 ? _List_Btn[0].gameObject : _Btn_关闭.gameObject);
    }

    public void F_关闭()
    {
        if (!_打开中) return;
        _打开中 = false;
        _GO_面板.SetActive(false);
        MyInputManager.Instance._Key_Down_ESC -= F_关闭;
        EventSystem.current.SetSelectedGameObject(null);
        GameManager._CanPlay = true;
        Time.timeScale = 1f;
    }

    void F_前往(int mapID)
    {
        AudioManager.Instance.F_Play_UISFX_点击();
        F_关闭();
        GameManager.Instance.F_上香(mapID);
    }
}
