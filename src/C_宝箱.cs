using DG.Tweening;
using UnityEngine;

/// <summary>
/// A chest with an id (saved once opened) and the item it grants. Opened once with the interact
/// key while the hero is inside its trigger; an opened chest shows its open look after a reload.
/// A boss chest is hidden by its spawner and dropped where the boss died (F_空降显示).
/// </summary>
public class C_宝箱 : MonoBehaviour
{
    [Header("宝箱ID，用场景(id+编号)的形式，比如10101")]
    public int _宝箱ID;
    public int _物品ID;
    [Header("关着/开着的样子（子物体）")]
    public GameObject _GO_关;
    public GameObject _GO_开;
    public Vector2 _交互提示偏移 = new Vector2(0, 1.5f);
    public float _空降高度 = 4f;
    public float _空降时间 = 0.5f;

    private bool _玩家在范围内;
    private ItemUI_交互 _ItemUI_交互键;

    public bool _已开启 => MyDataManager.Instance.F_判断宝箱已开启_新(_宝箱ID);

    private void OnEnable()
    {
        F_刷新样子();
    }

    private void OnDisable()
    {
        F_玩家离开();
    }

    public void F_显示()
    {
        // A chest dropped before (boss death) stands where it landed.
        if (MyDataManager.Instance.F_TryGet空降宝箱位置(_宝箱ID, out Vector2 pos))
        {
            transform.position = pos;
        }
        gameObject.SetActive(true);
        F_刷新样子();
    }

    public void F_隐藏()
    {
        transform.DOKill();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Keeps the drop position with the save and falls in from above onto it.
    /// </summary>
    public void F_空降显示(Vector2 pos)
    {
        MyDataManager.Instance.F_保存空降宝箱位置(_宝箱ID, pos);
        transform.DOKill();
        gameObject.SetActive(true);
        F_刷新样子();
        transform.position = pos + new Vector2(0, _空降高度);
        transform.DOMove(pos, _空降时间);
    }

    public void F_刷新样子()
    {
        bool 已开启 = _已开启;
        if (_GO_关 != null) _GO_关.SetActive(!已开启);
        if (_GO_开 != null) _GO_开.SetActive(已开启);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.layer == 3)//玩家层
        {
            F_玩家进入();
        }
    }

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

    private void F_玩家进入()
    {
        if (_玩家在范围内 || _已开启) return;
        _玩家在范围内 = true;
        if (_ItemUI_交互键 == null) _ItemUI_交互键 = UIManager.Instance.F_Get_ItemUI_交互();
        _ItemUI_交互键.F_SetText("打开");
        _ItemUI_交互键.F_SetPos((Vector2)transform.position + _交互提示偏移);
        _ItemUI_交互键._可见性 = true;
        MyInputManager.Instance._Key_Down_交互 += F_开箱;
    }

    private void F_玩家离开()
    {
        if (!_玩家在范围内) return;
        _玩家在范围内 = false;
        // Also runs from OnDisable while the scene is torn down: no new MyInputManager then.
        MyInputManager input = FindObjectOfType<MyInputManager>();
        if (input != null) input._Key_Down_交互 -= F_开箱;
        if (_ItemUI_交互键 != null)
        {
            _ItemUI_交互键._可见性 = false;
        }
    }

    /// <summary>
    /// Saves the chest as opened, then grants its item (GameManager.F_开箱 saves again).
    /// </summary>
    public void F_开箱()
    {
        if (!_玩家在范围内 || _已开启) return;
        F_玩家离开();
        MyDataManager.Instance.F_打开宝箱_新(_宝箱ID);
        F_刷新样子();
        GameManager.Instance.F_开箱(_物品ID);
    }
}
