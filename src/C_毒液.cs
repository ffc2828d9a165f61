using System.Collections;
using UnityEngine;

/// <summary>
/// A venom blob spat by the 二姐 spirit (or by 二姐 herself): it arcs to the target point in the
/// given time, splashes there (its hit box on for a moment) and disappears.
/// </summary>
public class C_毒液 : MonoBehaviour
{
    public C_攻击判断 _C_攻击判断;
    public Transform _Tsf_Model;
    public float _弧线高度 = 1.5f;
    public float _溅射时间 = 0.3f;

    /// <summary>
    /// targetPos: where it lands; 伤害 / 僵直伤害: the splash's hit; 飞行时间: seconds in the air;
    /// 阵营: the side of whoever spat it (the splash spares that side).
    /// </summary>
    public void F_Init(Vector2 targetPos, float 伤害, float 僵直伤害, float 飞行时间, int 阵营)
    {
        _C_攻击判断._伤害 = 伤害;
        _C_攻击判断._僵直伤害 = 僵直伤害;
        _C_攻击判断._阵营 = 阵营;
        _C_攻击判断.gameObject.SetActive(false);
        StartCoroutine(Cor_飞行(targetPos, Mathf.Max(0.05f, 飞行时间)));
    }

    IEnumerator Cor_飞行(Vector2 targetPos, float 飞行时间)
    {
        Vector2 start = transform.position;
        float t = 0;
        while (t < 飞行时间)
        {
            t += Time.deltaTime;
            float k = Mathf.Clamp01(t / 飞行时间);
            transform.position = Vector2.Lerp(start, targetPos, k);
            if (_Tsf_Model != null)
            {
                // The model rises and falls over the straight path (top-down view of an arc).
                _Tsf_Model.localPosition = new Vector3(0, 4 * _弧线高度 * k * (1 - k), 0);
            }
            yield return null;
        }
        transform.position = targetPos;
        _C_攻击判断.gameObject.SetActive(true);
        yield return new WaitForSeconds(_溅射时间);
        _C_攻击判断.gameObject.SetActive(false);
        Destroy(gameObject);
    }
}
