/*
 * Looks up skill-tree buttons and buffs by id in two serialized dictionaries, logging an error and
 * returning null for an unknown id. The button lookup also backs F_Get_BtnID_最大点数, which turns a
 * missing button into 0 points.
 */
using UnityEngine;

/// <summary>
/// The skill tree: buttons (each a list of buffs, one per level) and the buffs.
/// </summary>
public class SOData_PlayerLevel : ScriptableObject
{
    public MyDictionary<int, DataInfo_PlayerLevel_Btn> _Dict_PlayerLevel_Info_Btn = new MyDictionary<int, DataInfo_PlayerLevel_Btn>();
    public MyDictionary<int, DataInfo_PlayerLevel_Buff> _Dict_PlayerLevel_Info_Buff = new MyDictionary<int, DataInfo_PlayerLevel_Buff>();

    public int F_Get_BtnID_最大点数(int btnID)
    {
        DataInfo_PlayerLevel_Btn btn = F_Geto_PlayerLevel_Btn(btnID);
        // The cap is the smaller of the button's level limit and the length of its buff list, so a
        // button can never take more points than it has buffs. For example, a limit of 5 with 3
        // buffs gives 3.
        return btn == null ? 0 : Mathf.Min(btn._Btn_等级上限, btn._List_BuffID.Count);
    }

    public DataInfo_PlayerLevel_Btn F_Geto_PlayerLevel_Btn(int btnID)
    {
        if (_Dict_PlayerLevel_Info_Btn.TryGetValue(btnID, out var btn)) return btn;
        Debug.LogError($"没有加点按钮ID>>{btnID}");
        return null;
    }

    public DataInfo_PlayerLevel_Buff F_Geto_PlayerLevel_Buff(int buffID)
    {
        if (_Dict_PlayerLevel_Info_Buff.TryGetValue(buffID, out var buff)) return buff;
        Debug.LogError($"没有加点BuffID>>{buffID}");
        return null;
    }
}
