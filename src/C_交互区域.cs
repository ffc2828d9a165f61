using UnityEngine;

/// <summary>
/// A trigger the hero uses with the interact key (shrine, chest): while the hero is inside, the
/// prompt shows over the object and the key calls F_交互.
/// </summary>
public abstract class C_交互区域 : MonoBehaviour
{
    [Header("交互提示的位置（相对物体）")]
    public Vector2 _交互提示偏移 = new Vector2(0, 2);

    private bool _玩家在范围内;
    private ItemUI_交互 _ItemUI_交互键;
    private MyInputManager _Input;

    protected abstract string _提示文本 { get; }

    protected virtual bool _可交互
    {
        get { return true; }
    }

    protected abstract void F_交互();

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.layer == 3)//玩家层
        {
            F_玩家进入();
        }
    }

    /// <summary>
    /// A hero already inside when the map is shown again (respawn) may get no enter message.
    /// </summary>
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (!_玩家在范围内 && collision.gameObject.layer == 3)
        {
            F_玩家进入();
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.layer == 3)
        {
            F_玩家离开();
        }
    }

    protected virtual void OnDisable()
    {
        F_玩家离开();
    }

    private void F_玩家进入()
    {
        if (_玩家在范围内 || !_可交互) return;
        _玩家在范围内 = true;
        if (_ItemUI_交互键 == null) _ItemUI_交互键 = UIManager.Instance.F_Get_ItemUI_交互();
        _ItemUI_交互键.F_SetText(_提示文本);
        _ItemUI_交互键.F_SetPos((Vector2)transform.position + _交互提示偏移);
        _ItemUI_交互键._可见性 = true;
        _Input = MyInputManager.Instance;
        _Input._Key_Down_交互 += F_交互;
    }

    /// <summary>
    /// Also runs from OnDisable while the scene is torn down: it unsubscribes from the input
    /// manager it subscribed to rather than looking one up.
    /// </summary>
    protected void F_玩家离开()
    {
        if (!_玩家在范围内) return;
        _玩家在范围内 = false;
        _Input._Key_Down_交互 -= F_交互;
        _ItemUI_交互键._可见性 = false;
    }
}
