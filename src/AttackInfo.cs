using UnityEngine;

/// <summary>
/// One hit handed to IBeAttack.BeAttack. A class, so a handler that raises atk_生命 changes the
/// value the caller sees.
/// </summary>
public class AttackInfo
{
    public float atk_生命;
    public float atk_僵直;
    public float atk_击退力度;
    public bool atk_有僵直;
    public Vector2 atk_Pos;
}
