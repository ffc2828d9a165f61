using BELTELIO;
using UnityEngine;

/// <summary>
/// A short tip shown over the hero (e.g. out of stamina).
/// </summary>
public class EventArgs_Player状态提示 : BELTELIO_EventArgs
{
    public static readonly int _EventID = 12;
    public string _Tips;
    public Transform _Tsf_PlayerUI;

    public static void Trigger(string tips, Transform tsf_PlayerUI)
    {
        BELTELIO_EventManager.Instance.Trigger(_EventID, new EventArgs_Player状态提示 { _Tips = tips, _Tsf_PlayerUI = tsf_PlayerUI });
    }
}
