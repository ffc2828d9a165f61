/*
 * Makes a scene transform follow the player inside rectangular limits, and adds shake and
 * zoom-flash effects to the main camera. The boundary methods turn world edges into the range the
 * follow point may occupy. F_检测边界是否固定 then pins an axis to its midpoint when that range is empty.
 * Each LateUpdate reads the player, clamps or centres each axis, and then either snaps the follow
 * transform there or eases it there while a timed blend started by F_设置补间跟随时间 runs. While _由外部控制中
 * is set, following stops; F_刷新边界 clears it.
 */
using System;
using UnityEngine;
using BELTELIO;
using DG.Tweening;

public class CameraController : BELTELIO_MonoSingleton<CameraController>
{

    public Transform _Tsf_Player;
    public Transform _Tsf_CameraPos;
    public Camera _Camera;

    /// <summary>
    /// Raised from LateUpdate with the clamped follow X, and only on frames when the horizontal
    /// axis is not centred. The empty default handler means it can be raised with no subscribers.
    /// </summary>
    public event Action<float> _On_LateUpdate = (float a) => { };



    public bool _水平保持中间 = false;
    public bool _垂直保持0 = false;

    private float _CameraMaxX;//水平
    private float _CameraMinX;
    private float _CameraMaxY;//垂直
    private float _CameraMinY;

    private bool _启动补间跟随 = false;
    private float _启动补间跟随Time = 0f;
    private float _启动补间跟随Timer = 0f;
    public bool _由外部控制中 = false;//比如人物死后的演出暂停。
    void Start()
    {
        //记录摄像机
        _Camera = Camera.main;

        // When a map change begins, running camera tweens are killed and the size is reset, so a
        // zoom flash cut off part-way does not leave the view shrunk.
        BELTELIO_EventManager.Instance.Subscribe(EventArgs_切换地图_开始._EventID, (args) =>
        {
            _Camera.DOKill();
            _Camera.orthographicSize = Lunch._镜头默认大小;

        });

        _Camera.transform.localPosition = new Vector2(0, Lunch._镜头偏移.y);

    }

    /// <summary>
    /// 屏幕震动效果
    /// </summary>
    public void F_屏幕震动(float 持续时间 = 0.5f, float 震动幅度 = 0.1f, int 震动频率 = 10)
    {
        if (_Camera != null)
        {
            // Each shake starts from the rest local position, so a shake begun during another one
            // does not start from a displaced spot.
            _Camera.transform.localPosition = new Vector2(0, Lunch._镜头偏移.y);

            _Camera.DOShakePosition(
                duration: 持续时间,         // 震动持续时间
                strength: 震动幅度,         // 震动幅度
                vibrato: 震动频率,            // 震动频率
                randomness: 90f,             // 震动随机性
                fadeOut: true               // 震动逐渐衰减
            );
        }
    }

    public void F_屏幕缩放_闪一下(float 持续时间 = 0.5f, float 缩放幅度 = 1f)
    {
        if (_Camera != null)
        {
            var cameraSize = _Camera.orthographicSize;
            // Shrinks by 缩放幅度 over half the duration, then returns to the size read at call time.
            // For example, size 5, amplitude 1 and duration 0.5 go to 4 over 0.25s and back to 5
            // over 0.25s.
            _Camera.DOOrthoSize(cameraSize - 缩放幅度, 持续时间 / 2).OnComplete(() =>
            {
                _Camera.DOOrthoSize(cameraSize, 持续时间 / 2);
            });
        }
    }

    public void F_刷新边界(Vector2 左边界X, Vector2 右边界X, Vector2 上边界Y, Vector2 下边界Y)
    {
        var nowOthorSize = _Camera.orthographicSize;
        // The follow point's Y is kept half the view height inside each edge, less the Y offset
        // that Start gives the camera. For example, size 5, offset 2 and lower edge 0 give a
        // minimum of 3. Only the y of the vertical edges and the x of the horizontal edges are
        // read.
        _CameraMinY = 下边界Y.y + nowOthorSize - Lunch._镜头偏移.y;
        _CameraMaxY = 上边界Y.y - nowOthorSize - Lunch._镜头偏移.y;

        // This is half the view width. For example, size 4.5 at 16:9 gives 8, so a left edge at 0
        // yields a minimum X of 8.
        var width = nowOthorSize * _Camera.aspect;
        _CameraMinX = 左边界X.x + width;
        _CameraMaxX = 右边界X.x - width;

        F_检测边界是否固定();
        // A fresh set of limits cancels any running blend and hands control back to LateUpdate.
        _启动补间跟随 = false;
        _由外部控制中 = false;

    }

