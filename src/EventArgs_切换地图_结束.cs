using BELTELIO;

/// <summary>
/// A map change ended (the new map is shown).
/// </summary>
public class EventArgs_切换地图_结束 : BELTELIO_EventArgs
{
    public static readonly int _EventID = 5;

    public static void Trigger()
    {
        BELTELIO_EventManager.Instance.Trigger(_EventID, new EventArgs_切换地图_结束());
    }
}
