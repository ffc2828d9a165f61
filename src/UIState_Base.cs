using BELTELIO;

/// <summary>
/// Base of the five UI screens that UIManager's state machine runs. States have no Update of their
/// own: timed work runs as coroutines on the UIManager.
/// </summary>
public class UIState_Base : BELTELIO_State<UIState_Base, UIStateData>
{
    public UIManager _Mono
    {
        get { return _Data._Mono; }
    }

    /// <summary>
    /// Only screens that can go back to the main page override this; elsewhere it does nothing.
    /// </summary>
    public virtual void F_InGame_返回主页()
    {
    }
}
