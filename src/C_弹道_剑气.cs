/// <summary>
/// Sword wave of the tiger vanguard; flies and hits as every projectile does.
/// </summary>
public class C_弹道_剑气 : C_弹道
{
}
