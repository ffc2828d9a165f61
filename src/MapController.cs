/*
 * Wraps one instantiated map prefab. Init, which only runs once, finds named child transforms and
 * collects the teleport areas, enemies, temple and boss generator beneath them. MapManager then
 * shows or hides the map through F_显示 and F_隐藏, which pass the call on to every collected enemy.
 * It also asks the map for spawn positions, either by teleport index or at the temple. A teleport
 * index is a position in the sibling order of the children of 传送点.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class MapController : MonoBehaviour
{
    /// <summary>
    /// Stays -1 until Init sets it.
    /// </summary>
    private int _mMapID = -1;
    public int _MapID => _mMapID;


    private GameSceneController _GSC;
    private Transform _List_Tsf_上香点;
    private Transform _List_Tsf_传送点;
    private Transform _List_Tsf_Enemys;

    private C_土地庙 _C_土地庙;
    [HideInInspector]
    public List<C_传送区域> _List_传送区域;
    [HideInInspector]
    public int _章节ID=-1;
    private List<IEnemy> _List_Enemy;
    private IBoss生成器 _C_Boss生成器;

    private bool _已经进入初始化;
    /// <summary>
    /// Returns this so calls can chain, as MapManager does with Init(mapID).F_隐藏(); a second call
    /// logs and returns null, so a chained call on it throws NullReferenceException.
    /// </summary>
    public MapController Init(int mapID)
    {
        if (_已经进入初始化)
        {
            Debug.Log("MapController>>已经初始化！");
            return null;
        }
        _已经进入初始化 = true;
        _mMapID = mapID;

        // These child names must match exactly, since the results are used without a null check.
        _GSC = transform.Find("GameSceneController").GetComponent<GameSceneController>();

        _List_Tsf_上香点 = transform.Find("上香点");
        _List_Tsf_传送点 = transform.Find("传送点");
        _List_Tsf_Enemys = transform.Find("EnemyList");
        _List_传送区域 = new List<C_传送区域>();
        _List_Enemy = new List<IEnemy>();

        _C_土地庙 = _List_Tsf_上香点.GetComponentInChildren<C_土地庙>();
        // Only the first matching component under 上香点 is kept; either may be null, which F_Get_上香点
        // and the ?. in F_显示 allow for.
        _C_Boss生成器 = _List_Tsf_上香点.GetComponentInChildren<IBoss生成器>();

        // Only direct children are checked, so list order follows sibling order: index 0 is the
        // first child that carries a C_传送区域.
        foreach (Transform item in _List_Tsf_传送点)
        {
            if (item.TryGetComponent<C_传送区域>(out var 传送区域))
            {
                _List_传送区域.Add(传送区域);
            }
        }
        foreach (Transform item in _List_Tsf_Enemys)
        {
            if (item.TryGetComponent<IEnemy>(out var enemy))
            {
                _List_Enemy.Add(enemy);
            }
        }

        return this;
    }
    
    public MapController F_隐藏()
    {
        foreach (var item in _List_Enemy)
        {
            item.F_隐藏();
        }
        // The enemies are hidden before the root object is deactivated.
        gameObject.SetActive(false);
        return this;
    }
    public MapController F_重置()
    {
        foreach (var item in _List_Enemy)
        {
            item.F_重置();
        }
        return this;
    }
    public void F_更新边界()
    {
        _GSC.F_更新边界();
    }
    public MapController F_显示(bool Is重置)
    {
        gameObject.SetActive(true);
        _GSC.F_初始化();

        if (_章节ID > -1)
        {
            Debug.LogError("Trigger>>EventArgs_章节提示");
            EventArgs_章节提示.Trigger(_章节ID);
        }

        foreach (var item in _List_Enemy)
        {
            if (Is重置)
            {
                item.F_显示();
            }
            else
            {
                item.F_显示();
            }
        }
        // Re-enables collisions between layer 6 and layers 3 and 10; these are global Physics2D
        // settings, not per map.
        Physics2D.IgnoreLayerCollision(6, 3, false);
        Physics2D.IgnoreLayerCollision(6, 10, false);//取消和boss无碰撞
        _C_Boss生成器?.Init();
        return this;
    }

    



    public Vector2 F_Get_上香点()
    {
        if (_C_土地庙 != null)
        {
            return _C_土地庙.F_得到范围内随机点();
        }
        // Without a temple the fallback is teleport area 0, which throws if the map has none.
        return F_Get_传送点(0);
    }

    public bool F_是否存在传送点(int 传送点ID)
    {
        if (_List_传送区域 != null && 传送点ID >= 0 && _List_传送区域.Count > 传送点ID )
        {
            return true;
        }
        return false;
    }
    public Vector2 F_Get_传送点(int 传送点ID)
    {
        // Out-of-range indices throw instead of returning a default; F_是否存在传送点 lets callers check
        // first.
        if (_List_传送区域 != null && _List_传送区域.Count > 传送点ID)
        {
            return _List_传送区域[传送点ID].F_GetPlayerPos();
        }
        throw new Exception($"没有传送点<<{传送点ID}>>的传送区域");
    }
    public (int, int) F_Get传送点ID连接的_Map_传送点ID(int 传送点ID)
    {

        if (_List_传送区域 != null && _List_传送区域.Count > 传送点ID)
        {
            // Returns (destination map ID, destination teleport index) as stored on that area.
            return (_List_传送区域[传送点ID]._Next_MapID, _List_传送区域[传送点ID]._Next_传送点ID);
        }
        throw new Exception($"没有传送点<<{传送点ID}>>的传送区域");
    }

}
