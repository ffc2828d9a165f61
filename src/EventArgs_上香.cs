using BELTELIO;

/// <summary>
/// Incense was burnt at a shrine. Listeners only need the moment; the names are not carried.
/// </summary>
public class EventArgs_上香 : BELTELIO_EventArgs
{
    public static readonly int _EventID = 3;

    public static void Trigger(string bigMapName, string smallMapName, bool 需要提示)
    {
        BELTELIO_EventManager.Instance.Trigger(_EventID, new EventArgs_上香());
    }
}
