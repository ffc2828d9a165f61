using BELTELIO;

/// <summary>
/// Health of the 广智 form: current and maximum (Trigger's middle value, a tween time, is unused).
/// </summary>
public class EventArgs_Player_化形_生命_Change : BELTELIO_EventArgs
{
    public static readonly int _EventID = 14;
    public float _当前Val;
    public float _最大Val;

    public static void Trigger(float curr, float 过渡时间, float max)
    {
        BELTELIO_EventManager.Instance.Trigger(_EventID, new EventArgs_Player_化形_生命_Change { _当前Val = curr, _最大Val = max });
    }
}