    public void F_检测边界是否固定()
    {
        var nowOthorSize = _Camera.orthographicSize;

        var width = nowOthorSize * _Camera.aspect;
        // A range of zero or less means the area is no taller than the view, so the point is
        // pinned to the midpoint instead of clamped. z is set to -15 to match what LateUpdate
        // writes.
        var MaxMin = _CameraMaxY - _CameraMinY;//上下边界距离比较近的话固定到中间
        _垂直保持0 = false;
        if (MaxMin <= 0)//比镜头宽度相差0f就固定！
        {
            _垂直保持0 = true;//最大最小相差不到这么多那直接定死到中间
            var pos = _Tsf_CameraPos.position;
            pos.z = -15;
            pos.y = (_CameraMinY + _CameraMaxY) / 2f;
            _Tsf_CameraPos.position = pos;
        }

        var MaxMin_X = _CameraMaxX - _CameraMinX;//左右边界距离比较近的话固定到中间
        _水平保持中间 = false;
        if (MaxMin_X <= 0)//比镜头宽度相差0f就固定！
        {
            _水平保持中间 = true;
            var pos = _Tsf_CameraPos.position;
            pos.z = -15;
            pos.x = (_CameraMinX + _CameraMaxX) / 2f;
            _Tsf_CameraPos.position = pos;
        }
    }

    public void F_更新上边界(float 上边界Y, float time = -1f)
    {
        float nowOthorSize = _Camera.orthographicSize;
        _CameraMaxY = 上边界Y - nowOthorSize - Lunch._镜头偏移.y;
        F_检测边界是否固定();
        // Times of 0.1 or less, including the default -1, move the limit at once; longer times
        // also start an eased blend.
        if (time > 0.1f)
        {
            F_设置补间跟随时间(time);
        }
    }
    public void F_更新下边界(float 下边界Y, float time = -1f)
    {

        float nowOthorSize = _Camera.orthographicSize;
        _CameraMinY = 下边界Y + nowOthorSize - Lunch._镜头偏移.y;
        F_检测边界是否固定();
        if (time > 0.1f)
        {
            F_设置补间跟随时间(time);
        }
    }

    public void F_更新左边界(float 左边界X, float time = -1f)
    {
        float nowOthorSize = _Camera.orthographicSize;
        float width = nowOthorSize * _Camera.aspect;
        _CameraMinX = 左边界X + width;
        F_检测边界是否固定();
        if (time > 0.1f)
        {
            F_设置补间跟随时间(time);
        }
    }

    public void F_更新右边界(float 右边界X, float time = -1f)
    {

        float nowOthorSize = _Camera.orthographicSize;
        float width = nowOthorSize * _Camera.aspect;
        _CameraMaxX = 右边界X - width;
        F_检测边界是否固定();

        if (time > 0.1f)
        {
            F_设置补间跟随时间(time);
        }
    }
    ///<summary> 更新上下边界 </summary>
    public void F_更新上下边界(float 上边界Y, float 下边界Y)
    {
        // Unlike the single-edge setters, this does not call F_检测边界是否固定, so the centred flags keep
        // their previous values.
        float nowOthorSize = _Camera.orthographicSize;
        _CameraMinY = 下边界Y + nowOthorSize - Lunch._镜头偏移.y;
        _CameraMaxY = 上边界Y - nowOthorSize - Lunch._镜头偏移.y;
    }

    /// <summary>
    /// Calls made while a blend runs are ignored, so the first duration stands until that blend
    /// ends.
    /// </summary>
    public void F_设置补间跟随时间(float time)
    {
        //已经启动则不重新设置，因为可能自身无法固定而反复调用。
        if (_启动补间跟随)
        {
            return;
        }

        _启动补间跟随 = true;
        _启动补间跟随Time = time;
        _启动补间跟随Timer = 0;
    }
    void LateUpdate()
    {
        if (_由外部控制中) { return; }

        #region 新的摄像机跟随模式
        if (_Tsf_Player == null)
        {
            // Until a player exists, each frame only tries to fetch it and skips following. The
            // frame that first finds the player also returns early.
            var player = GameManager.Instance._PC;
            if (player != null)
            {
                _Tsf_Player = player.transform;
            }
            return;
        }

        float X = 0;
        float Y = -Lunch._镜头偏移.y;

        if (_水平保持中间)
        {
            X = (_CameraMinX + _CameraMaxX) / 2;
        }
        else
        {
            X = _Tsf_Player.position.x;//玩家的x值赋给位置
            if (X < _CameraMinX) { X = _CameraMinX; }
            else if (X > _CameraMaxX) { X = _CameraMaxX; }
            _On_LateUpdate(X);
        }


        if (_垂直保持0)
        {
            Y = (_CameraMinY + _CameraMaxY) / 2;
        }
        else
        {
            Y = _Tsf_Player.position.y;
            if (Y < _CameraMinY) { Y = _CameraMinY; }
            else if (Y > _CameraMaxY) { Y = _CameraMaxY; }
        }

        //补间跟随中
        if (_启动补间跟随)
        {
            _启动补间跟随Timer += Time.deltaTime;
            if (_启动补间跟随Timer >= _启动补间跟随Time)
            {
                _启动补间跟随 = false;
            }
            // The blend factor grows with elapsed time. With a 1s blend at 60fps (deltaTime 1/60),
            // after 0.5s the factor is 0.5·60·(1/60) = 0.5, so half the remaining gap closes that
            // frame. Vector3.Lerp clamps the factor at 1. Once the timer passes the duration the
            // flag clears, and the next frame snaps.
            _Tsf_CameraPos.position = Vector3.Lerp(_Tsf_CameraPos.position, new Vector3(X, Y, -15), (_启动补间跟随Timer) / _启动补间跟随Time * 60 * Time.deltaTime);
        }
        else
        {
            _Tsf_CameraPos.position = new Vector3(X, Y, -15);
        }
        #endregion
    }

}
