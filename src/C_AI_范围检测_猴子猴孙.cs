/*
 * A variant of the range detector for units that hunt only colliders on the layer in _敌人层级, which
 * is 6 by default, ignoring tags and the player and NPC flags. Something counts as detected only
 * while that list is non-empty; otherwise the target is the player's current position, so the unit
 * follows the player.
 */
using System;
using UnityEngine;

public class C_AI_范围检测_猴子猴孙 : C_AI_范围检测
{
    public override Vector2 _目标位置
    {
        get
        {
            if(_范围内发现敌人)
            {
                // A destroyed first entry clears the whole list, and this read returns the
                // previously stored position once.
                if(_List_范围内非玩家单位[0] == null)
                {
                    _List_范围内非玩家单位.Clear();
                }
                else
                {
                    _m目标位置 = _List_范围内非玩家单位[0].position;
                }
            }
            else
            {
                _m目标位置 = GameManager.Instance._PC.transform.position;
            }
            return _m目标位置;
        }
    }
    
    public override bool _范围内发现敌人
    {
        get
        {
            if (_List_范围内非玩家单位.Count > 0)
            {
                return true;
            }
            return false;
        }
    }

    [HideInInspector]
    public int _敌人层级 = 6;

    protected override void OnTriggerEnter2D(Collider2D collision)
    {
        //非玩家层检测(敌人层)
        if (collision.gameObject.layer == _敌人层级)
        {
            if (!_List_范围内非玩家单位.Contains(collision.transform))
            {
                _List_范围内非玩家单位.Add(collision.transform);
            }
            return;
        }
    }

    protected override void OnTriggerExit2D(Collider2D collision)
    {
        //非玩家层检测(敌人层)
        if (collision.gameObject.layer == _敌人层级)
        {
            _List_范围内非玩家单位.Remove(collision.transform);
        }
    }
}
