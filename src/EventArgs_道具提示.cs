using BELTELIO;

/// <summary>
/// An item was obtained from a chest.
/// </summary>
public class EventArgs_道具提示 : BELTELIO_EventArgs
{
    public static readonly int _EventID = 7;
    public DataInfo_Porp _Prop;

    public static void Trigger(DataInfo_Porp prop)
    {
        BELTELIO_EventManager.Instance.Trigger(_EventID, new EventArgs_道具提示 { _Prop = prop });
    }
}
