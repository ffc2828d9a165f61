using System;

/// <summary>
/// Values of a monkey clone at one level.
/// </summary>
[Serializable]
public class DataInfo_猴子猴孙等级
{
    public float _生命;
    public float _攻击;
}
