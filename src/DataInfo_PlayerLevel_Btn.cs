using System;
using System.Collections.Generic;

/// <summary>
/// A skill-tree button: its level cap and the buff added by each level (index = level - 1).
/// </summary>
[Serializable]
public class DataInfo_PlayerLevel_Btn
{
    public int _Btn_等级上限;
    public List<int> _List_BuffID = new List<int>();
}
