using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The hero's table: movement and companion values, level rows, moves (招式) and skills (技能).
/// </summary>
public class SOData_Player : ScriptableObject
{
    public int 初始等级 = 1;
    public float 正常移动速度 = 5;
    public float 蓄力移动速度 = 2;
    public float 翻滚速度 = 12;
    public int 身外身法数量 = 3;
    public float 八戒攻击力 = 10;
    /// <summary>
    /// Enemy values are multiplied by 1 + 周目 × this.
    /// </summary>
    public float 每周目敌人加成 = 0.5f;

    /// <summary>
    /// Row i is level i + 1; levels past the table use the last row.
    /// </summary>
    public List<DataInfo_Player等级> _List_等级数值 = new List<DataInfo_Player等级>();
    public MyDictionary<int, DataInfo_Player招式> _Dict_招式系数 = new MyDictionary<int, DataInfo_Player招式>();
    public MyDictionary<int, DataInfo_Player技能> _Dict_技能 = new MyDictionary<int, DataInfo_Player技能>();

    public DataInfo_Player等级 F_Get_Player_等级数值(int level)
    {
        if (_List_等级数值.Count == 0) return null;
        return _List_等级数值[Mathf.Clamp(level - 1, 0, _List_等级数值.Count - 1)];
    }

    public DataInfo_Player招式 F_Get_Player_招式系数(int 招式ID)
    {
        if (_Dict_招式系数.TryGetValue(招式ID, out var info)) return info;
        Debug.LogError($"没有招式ID>>{招式ID}");
        return null;
    }

    public DataInfo_Player技能 F_Get_Player_技能(int 技能ID)
    {
        if (_Dict_技能.TryGetValue(技能ID, out var info)) return info;
        Debug.LogError($"没有技能ID>>{技能ID}");
        return null;
    }

    public bool F_存在该ID技能(int 技能ID)
    {
        return _Dict_技能.ContainsKey(技能ID);
    }
}
