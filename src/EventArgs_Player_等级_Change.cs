using BELTELIO;

/// <summary>
/// The hero's level changed; listeners read the new level from MyDataManager.
/// </summary>
public class EventArgs_Player_等级_Change : BELTELIO_EventArgs
{
    public static readonly int _EventID = 10;

    public static void Trigger()
    {
        BELTELIO_EventManager.Instance.Trigger(_EventID, new EventArgs_Player_等级_Change());
    }
}
