using System;
using UnityEngine;

/// <summary>
/// An item from a chest: name, icon, and its effect (101 experience, 102 attack, 103 health,
/// 104 mana, 105 stamina) with the amount.
/// </summary>
[Serializable]
public class DataInfo_Porp
{
    public string _道具Name;
    public string _道具描述;
    public Sprite _道具图标;
    public int _效果ID;
    public float _效果Val;
}
