using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The skill tree's spirit choice: one button per spirit, shown once unlocked; a click makes it
/// the spirit the 精魄 key summons.
/// </summary>
public class My修行_精魄选择 : MonoBehaviour
{
    public List<int> _List_精魄ID;
    public List<Button> _List_Btn_精魄;
    public GameObject _GO_精魄列表;
    public Text _Text_当前精魄;

    void Awake()
    {
        for (int i = 0; i < _List_Btn_精魄.Count; i++)
        {
            int id = _List_精魄ID[i];
            _List_Btn_精魄[i].onClick.AddListener(() => F_选择精魄(id));
        }
        _GO_精魄列表.SetActive(false);
    }

    public void F_打开修行面板()
    {
        _GO_精魄列表.SetActive(true);
        F_刷新();
    }

    /// <summary>
    /// The list is closed with the page, so its buttons cannot be pressed while it is hidden.
    /// </summary>
    public void F_关闭修行()
    {
        _GO_精魄列表.SetActive(false);
    }

    void F_选择精魄(int id)
    {
        PlayerItemDataInfo sl = MyDataManager.Instance._Data_SL;
        if (!(sl._Dict_精魄解锁状态.TryGetValue(id, out bool 解锁) && 解锁)) return;
        AudioManager.Instance.F_Play_UISFX_点击();
        sl._当前使用精魄 = id;
        F_刷新();
    }

    void F_刷新()
    {
        PlayerItemDataInfo sl = MyDataManager.Instance._Data_SL;
        SOData_Player player = MyDataManager.Instance._SOData_Player;
        for (int i = 0; i < _List_Btn_精魄.Count; i++)
        {
            int id = _List_精魄ID[i];
            bool 解锁 = sl._Dict_精魄解锁状态.TryGetValue(id, out bool b) && b;
            _List_Btn_精魄[i].gameObject.SetActive(解锁);
            _List_Btn_精魄[i].GetComponentInChildren<Text>(true).text = player.F_Get_Player_技能(id)._技能Name;
        }
        bool 有精魄 = sl._Dict_精魄解锁状态.TryGetValue(sl._当前使用精魄, out bool 当前解锁) && 当前解锁;
        _Text_当前精魄.text = 有精魄 ? $"当前精魄：{player.F_Get_Player_技能(sl._当前使用精魄)._技能Name}" : "尚无精魄";
    }
}
