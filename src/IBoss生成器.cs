/// <summary>
/// The boss spawner of a map; MapController calls Init each time the map is shown.
/// </summary>
public interface IBoss生成器
{
    void Init();
}
