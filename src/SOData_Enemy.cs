using UnityEngine;

/// <summary>
/// Enemy base values by enemy id (Enum_Enemy) and enemy moves by move id.
/// </summary>
public class SOData_Enemy : ScriptableObject
{
    public MyDictionary<int, DataInfo_Enemy基础数值> _Dict_基础数值 = new MyDictionary<int, DataInfo_Enemy基础数值>();
    public MyDictionary<int, DataInfo_Enemy招式数值> _Dict_招式数值 = new MyDictionary<int, DataInfo_Enemy招式数值>();

    public DataInfo_Enemy基础数值 F_基础数值(int enemyID)
    {
        if (_Dict_基础数值.TryGetValue(enemyID, out var info)) return info;
        Debug.LogError($"没有敌人ID>>{enemyID}");
        return null;
    }

    public DataInfo_Enemy招式数值 F_招式数值(int 招式ID)
    {
        if (_Dict_招式数值.TryGetValue(招式ID, out var info)) return info;
        Debug.LogError($"没有敌人招式ID>>{招式ID}");
        return null;
    }
}
