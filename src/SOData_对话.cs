using UnityEngine;

/// <summary>
/// Dialogues by id (Enum_对话) and speakers by id; speaker 0 is the hero.
/// </summary>
public class SOData_对话 : ScriptableObject
{
    public MyDictionary<int, DataInfo_一条对话> _Dict_对话 = new MyDictionary<int, DataInfo_一条对话>();
    public MyDictionary<int, DataInfo_对话框> _Dict_对话框 = new MyDictionary<int, DataInfo_对话框>();

    public DataInfo_一条对话 F_得到一条对话(int 对话ID)
    {
        if (_Dict_对话.TryGetValue(对话ID, out var 对话)) return 对话;
        Debug.LogError($"没有对话ID>>{对话ID}");
        return null;
    }

    public DataInfo_对话框 F_得到对话框(int 说话人ID)
    {
        if (_Dict_对话框.TryGetValue(说话人ID, out var 对话框)) return 对话框;
        Debug.LogError($"没有说话人ID>>{说话人ID}");
        return null;
    }
}
