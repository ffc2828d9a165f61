using BELTELIO;

/// <summary>
/// Incense was burnt at a shrine: the names of the chapter and map, and whether to show the tip.
/// </summary>
public class EventArgs_上香 : BELTELIO_EventArgs
{
    public static readonly int _EventID = 3;
    public string _大地图名字;
    public string _小地图名字;
    public bool _需要提示;

    public static void Trigger(string bigMapName, string smallMapName, bool 需要提示)
    {
        BELTELIO_EventManager.Instance.Trigger(_EventID, new EventArgs_上香 { _大地图名字 = bigMapName, _小地图名字 = smallMapName, _需要提示 = 需要提示 });
    }
}
