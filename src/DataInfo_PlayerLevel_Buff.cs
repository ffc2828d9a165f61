using System;

/// <summary>
/// A skill-tree buff: the value each level adds, the points a level costs and its description.
/// </summary>
[Serializable]
public class DataInfo_PlayerLevel_Buff
{
    public float _每一级数值;
    public int _每一级消耗点数 = 1;
    public string _升级描述;
}
