using UnityEngine;

/// <summary>
/// A boss arena wall. Open while the hero is outside; when the hero walks into its trigger the
/// spawner's F_关闭二进墙 seals it (the spawner decides: only once, only for a living boss that locks
/// doors). The wall may also narrow the camera to the arena; opening it gives the camera back the
/// map's bounds.
/// </summary>
public class C_二进墙 : MonoBehaviour
{
    [Header("关上时出现的墙（有碰撞的子物体）")]
    public GameObject _GO_墙;
    [Header("关上后摄像机的新边界（可不填）")]
    public Transform _Tsf_左边界;
    public Transform _Tsf_右边界;
    public Transform _Tsf_上边界;
    public Transform _Tsf_下边界;
    public float _边界补间时间 = 0.5f;

    private C_Boss生成器 _Boss生成器;
    public bool _已关闭 { get; private set; }

    /// <summary>
    /// Called by the spawner's Init each time the map is shown: the wall starts open.
    /// </summary>
    public void F_接收_Boss生成器(C_Boss生成器 boss生成器)
    {
        _Boss生成器 = boss生成器;
        F_打开二进墙();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.layer == 3 && !_已关闭)//玩家层
        {
            _Boss生成器?.F_关闭二进墙();
        }
    }

    public void F_关闭二进墙()
    {
        _已关闭 = true;
        if (_GO_墙 != null) _GO_墙.SetActive(true);

        var cam = CameraController.Instance;
        if (_Tsf_左边界 != null) cam.F_更新左边界(_Tsf_左边界.position.x, _边界补间时间);
        if (_Tsf_右边界 != null) cam.F_更新右边界(_Tsf_右边界.position.x, _边界补间时间);
        if (_Tsf_上边界 != null) cam.F_更新上边界(_Tsf_上边界.position.y, _边界补间时间);
        if (_Tsf_下边界 != null) cam.F_更新下边界(_Tsf_下边界.position.y, _边界补间时间);
    }

    public void F_打开二进墙()
    {
        if (_已关闭) GetComponentInParent<MapController>().F_更新边界();
        _已关闭 = false;
        if (_GO_墙 != null) _GO_墙.SetActive(false);
    }
}
