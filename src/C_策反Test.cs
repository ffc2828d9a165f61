using System.Collections;
using UnityEngine;

/// <summary>
/// 黄眉's turning effect: it flies from the boss to one monkey clone and takes it away from the
/// hero (the clone is removed), then vanishes.
/// </summary>
public class C_策反Test : MonoBehaviour
{
    public float _飞行时间 = 0.5f;

    public void F_绑定猴子猴孙(EnemyAI_猴子猴孙 猴)
    {
        StartCoroutine(Cor_策反(猴));
    }

    private IEnumerator Cor_策反(EnemyAI_猴子猴孙 猴)
    {
        Vector2 start = transform.position;
        float t = 0f;
        while (t < _飞行时间 && 猴 != null)
        {
            t += Time.deltaTime;
            transform.position = Vector2.Lerp(start, 猴.transform.position, t / _飞行时间);
            yield return null;
        }
        if (猴 != null)
        {
            Destroy(猴.gameObject);
        }
        Destroy(gameObject);
    }
}
