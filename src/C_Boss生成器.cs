/*
 * Spawns one boss at this object's position when Init runs, unless the prefab is missing or saved
 * data marks the boss as beaten. When the boss is beaten, the cloud teleport and chest are shown
 * directly instead. On spawn both are hidden, and death listeners show them again, with the chest
 * dropping at the death position. When _锁门 is set, every teleport area of the current map is
 * locked and marked to unlock on death. _未生成Boss and _已经关闭 let F_关闭二进墙 close the walls at most
 * once per Init, and only while a locked fight is live.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class C_Boss生成器 : MonoBehaviour, IBoss生成器
{
    public Enum_Enemy _BossName;
    public GameObject _BossPrefab;
    public C_传送区域_筋斗云_Boss _传送区域_筋斗云_Boss;

    public C_宝箱 _C_宝箱_Boss;

    public bool _锁门 = true;
    protected List<C_传送区域> _List_传送区域;

    public UnityEvent _Event_Boss已死亡;
    public UnityEvent _Event_Boss生成;
    public UnityEvent _Event_Boss死亡;
    public UnityEvent<Vector2> _Event_Boss死亡_带位置;
    private bool _未生成Boss;

    [Header("目前用于Boss未死亡,但又要更新边界的场景中使用")]
    public List<C_二进墙> _List_二进墙;
    private bool _已经关闭;

    private GameObject _BossGO;


    public void F_初始化二进墙()
    {
        if(_List_二进墙 != null && _List_二进墙.Count > 0)
        {
            foreach (var 二进墙 in _List_二进墙)
            {
                二进墙.F_接收_Boss生成器(this);
            }
        }
    }

    public virtual void Init()
    {
        // Both gates reset so every Init starts fresh.
        _未生成Boss = false;
        _已经关闭 = false;

        if (_BossPrefab == null)
        {
            _未生成Boss = true;
            Debug.LogError($"<<{_BossName}>>预制体不存在");
            return;
        }

        // Walls get this spawner before the defeated check, so they can call F_关闭二进墙 even when no
        // boss spawns; that call then returns early through _未生成Boss.
        F_初始化二进墙();

        if (MyDataManager.Instance.F_判断Boss是否已经击败((int)_BossName))
        {
            Debug.LogError($"<<{_BossName}>>已击败或不存在");
            _Event_Boss已死亡?.Invoke();

            _传送区域_筋斗云_Boss?.F_直接显示();
            _C_宝箱_Boss?.F_显示();

            _未生成Boss = true;
            return;
        }

        // A previous instance is destroyed so repeated Init calls leave a single boss.
        if (_BossGO != null)
        {
            Destroy(_BossGO);
        }
        _BossGO = Instantiate(_BossPrefab, transform.position, Quaternion.identity);
        IBoss 实例化的Boss = _BossGO.GetComponent<IBoss>();
        
        _Event_Boss生成?.Invoke();

        _传送区域_筋斗云_Boss?.F_隐藏();
        //当Boss死亡, 显示筋斗云
        实例化的Boss.F_监听Boss死亡(() =>
        {
            _Event_Boss死亡?.Invoke();

            _传送区域_筋斗云_Boss?.F_显示();
        });

        _C_宝箱_Boss?.F_隐藏();
        //带位置参数且不会UnInit的事件
        实例化的Boss.F_监听Boss死亡(pos =>
        {
            _Event_Boss死亡_带位置?.Invoke(pos);
            // 空降到位置
            _C_宝箱_Boss?.F_空降显示(pos);
        });

        _List_传送区域 = MapManager.Instance.F_得到当前地图()._List_传送区域;

        //锁门逻辑
        if (_锁门)
        {
            if(_List_传送区域 != null && _List_传送区域.Count > 0)
            {
                foreach (var 传送区域 in _List_传送区域)
                {
                    // Both flags are set so each area stays locked until the death listener below
                    // sets _已上锁_解锁 to true.
                    传送区域._已上锁 = true;
                    传送区域._已上锁_解锁 = false;
                }
                // The unlock listener is registered only when there were areas to lock.
                实例化的Boss.F_监听Boss死亡(() =>
                {
                    foreach (var 传送区域 in _List_传送区域)
                    {
                        传送区域._已上锁_解锁 = true;
                    }
                });
            }
        }
    }

    public void F_关闭二进墙()
    {
        Debug.LogWarning($"进入方法>>F_关闭二进墙");
        Debug.LogWarning($"_未生成Boss>>{_未生成Boss}");
        Debug.LogWarning($"_锁门>>{_锁门}");
        Debug.LogWarning($"_已经关闭>>{_已经关闭}");

        // Skipped when no boss was spawned, doors are not locked, or the walls already closed
        // since the last Init.
        if (_未生成Boss ||!_锁门 || _已经关闭)
        {
            return;
        }
        _已经关闭 = true;

        if (_List_二进墙 != null && _List_二进墙.Count > 0)
        {
            foreach (var 二进墙 in _List_二进墙)
            {
                二进墙.F_关闭二进墙();
            }
        }
    }

    private void OnDisable()
    {
        if (_BossGO != null)
        {
            Destroy(_BossGO);
            _BossGO = null;
        }
    }
}
