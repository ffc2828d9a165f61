/*
 * Tracks what has entered a 2D trigger range and turns it into one chase position for an AI. The
 * trigger enter and exit callbacks fill a list of non-player transforms and set two flags.
 * _范围内发现敌人 reads the list and flags to decide whether anything is detected. _目标位置 then picks a
 * position by priority: the first listed unit, then the player, then the NPC held by GameManager.
 * The last chosen position stays in _m目标位置, so after everything has left, the target is where the
 * last one exited; Clear and OnDisable reset it to this object's position.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class C_AI_范围检测 : MonoBehaviour
{
    public bool _范围内有玩家;
    public bool _范围内有NPC;
    protected List<Transform> _List_范围内非玩家单位 = new List<Transform>();
    protected Vector2 _m目标位置;

    public virtual Vector2 _目标位置
    {
        get
        {
            if (_范围内发现敌人)
            {
                if (_List_范围内非玩家单位.Count > 0)
                {
                    if (_List_范围内非玩家单位[0] == null)
                    {
                        // A destroyed first entry compares equal to null, so the whole list is
                        // dropped and this read returns the previous position.
                        _List_范围内非玩家单位.Clear();
                    }
                    else
                    {
                        _m目标位置 = _List_范围内非玩家单位[0].position;
                    }
                }
                else if(_范围内有玩家)
                {
                    _m目标位置 = GameManager.Instance._PC.transform.position;
                }
                else if (_范围内有NPC && GameManager.Instance._m_NPCAI_猪八戒 != null)
                {
                    _m目标位置 = GameManager.Instance._m_NPCAI_猪八戒.transform.position;
                }
                else
                {
                    // Reached when only the NPC flag is set but the NPC object is gone, so the
                    // flag is cleared and the player's position is used.
                    _范围内有NPC = false;
                    _m目标位置 = GameManager.Instance._PC.transform.position;
                }
            }
            return _m目标位置;
        }
    }

    public virtual bool _范围内发现敌人
    {
        get
        {
            if (_List_范围内非玩家单位.Count > 0)
            {
                return true;
            }
            if(_范围内有NPC)
            {
                return true;
            }
            // The player counts only while it can currently be detected, while listed units and
            // the NPC flag count unconditionally.
            if(_范围内有玩家 && GameManager.Instance._PC._可以被敌人发现)
            {
                return true;
            }
            return false;
        }
    }

    protected void OnDisable()
    {
        Clear();
    }

    public void Clear()
    {
        _List_范围内非玩家单位.Clear();
        _m目标位置 = transform.position;
        _范围内有玩家 = false;
        _范围内有NPC = false;
    }

    protected virtual void OnTriggerEnter2D(Collider2D collision)
    {
        // Only colliders tagged "Player" are handled; others return here, and on enter layer 13 is
        // neither flagged nor listed.
        if (collision.tag != "Player")
        {
            return;
        }

        //Player层检测
        if (collision.gameObject.layer == 3)
        {
            _范围内有玩家 = true;
            return;
        }

        //其它层检测-非玩家
        if (collision.gameObject.layer != 13)
        {
            if(!_List_范围内非玩家单位.Contains(collision.transform))
            {
                _List_范围内非玩家单位.Add(collision.transform);
            }
        }
    }

    protected virtual void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag != "Player")
        {
            return;
        }

        //NPC层检测
        if (collision.gameObject.layer == 13)
        {
            // No return here, so a layer 13 exit also falls through to the non-player branch
            // below.
            _范围内有NPC = false;
        }

        //Player层检测
        if (collision.gameObject.layer == 3)
        {
            _范围内有玩家 = false;
            if (_List_范围内非玩家单位.Count < 1)
            {
                // With no other units left, the player's exit point becomes the remembered target,
                // so the AI heads to where it was last seen.
                _m目标位置 = collision.transform.position;
            }
            return;
        }

        //其它层检测-非玩家
        if (_List_范围内非玩家单位.Count <= 1)
        {
            _m目标位置 = collision.transform.position;
        }
        _List_范围内非玩家单位.Remove(collision.transform);
    }
}
