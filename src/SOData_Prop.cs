using UnityEngine;

/// <summary>
/// Chest items by item id.
/// </summary>
public class SOData_Prop : ScriptableObject
{
    public MyDictionary<int, DataInfo_Porp> _Dict_Prop = new MyDictionary<int, DataInfo_Porp>();

    /// <summary>
    /// Null for an unknown id.
    /// </summary>
    public DataInfo_Porp F_Porp_ID_Get_Info(int 物品ID)
    {
        return _Dict_Prop.TryGetValue(物品ID, out var prop) ? prop : null;
    }
}
