using System.Collections;
using UnityEngine;

/// <summary>
/// Changes the map behind the mask: the save's incense map on a respawn, otherwise the next map
/// and teleport point that UIStateData holds. Ends in the game screen.
/// </summary>
public class UIState_切换地图 : UIState_Base
{
    public float _遮罩时间 = 0.3f;

    public override void OnEnter()
    {
        _Mono.StartCoroutine(Cor_切换地图());
    }

    IEnumerator Cor_切换地图()
    {
        GameManager._CanPlay = false;
        GameManager._Can传送 = false;
        GameManager._传送动画结束 = false;
        yield return _Data._UI_遮罩.Cor_显示(_遮罩时间);
        EventArgs_切换地图_开始.Trigger();

        bool 去上香点 = _Data._Is重生 || _Data._Next_Is_上香点;
        int mapID = 去上香点 ? MyDataManager.Instance._Data_SL._上香地图ID : _Data._Next_MapID;

        MapManager mapManager = MapManager.Instance;
        if (mapManager.F_Get地图(mapID) == null)
        {
            yield return mapManager.F_实例化地图(mapID);
        }

        Vector2 pos;
        bool 成功 = 去上香点
            ? mapManager.F_加载地图_To_上香点(mapID, out pos)
            : mapManager.F_加载地图_To_传送点(mapID, _Data._Next_传送点ID, false, out pos);
        if (!成功)
        {
            Debug.LogError($"切换地图失败<<{mapID}>>");
        }

        PlayerController pc = GameManager.Instance.F_显示玩家();
        pc.transform.position = pos;
        mapManager.F_得到当前地图().F_更新边界();

        mapManager.F_传入地图ID获得大小地图名字(mapID, out string 大地图名字, out string 小地图名字);
        _Data._UI_地图提示.F_显示地图名字(大地图名字, 小地图名字);

        // One frame for the camera to reach the hero inside the new bounds before the mask lifts.
        yield return null;
        yield return _Data._UI_遮罩.Cor_隐藏(_遮罩时间);
        EventArgs_切换地图_结束.Trigger();

        _Data._Is重生 = false;
        GameManager._Can上香 = true;
        GameManager._Can传送 = true;
        GameManager._传送动画结束 = true;
        // A dialogue raised by the new map meanwhile already owns the screen and returns to the game
        // itself.
        if (_Mono._FSM.currState == this)
        {
            _Mono.ChangeState(Enum_UIState.游戏主界面, false);
        }
    }
}
