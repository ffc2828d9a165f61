using BELTELIO;

/// <summary>
/// A map change starts (the mask covers the screen).
/// </summary>
public class EventArgs_切换地图_开始 : BELTELIO_EventArgs
{
    public static readonly int _EventID = 4;

    public static void Trigger()
    {
        BELTELIO_EventManager.Instance.Trigger(_EventID, new EventArgs_切换地图_开始());
    }
}
