using BELTELIO;

/// <summary>
/// The hero's beans (focus points) changed.
/// </summary>
public class EventArgs_Player_豆子_Change : BELTELIO_EventArgs
{
    public static readonly int _EventID = 11;
    public int _当前Val;

    public static void Trigger(int val)
    {
        BELTELIO_EventManager.Instance.Trigger(_EventID, new EventArgs_Player_豆子_Change { _当前Val = val });
    }
}
