/// <summary>
/// Anything a hit box or projectile can damage. Hits go only to targets of another faction.
/// </summary>
public interface IBeAttack
{
    int _阵营 { get; set; }
    void BeAttack(AttackInfo attackInfo);
}
