/// <summary>
/// Screens of UIManager's state machine.
/// </summary>
public enum Enum_UIState
{
    默认主页,
    切换地图,
    游戏主界面,
    游戏暂停界面,
    对话界面,
}
