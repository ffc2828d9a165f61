using BELTELIO;

/// <summary>
/// The hero respawns at the shrine.
/// </summary>
public class EventArgs_Player重生 : BELTELIO_EventArgs
{
    public static readonly int _EventID = 2;

    public static void Trigger()
    {
        BELTELIO_EventManager.Instance.Trigger(_EventID, new EventArgs_Player重生());
    }
}
