using System;

/// <summary>
/// Permanent bonuses the hero got from items.
/// </summary>
[Serializable]
public class PlayerBuffInfo
{
    public float _攻击力;
    public float _生命值;
    public float _法力值;
    public float _气力值;
}
