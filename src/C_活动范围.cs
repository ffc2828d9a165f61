/*
 * Gives random points inside this object's BoxCollider2D, with the corners computed once in Start
 * from the transform position and collider size. Offset, rotation and scale are not applied: size
 * (4,2) at (10,5) gives x from 8 to 12 and y from 4 to 6. Before Start runs, both corners are zero
 * and the result is (0,0).
 */
using System;
using UnityEngine;

public class C_活动范围 : MonoBehaviour
{
    private Vector2 _Pos1;
    private Vector2 _Pos2;

    void Start()
    {
        BoxCollider2D boxCollider2D = GetComponent<BoxCollider2D>();
        Vector2 center = transform.position;
        Vector2 halfSize = boxCollider2D.size / 2f;

        _Pos1 = center - halfSize;
        _Pos2 = center + halfSize;
    }

    public Vector2 F_得到范围内随机点()
    {
        Vector2 randomPosition = new Vector2(
                UnityEngine.Random.Range(_Pos1.x, _Pos2.x),
                UnityEngine.Random.Range(_Pos1.y, _Pos2.y)
            );

        return randomPosition;
    }
}
