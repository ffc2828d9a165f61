using BELTELIO;

/// <summary>
/// The hero's level changed.
/// </summary>
public class EventArgs_Player_等级_Change : BELTELIO_EventArgs
{
    public static readonly int _EventID = 10;
    public int _当前Val;

    public static void Trigger(int 等级)
    {
        BELTELIO_EventManager.Instance.Trigger(_EventID, new EventArgs_Player_等级_Change { _当前Val = 等级 });
    }
}
