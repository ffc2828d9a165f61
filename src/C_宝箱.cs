using DG.Tweening;
using UnityEngine;

/// <summary>
/// A chest with an id (saved once opened) and the item it grants. Opened once with the interact
/// key while the hero is inside its trigger; an opened chest shows its open look after a reload.
/// A boss chest is hidden by its spawner and dropped where the boss died (F_空降显示).
/// </summary>
public class C_宝箱 : C_交互区域
{
    [Header("宝箱ID，用场景(id+编号)的形式，比如10101")]
    public int _宝箱ID;
    public int _物品ID;
    [Header("关着/开着的样子（子物体）")]
    public GameObject _GO_关;
    public GameObject _GO_开;
    public float _空降高度 = 4f;
    public float _空降时间 = 0.5f;

    public bool _已开启 => MyDataManager.Instance.F_判断宝箱已开启_新(_宝箱ID);

    protected override string _提示文本
    {
        get { return "打开"; }
    }

    protected override bool _可交互
    {
        get { return !_已开启; }
    }

    private void OnEnable()
    {
        F_刷新样子();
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

    /// <summary>
    /// Saves the chest as opened, then grants its item (GameManager.F_开箱 saves again).
    /// </summary>
    protected override void F_交互()
    {
        F_玩家离开();
        MyDataManager.Instance.F_打开宝箱_新(_宝箱ID);
        F_刷新样子();
        GameManager.Instance.F_开箱(_物品ID);
    }
}
