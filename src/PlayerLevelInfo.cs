using System;

/// <summary>
/// Skill-tree points: the levels put on each button and the points spent on them.
/// </summary>
[Serializable]
public class PlayerLevelInfo
{
    public MyDictionary<int, int> _Dict_BtnID_点数 = new MyDictionary<int, int>();
    public int _已用技能点数;

    public int F_Get_BtnID_加点点数(int btnID)
    {
        return _Dict_BtnID_点数.TryGetValue(btnID, out int 点数) ? 点数 : 0;
    }

    /// <summary>
    /// One more level on the button; the level's cost is counted as spent.
    /// </summary>
    public void F_添加点数(int btnID)
    {
        _已用技能点数 += MyDataManager.Instance.F_得到下一级所需消耗点数(btnID);
        _Dict_BtnID_点数[btnID] = F_Get_BtnID_加点点数(btnID) + 1;
    }

    public void F_重置()
    {
        _Dict_BtnID_点数.Clear();
        _已用技能点数 = 0;
    }
}
