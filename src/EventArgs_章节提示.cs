using BELTELIO;

/// <summary>
/// A chapter title is to be shown (nothing listens yet; the chapter id is not carried).
/// </summary>
public class EventArgs_章节提示 : BELTELIO_EventArgs
{
    public static readonly int _EventID = 6;

    public static void Trigger(int 章节ID)
    {
        BELTELIO_EventManager.Instance.Trigger(_EventID, new EventArgs_章节提示());
    }
}
