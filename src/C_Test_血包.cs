using UnityEngine;

/// <summary>
/// The healing pickup the companion drops. The hero touching it gets back _回复量 of his maximum
/// health (a fraction, like the gourd's _葫芦_恢复), up to the maximum; then it is gone.
/// </summary>
public class C_Test_血包 : MonoBehaviour
{
    public float _回复量 = 0.2f;
    [Header("没人捡多久后消失（<=0不消失）")]
    public float _存在时间 = 10f;

    private bool _已拾取;

    public void F_设置回复量(float val)
    {
        _回复量 = val;
    }

    private void Start()
    {
        if (_存在时间 > 0)
        {
            Destroy(gameObject, _存在时间);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (_已拾取 || collision.gameObject.layer != 3) return;//玩家层
        _已拾取 = true;

        var data = GameManager.Instance._PC._Data;
        data._Curr生命 = Mathf.Clamp(data._Curr生命 + data._Max生命 * _回复量, 0, data._Max生命);
        Destroy(gameObject);
    }
}
