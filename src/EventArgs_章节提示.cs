using BELTELIO;

/// <summary>
/// A chapter title is to be shown: the chapter's index in SOData_Map._List_章节地图Name.
/// </summary>
public class EventArgs_章节提示 : BELTELIO_EventArgs
{
    public static readonly int _EventID = 6;
    public int _章节ID;

    public static void Trigger(int 章节ID)
    {
        BELTELIO_EventManager.Instance.Trigger(_EventID, new EventArgs_章节提示 { _章节ID = 章节ID });
    }
}
