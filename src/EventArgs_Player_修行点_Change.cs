using BELTELIO;

/// <summary>
/// The skill points left changed.
/// </summary>
public class EventArgs_Player_修行点_Change : BELTELIO_EventArgs
{
    public static readonly int _EventID = 9;
    public int _当前Val;

    public static void Trigger(int val)
    {
        BELTELIO_EventManager.Instance.Trigger(_EventID, new EventArgs_Player_修行点_Change { _当前Val = val });
    }
}
