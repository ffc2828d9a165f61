using System.Collections;
using UnityEngine;

/// <summary>
/// Thunder spear of 亢金星君. It is spawned at the target; F_Init_生成 gives the hand it is thrown
/// from, F_发射 sends the spear hit box down that line to the target, where an electric field
/// lingers before the whole object is removed.
/// </summary>
public class C_亢金_雷枪 : MonoBehaviour
{
    public C_攻击判断 _C_雷枪;
    public C_攻击判断 _C_电场;
    public float _飞行时间 = 0.15f;
    public float _电场时间 = 0.6f;

    private Vector2 _StartPos;
    private Vector2 _Dir;
    private float _Length;

    /// <summary>
    /// dir points from the target back to startPos, length is their distance. Both hit boxes stay
    /// off until F_发射.
    /// </summary>
    public void F_Init_生成(Vector2 startPos, Vector2 dir, float length)
    {
        _StartPos = startPos;
        _Dir = dir;
        _Length = length;
        _C_雷枪.transform.position = startPos;
        _C_雷枪.transform.localScale = new Vector3(dir.x > 0 ? -1 : 1, 1, 1);
        _C_雷枪.gameObject.SetActive(false);
        _C_电场.gameObject.SetActive(false);
    }

    /// <summary>
    /// The spear takes 伤害1 and the field 伤害2; the coefficients they came from are not needed
    /// again.
    /// </summary>
    public void F_设置伤害(float 伤害1, float 系数1, float 伤害2, float 系数2)
    {
        _C_雷枪._伤害 = 伤害1;
        _C_电场._伤害 = 伤害2;
    }

    public void F_发射()
    {
        StartCoroutine(Cor_发射());
    }

    private IEnumerator Cor_发射()
    {
        _C_雷枪.gameObject.SetActive(true);
        AudioManager.Instance.F_Play_SFX_发射();
        float t = 0f;
        while (t < _飞行时间)
        {
            t += Time.deltaTime;
            _C_雷枪.transform.position = _StartPos - _Dir * (_Length * Mathf.Clamp01(t / _飞行时间));
            yield return null;
        }
        _C_雷枪.gameObject.SetActive(false);
        _C_电场.gameObject.SetActive(true);
        AudioManager.Instance.F_Play_SFX_爆炸电流();
        yield return new WaitForSeconds(_电场时间);
        Destroy(gameObject);
    }
}
