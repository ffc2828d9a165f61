using BELTELIO;

/// <summary>
/// Health went below or back above the low mark.
/// </summary>
public class EventArgs_Player状态提示_生命过低 : BELTELIO_EventArgs
{
    public static readonly int _EventID = 13;
    public bool _Is过低;

    public static void Trigger(bool is过低)
    {
        BELTELIO_EventManager.Instance.Trigger(_EventID, new EventArgs_Player状态提示_生命过低 { _Is过低 = is过低 });
    }
}
