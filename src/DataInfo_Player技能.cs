using System;
using UnityEngine;

/// <summary>
/// A spell or spirit skill: name, icon, cooldown, duration and mana cost.
/// </summary>
[Serializable]
public class DataInfo_Player技能
{
    public string _技能Name;
    public Sprite _技能图标;
    public float _冷却时间;
    public float _持续时间;
    public float _法力消耗;
}
