using System;

/// <summary>
/// One line of a dialogue: who speaks (SOData_对话 speaker id) and what.
/// </summary>
[Serializable]
public class DataInfo_对话内容
{
    public int _说话人ID;
    public string _说话内容;
}
