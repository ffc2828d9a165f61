using UnityEngine;

/// <summary>
/// Every clip by the name AudioManager plays it with.
/// </summary>
public class SOData_Audio : ScriptableObject
{
    public MyDictionary<string, SO_Item_Audio> _Dict_Audio = new MyDictionary<string, SO_Item_Audio>();
}
