/// <summary>
/// State names of the enemy, boss and companion state machines.
/// </summary>
public enum EnemyStateName_Type
{
    站立,
    散步,
    追击,
    攻击,
    受击,
    死亡,
    飞升,
}
