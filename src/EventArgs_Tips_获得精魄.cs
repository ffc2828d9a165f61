using BELTELIO;
using UnityEngine;

/// <summary>
/// A spirit was unlocked: its icon and name.
/// </summary>
public class EventArgs_Tips_获得精魄 : BELTELIO_EventArgs
{
    public static readonly int _EventID = 17;
    public Sprite _Sprite;
    public string _Str;

    public static void Trigger(Sprite sprite, string str)
    {
        BELTELIO_EventManager.Instance.Trigger(_EventID, new EventArgs_Tips_获得精魄 { _Sprite = sprite, _Str = str });
    }
}
