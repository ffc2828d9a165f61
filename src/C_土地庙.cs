using UnityEngine;

/// <summary>
/// The incense shrine (under a map's "上香点"). Its BoxCollider2D is both the area where a
/// respawning hero stands and the trigger in which the interact key burns incense.
/// </summary>
public class C_土地庙 : MonoBehaviour
{
    public BoxCollider2D _范围;
    [Header("交互提示的位置（相对土地庙）")]
    public Vector2 _交互提示偏移 = new Vector2(0, 2);

    private bool _玩家在范围内;
    private ItemUI_交互 _ItemUI_交互键;

    /// <summary>
    /// A random point inside the area (collider size around the object's position; offset,
    /// rotation and scale ignored, as C_活动范围 does).
    /// </summary>
    public Vector2 F_得到范围内随机点()
    {
        Vector2 center = transform.position;
        Vector2 halfSize = _范围.size / 2f;
        Vector2 pos1 = center - halfSize;
        Vector2 pos2 = center + halfSize;
        return new Vector2(Random.Range(pos1.x, pos2.x), Random.Range(pos1.y, pos2.y));
    }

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

    private void OnDisable()
    {
        F_玩家离开();
    }

    private void F_玩家进入()
    {
        if (_玩家在范围内) return;
        _玩家在范围内 = true;
        if (_ItemUI_交互键 == null) _ItemUI_交互键 = UIManager.Instance.F_Get_ItemUI_交互();
        _ItemUI_交互键.F_SetText("上香");
        _ItemUI_交互键.F_SetPos((Vector2)transform.position + _交互提示偏移);
        _ItemUI_交互键._可见性 = true;
        MyInputManager.Instance._Key_Down_交互 += F_上香;
    }

    private void F_玩家离开()
    {
        if (!_玩家在范围内) return;
        _玩家在范围内 = false;
        // Also runs from OnDisable while the scene is torn down: no new MyInputManager then.
        MyInputManager input = FindObjectOfType<MyInputManager>();
        if (input != null) input._Key_Down_交互 -= F_上香;
        if (_ItemUI_交互键 != null)
        {
            _ItemUI_交互键._可见性 = false;
        }
    }

    /// <summary>
    /// Saves this map as the respawn point and respawns here (GameManager.F_上香).
    /// </summary>
    public void F_上香()
    {
        if (!_玩家在范围内) return;
        if (_ItemUI_交互键 != null)
        {
            _ItemUI_交互键._可见性 = false;
        }
        GameManager.Instance.F_上香();
    }
}
