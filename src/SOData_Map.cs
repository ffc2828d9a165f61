using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Chapter names (index = map id / 100) and the maps with their names and prefab paths.
/// </summary>
public class SOData_Map : ScriptableObject
{
    public List<string> _List_章节地图Name = new List<string>();
    public List<DataInfo_Map> _List_地图 = new List<DataInfo_Map>();

    public DataInfo_Map F_Get地图(int mapID)
    {
        return _List_地图.Find(map => map._地图ID == mapID);
    }

    /// <summary>
    /// The row's prefab path, or Assets/_03_Prefabs/Map/Map_{id}.prefab when the row gives none.
    /// </summary>
    public string F_Get地图Path(int mapID)
    {
        DataInfo_Map map = F_Get地图(mapID);
        if (map == null) Debug.LogError($"没有地图ID>>{mapID}");
        return string.IsNullOrEmpty(map?._地图Path) ? $"Assets/_03_Prefabs/Map/Map_{mapID}.prefab" : map._地图Path;
    }

    public string F_Map_ID_Get_Name(int mapID)
    {
        DataInfo_Map map = F_Get地图(mapID);
        return map == null ? mapID.ToString() : map._地图Name;
    }
}
