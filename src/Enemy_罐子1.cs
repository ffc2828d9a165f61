/*
 * A breakable pot. The first hit disables its collider and starts Cor_破碎. That plays 破碎 and, after
 * 0.1 s, may reveal the C_灵蕴 child and grant 5 experience. Three seconds later it deactivates.
 * F_显示 keeps a broken pot hidden, and F_重置 restores it.
 */
using BELTELIO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Enemy_罐子1 : MonoBehaviour, IBeAttack, IEnemy
{
    GameObject _GO_灵蕴;
    Animator _Ani;
    Collider2D _Co2D;
    public int _阵营 { get => 2; set { Debug.LogError("？？？？？"); } }
    public bool _Is死亡;
    public Vector2 _BeAttack_Pos { get; set; }
    public float _BeAttack_击退力度 { get; set; }
    private void Awake()
    {
        _Ani = GetComponent<Animator>();
        _GO_灵蕴 = transform.Find("C_灵蕴").gameObject;
        _Co2D = GetComponent<Collider2D>();
    }


    public void BeAttack(AttackInfo attackInfo)
    {
        if (_Is死亡) { return; }
        // Turning the collider off stops later attacks from reaching this pot.
        _Co2D.enabled = false;
        StartCoroutine(Cor_破碎());
    }

    IEnumerator Cor_破碎()
    {
        _Ani.Play("破碎");
        AudioManager.Instance.F_Play_SFX_打碎罐子();
        // Set before the first yield; a coroutine runs up to its first yield inside
        // StartCoroutine, so this is already true when BeAttack returns.
        _Is死亡 = true;
        yield return new WaitForSeconds(0.1f);
        // Random.value lies between 0 and 1, so about 40% of pots reveal the child and give 5
        // experience.
        if (Random.value < 0.4f)
        {
            _GO_灵蕴.SetActive(true);

            AudioManager.Instance.F_Play_SFX_收集灵韵();
            GameManager.Instance.F_获得经验(5);
        }
        yield return new WaitForSeconds(3);
        gameObject.SetActive(false);
    }

    public void F_隐藏()
    {
    }

    public void F_显示()
    {
        if (_Is死亡)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);
        }
    }

    public void F_重置()
    {
        _Is死亡 = false;
        _Co2D.enabled = true;
        _GO_灵蕴.SetActive(false);
    }
}
