using System;

/// <summary>
/// Values of the 广智 transformation at one level.
/// </summary>
[Serializable]
public class DataInfo_广智等级
{
    public float _生命;
    public float _气势;
    public float _攻击;
}
