using UnityEngine;

/// <summary>
/// Child "GameSceneController" of every map prefab. Holds the map's four bound markers and gives
/// them to the camera when the map is shown.
/// </summary>
public class GameSceneController : MonoBehaviour
{
    [Header("地图边界（摄像机不会看到边界以外）")]
    public Transform _Tsf_左边界;
    public Transform _Tsf_右边界;
    public Transform _Tsf_上边界;
    public Transform _Tsf_下边界;

    /// <summary>
    /// Called by MapController.F_显示 every time the map is shown.
    /// </summary>
    public void F_初始化()
    {
        F_更新边界();
    }

    /// <summary>
    /// Sets the camera's limits from the markers.
    /// </summary>
    public void F_更新边界()
    {
        CameraController.Instance.F_刷新边界(_Tsf_左边界.position, _Tsf_右边界.position, _Tsf_上边界.position, _Tsf_下边界.position);
    }
}
