using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Level rows of the 广智 transformation and of the monkey clones.
/// </summary>
public class SOData_PlayerOther : ScriptableObject
{
    public List<DataInfo_广智等级> _List_广智等级 = new List<DataInfo_广智等级>();
    public List<DataInfo_猴子猴孙等级> _List_猴子猴孙等级 = new List<DataInfo_猴子猴孙等级>();
}
