using System;

/// <summary>
/// An item from a chest: name and effect (101 experience, 102 attack, 103 health,
/// 104 mana, 105 stamina) with the amount.
/// </summary>
[Serializable]
public class DataInfo_Porp
{
    public string _道具Name;
    public int _效果ID;
    public float _效果Val;
}
