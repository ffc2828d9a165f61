/// <summary>
/// Data for the hopper; all values come from the base constructor.
/// </summary>
public class Enemy_StateData_小呱呱 : Enemy_StateData_Base<EnemyAI_小呱呱, EnemyState_小呱呱, Enemy_StateData_小呱呱>
{
    public Enemy_StateData_小呱呱(EnemyAI_小呱呱 mono) : base(mono)
    {
    }
}
