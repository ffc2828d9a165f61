using BELTELIO;

/// <summary>
/// A new game or a continued save starts (UIManager.开始游戏).
/// </summary>
public class EventArgs_开始游戏 : BELTELIO_EventArgs
{
    public static readonly int _EventID = 1;

    public static void Trigger()
    {
        BELTELIO_EventManager.Instance.Trigger(_EventID, new EventArgs_开始游戏());
    }
}
