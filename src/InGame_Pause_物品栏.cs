/*
 * Fills the pause panel's item text from the save: each held item gets one line with its name
 * looked up by ID, and an empty list shows a placeholder.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The pause panel's item list: the key items and the counts of the consumables the save holds.
/// </summary>
public class InGame_Pause_物品栏 : MonoBehaviour
{
    public Text _Text_物品;

    public void F_刷新物品栏()
    {
        MyDataManager data = MyDataManager.Instance;
        PlayerItemDataInfo sl = data._Data_SL;
        var sb = new StringBuilder();
        F_添加(sb, data, 1001, sl._获得醒酒石 ? 1 : 0);
        F_添加(sb, data, 1002, sl._获得金片 ? 1 : 0);
        F_添加(sb, data, 1003, sl._获得石之厉 ? 1 : 0);
        F_添加(sb, data, 102, sl._道具_102);
        F_添加(sb, data, 103, sl._道具_103);
        F_添加(sb, data, 104, sl._道具_104);
        F_添加(sb, data, 105, sl._道具_105);
        _Text_物品.text = sb.Length > 0 ? sb.ToString().TrimEnd('\n') : "暂无物品";
    }

    void F_添加(StringBuilder sb, MyDataManager data, int 物品ID, int 数量)
    {
        // Key items pass 1 or 0, so unheld ones and non-positive counts add nothing; a count of 3
        // reads "name x3", a count of 1 just the name.
        if (数量 <= 0) return;
        string name = data._SOData_Prop.F_Porp_ID_Get_Info(物品ID)._道具Name;
        sb.Append(数量 > 1 ? $"{name} x{数量}\n" : $"{name}\n");
    }
}
