using System;

/// <summary>
/// Base values of one enemy (SOData_Enemy, by Enum_Enemy id).
/// </summary>
[Serializable]
public class DataInfo_Enemy基础数值
{
    public float _生命值;
    public float _攻击力;
    public float _僵直上限;
    public float _僵直增幅;
    public float _僵直数值;
    public float _击杀经验值;
    public float _站立时间_x;
    public float _站立时间_y;
    public float _追击时间_x;
    public float _追击时间_y;
}
