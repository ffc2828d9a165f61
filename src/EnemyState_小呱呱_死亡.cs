/// <summary>
/// Marks the hopper dead, hides its bar and runs the shared death sequence.
/// </summary>
public class EnemyState_小呱呱_死亡 : EnemyState_小呱呱
{
    public override void OnEnter()
    {
        _Data._Is死亡 = true;
        _Data._UI_HP._可见性 = false;
        _Mono组件.F_死亡(_Mono._BeAttack_Pos);
    }
}
