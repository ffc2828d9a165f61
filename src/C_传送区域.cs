using UnityEngine;

/// <summary>
/// A teleport area of a map (a child of "传送点"; its index there is its 传送点ID). The hero
/// entering it travels to _Next_MapID at that map's point _Next_传送点ID. While locked and not
/// unlocked it refuses and shows the 前路不通 tip instead.
/// </summary>
public class C_传送区域 : MonoBehaviour
{
    public int _Next_MapID = -1;
    public int _Next_传送点ID = -1;

    [Header("上锁（Boss生成器会设置）")]
    public bool _已上锁 = false;
    public bool _已上锁_解锁 = false;

    [Header("从别处传送到这里时玩家站的位置（不要放在触发区域里）")]
    public Transform _Tsf_PlayerPos;

    /// <summary>
    /// True from the hero's entry until the hero leaves or the area is disabled, so several hero
    /// colliders or a stay message do not travel twice.
    /// </summary>
    protected bool _玩家在区域内;
    protected bool _显示中_前路不通;
    /// <summary>
    /// The hero came in while travel was paused (a map change still running): tried again while he
    /// stays.
    /// </summary>
    protected bool _等待传送;

    public bool _可以传送 => !_已上锁 || _已上锁_解锁;

    /// <summary>
    /// Where a hero arriving at this point stands.
    /// </summary>
    public Vector2 F_GetPlayerPos()
    {
        if (_Tsf_PlayerPos != null)
        {
            return _Tsf_PlayerPos.position;
        }
        return transform.position;
    }

    protected virtual void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.layer != 3) return;//玩家层
        if (_玩家在区域内) return;
        _玩家在区域内 = true;
        F_玩家进入();
    }

    protected virtual void OnTriggerStay2D(Collider2D collision)
    {
        if (_等待传送 && collision.gameObject.layer == 3)
        {
            F_玩家进入();
        }
    }

    protected virtual void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.layer != 3) return;
        _玩家在区域内 = false;
        _等待传送 = false;
        F_隐藏前路不通();
    }

    /// <summary>
    /// The map is hidden: the tip goes.
    /// </summary>
    protected virtual void OnDisable()
    {
        _玩家在区域内 = false;
        _等待传送 = false;
        F_隐藏前路不通();
    }

    /// <summary>
    /// Travels, or shows 前路不通 while locked.
    /// </summary>
    void F_玩家进入()
    {
        _等待传送 = false;
        if (!_可以传送)
        {
            _显示中_前路不通 = true;
            UIManager.Instance.F_显示Tips("前路不通");
            return;
        }
        if (!GameManager._Can传送)
        {
            _等待传送 = true;
            return;
        }
        if (_Next_MapID < 0 || _Next_传送点ID < 0)
        {
            Debug.LogError($"{name}>>没有设置下一个地图或传送点");
            return;
        }
        UIManager.Instance.F_通过传送区域切换场景(_Next_MapID, _Next_传送点ID);
    }

    void F_隐藏前路不通()
    {
        if (_显示中_前路不通)
        {
            _显示中_前路不通 = false;
            UIManager.Instance.F_隐藏Tips();
        }
    }
}
