using System;

/// <summary>
/// A map: its id (chapter = id / 100), shown name and prefab path.
/// </summary>
[Serializable]
public class DataInfo_Map
{
    public int _地图ID;
    public string _地图Name;
    public string _地图Path;
}
