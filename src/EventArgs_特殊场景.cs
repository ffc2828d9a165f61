using BELTELIO;

/// <summary>
/// The hero enters or leaves a special scene, where companions step aside.
/// </summary>
public class EventArgs_特殊场景 : BELTELIO_EventArgs
{
    public enum Type_EventArgs_特殊场景
    {
        默认,
        紫蛛儿,
    }

    public static readonly int _EventID = 8;
    public bool _是进入;
    public Type_EventArgs_特殊场景 _特殊场景;
}
