/*
 * Spawns a line of short-lived spikes stepping outward along a direction, then destroys itself.
 * The coroutine waits 延时, or one frame when that is 0.01s or less. It then spawns count + 1
 * spikes, with spike i at 2 + i units along dir, so count 2 gives spikes at 2, 3 and 4 units for a
 * unit-length dir. Each spike carries the given damage, lives 0.33s, and the next spawns 0.175s
 * later.
 */
using System.Collections;
using UnityEngine;

//地刺生成器
public class C_地刺生成器 : MonoBehaviour
{
    public C_攻击判断 _地刺1;
    public C_攻击判断 _地刺2;

    public void F_Init(float 延时,Vector2 dir,int count, float 伤害)
    {
        StartCoroutine(Cor_Init(延时,dir, count, 伤害));
    }

    IEnumerator Cor_Init(float 延时, Vector2 dir,int count, float 伤害)
    {
        if(延时 > 0.01f)
        {
            yield return new WaitForSeconds(延时);
        }
        else
        {
            yield return null;
        }

        // The <= bound gives count + 1 spikes, so count 0 still spawns one.
        for (int i = 0; i <= count; i++)
        {
            AudioManager.Instance.F_Play_SFX_弓狼射箭();

            Vector2 pos = (Vector2)transform.position + (2f + i * 1f) * dir;
            var 生成_地刺 = Instantiate(_地刺1, pos, Quaternion.identity);
            生成_地刺._伤害 = 伤害;

            //摧毁地刺
            Destroy(生成_地刺.gameObject, 0.2f + 0.13f);
            yield return new WaitForSeconds(0.175f);
        }

        // The spawner itself goes 0.1s after the last spike is placed.
        Destroy(gameObject, 0.1f);
    }
}
