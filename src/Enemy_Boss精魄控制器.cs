/*
 * Shows _Model only after the boss is recorded as beaten. Awake hides _Model and hooks it to the
 * hide, show and death events of EnemyMono组件. F_显示 raises the show event with F_重置 when the boss
 * is beaten and the hide event otherwise. F_空降显示 moves the object and raises the death event, also
 * only when the boss is beaten.
 */
using UnityEngine;

public class Enemy_Boss精魄控制器 : MonoBehaviour, IEnemy
{
    public Enum_Enemy _BossName;
    [Header("这个好像没有用,都是要的")]
    public bool _需要同步位置;
    public GameObject _Model;


    EnemyMono组件 _Mono组件;
    private void Awake()
    {
        _Mono组件 = GetComponent<EnemyMono组件>();
        _Model.SetActive(false);
        _Mono组件._Event_Evemy隐藏 += () => _Model.SetActive(false);
        _Mono组件._Event_Evemy显示 += _ => _Model.SetActive(true);
        _Mono组件._Event_Evemy死亡 += () => _Model.SetActive(true);
    }
    private void Start()
    {

    }

    public void F_隐藏()
    {
        _Mono组件._Event_Evemy隐藏.Invoke();
    }

    public void F_显示()
    {
        if (MyDataManager.Instance.F_判断Boss是否已经击败((int)_BossName))
        {
            _Mono组件._Event_Evemy显示.Invoke(F_重置);
        }
        else
        {
            _Mono组件._Event_Evemy隐藏.Invoke();
        }
    }

    public void F_空降显示(Vector2 pos)
    {
        if (MyDataManager.Instance.F_判断Boss是否已经击败((int)_BossName))
        {
            this.transform.position = pos;
            _Mono组件._Event_Evemy死亡.Invoke();

        }

    }

    public void F_重置()
    { }

}
