/// <summary>
/// An entry of a map's EnemyList: the map hides, shows and resets it.
/// </summary>
public interface IEnemy
{
    void F_隐藏();
    void F_显示();
    void F_重置();
}
