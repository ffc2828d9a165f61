/*
 * Singleton that instantiates map prefabs through Addressables, caches up to five of them in a
 * queue and tracks the one being shown. F_实例化地图 must finish before F_加载地图_To_传送点 or F_加载地图_To_上香点
 * can find a map; if the map is not cached, they return false and a zero position. F_显示地图 hides
 * the previous map before showing a new one, so _Last_MapC is the only map made visible through
 * it.
 */
using BELTELIO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;

public class MapManager : BELTELIO_MonoSingleton<MapManager>
{
    private SOData_Map _mData_Map;
    /// <summary>
    /// Taken from MyDataManager on first read, so Lunch must have stored _SOData_Map before this is
    /// used; while it is null, each access reads it again.
    /// </summary>
    public SOData_Map _Data_Map
    {
        get
        {
            if (_mData_Map == null)
            {
                _mData_Map = MyDataManager.Instance._SOData_Map;
            }
            return _mData_Map;
        }
    }

    private Queue<MapController> _Queue_Map = new Queue<MapController>();
    /// <summary>
    /// Linear search: if the same ID was instantiated twice, the entry nearer the front of the
    /// queue is returned.
    /// </summary>
    public MapController F_Get地图(int mapID)
    {
        foreach (var item in _Queue_Map)
        {
            if (item._MapID == mapID)
            {
                return item;
            }
        }
        return null;
    }
    /// <summary>
    /// Releases every cached instance, the one being shown included.
    /// </summary>
    public void F_清空地图缓存()
    {
        while( _Queue_Map.Count > 0)
        {
            Addressables.ReleaseInstance(_Queue_Map.Dequeue().gameObject);
        }   
    }

    public Coroutine F_实例化地图(int mapID)
    {
        // Returns the Coroutine so callers can yield on it and wait until the map is cached.
        return StartCoroutine(Cor_实例化地图(mapID));
    }
    
    private IEnumerator Cor_实例化地图(int mapID)
    {
        var handle = Addressables.InstantiateAsync(_Data_Map.F_Get地图Path(mapID), transform);
        yield return handle;
        MapController mapC = handle.Result.GetComponent<MapController>();
        // A new map starts hidden and joins the back of the queue.
        mapC.Init(mapID).F_隐藏();
        _Queue_Map.Enqueue(mapC);
        yield return new WaitForEndOfFrame();

        //只缓存有限数量地图
        // The map on screen is never dropped: it goes back to the end of the queue and the next
        // oldest goes instead.
        while (_Queue_Map.Count > 5)
        {
            MapController 旧地图 = _Queue_Map.Dequeue();
            if (旧地图 == _Last_MapC) _Queue_Map.Enqueue(旧地图);
            else Addressables.ReleaseInstance(旧地图.gameObject);
        }

        yield return new WaitForEndOfFrame();
    }
    
    public void F_重置()
    {
        foreach (var item in _Queue_Map)
        {
            item.F_重置();

        }
    }


    public void F_传入地图ID获得大小地图名字(int mapID, out string 大地图名字, out string 小地图名字)
    {
        // Integer division picks the chapter entry: map 305 reads index 3 of _List_章节地图Name.
        大地图名字 = _Data_Map._List_章节地图Name[mapID / 100];
        小地图名字 = _Data_Map.F_Map_ID_Get_Name(mapID);
    }
    public bool F_加载地图_To_传送点(int mapID, int 传送点ID,bool Is重置, out Vector2 pos)
    {
        MapController mapC = F_Get地图(mapID);
        if (mapC == null)
        {
            pos = Vector2.zero;
            return false;
        } 
        // The map is shown before the position is read, so a bad teleport index throws after the
        // switch has already happened.
        F_显示地图(mapC, Is重置);
        pos = mapC.F_Get_传送点(传送点ID);
        return true;
    }
    public bool F_加载地图_To_上香点(int mapID ,out Vector2 pos)
    {
        MapController mapC = F_Get地图(mapID);
        if (mapC == null)
        {
            pos = Vector2.zero;
            return false;
        }
        // Respawning at the temple always passes Is重置 as true.
        F_显示地图(mapC, true);
        pos = mapC.F_Get_上香点();
        return true;
    }
    public void F_隐藏上一个地图()
    {
        if (_Last_MapC != null)
        {
           _Last_MapC.F_隐藏();
           _Last_MapC = null;
        }
    }
    public MapController F_得到当前地图()
    {
        if(_Last_MapC == null)
        {
            // Throws when no map is currently shown.
            throw new System.Exception("当前没有地图");
        }
        return _Last_MapC;
    }
    private MapController _Last_MapC;
    public void  F_显示地图(MapController mapC, bool Is重置)
    {
        F_隐藏上一个地图();
        _Last_MapC = mapC;
        mapC.F_显示(Is重置);
    }

}
