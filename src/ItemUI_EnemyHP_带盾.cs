/// <summary>
/// The health bar of a shielded enemy: the same bar on its own template.
/// </summary>
public class ItemUI_EnemyHP_带盾 : ItemUI_EnemyHP
{
}
