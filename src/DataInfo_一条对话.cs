using System;
using System.Collections.Generic;

/// <summary>
/// One dialogue: its lines in order and what finishing it unlocks.
/// </summary>
[Serializable]
public class DataInfo_一条对话
{
    public Enum_对话回调事件 _对话回调事件;
    public List<DataInfo_对话内容> _对话内容 = new List<DataInfo_对话内容>();
}
