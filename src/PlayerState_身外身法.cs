/*
 * Summons copies around the player after a 0.65 s cast. Entry stops the body and charges cooldown
 * and 法力. If the timer completes, OnExit spawns the copies in an arc, clamps their level to the
 * list, mirrors them when facing left, binds each to the player and raises one event with all of
 * them.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using BELTELIO;
using System;
using Object = UnityEngine.Object;

public class PlayerState_身外身法 : Player_StateBase
{
    
    private bool _成功释放;
    
    public PlayerState_身外身法()
    {
        _Data_Player_技能 = MyDataManager.F_Get_Player_技能(104);
    }

    public override void OnEnter()
    {
        _Rb2D.velocity = Vector2.zero;
        _Ani.Play("定身术");
        // Cost is paid on entry, so a cast that is interrupted still spends cooldown and 法力.
        _Data.F_设置技能CD(_Data._身外身法TimerID, _Data_Player_技能._冷却时间);
        _Data._Curr法力 -= _Data_Player_技能._法力消耗;
        _Timer = 0.65f;
        _成功释放 = false;
    }

    public override void OnExit()
    {
        // Only a cast that completed its timer spawns anything; any other exit plays the 力竭 sound
        // instead.
        if (!_成功释放)
        {
            AudioManager.Instance.F_Play_SFX_玩家_力竭();
            return;
        }
        AudioManager.Instance.F_Play_SFX_分身();
        bool 朝向右边 = _Data._朝向右边;
        // A base count plus buff 1502, rounded; a count of 0 would make the integer division below
        // throw.
        int 数量 = MyDataManager.Instance._SOData_Player.身外身法数量 + Mathf.RoundToInt(MyDataManager.Instance.F_Get_PlayerLevel_BuffVal(1502));
        // Integer division truncates: 3 gives 60 degrees, 7 gives 25.
        int 角度偏移 = 180 / 数量; //每个召唤物之间的角度
        float 累积偏移角度 =
            -角度偏移 * 数量 / 2 + (朝向右边 ? 0 : 180); //记录累积的偏移角度，并确定初始偏移角度
        // With 2 copies, the spacing is 90 and the start is -90, moved to -45, so copies sit at
        // -45 and 45; facing left adds 180.
        if (数量 % 2 != 1) //如果数量是偶数，就不是以玩家作为中轴线来偏移生成的
            累积偏移角度 += 角度偏移 / 2;
        int 临时等级索引 =
            Mathf.RoundToInt(MyDataManager.Instance.F_Get_PlayerLevel_BuffVal(1503));
        List<DataInfo_猴子猴孙等级> 临时List_猴子猴孙等级 = MyDataManager.Instance._SOData_PlayerOther._List_猴子猴孙等级;
        // The buff index is clamped into the list range, so values past the end use the last
        // entry.
        DataInfo_猴子猴孙等级 临时猴子猴孙等级 = 临时List_猴子猴孙等级[Mathf.Clamp(临时等级索引, 0, 临时List_猴子猴孙等级.Count - 1)];
        List<EnemyAI_猴子猴孙> 临时猴子集合 =
            new List<EnemyAI_猴子猴孙>();
        for (int i = 0; i < 数量; i++) //生成召唤物
        {
            
            // Each spawn point is (3, 0) rotated by its angle; the ray along it against layer 11
            // can shorten it to the hit point.
            Vector2 offset = new Vector2(3, 0).Rotate(累积偏移角度 + 角度偏移 * i, Vector2.zero);
            Vector2 startpos = _Mono组件.transform.position;
            Vector2 endpos = startpos + offset;
            RaycastHit2D hitinfo = Physics2D.Raycast(startpos, offset, 3f, 1 << 11);
            if (hitinfo)
                endpos = hitinfo.point;//避免在墙里创建角色
            Object.Instantiate(_Mono组件._GO_烟雾特效Prefab, endpos + new Vector2(0f,1.15f), Quaternion.identity);
            EnemyAI_猴子猴孙 顶替 = Object.Instantiate(_Mono组件._PlayerAI_猴子猴孙, endpos, Quaternion.identity);   
            临时猴子集合.Add(顶替);        
            if (!朝向右边)
            {
                // The absolute x scale is used, so the copy faces left no matter how the player's
                // scale is currently signed.
                float scale = Mathf.Abs(_Mono.transform.localScale.x);
                顶替.transform.localScale = new Vector3(-scale, scale, scale);
                顶替._Data._朝向右边 = false;
            }
            顶替.F_绑定玩家(_Mono, _Data_Player_技能._持续时间 + MyDataManager.Instance.F_Get_PlayerLevel_BuffVal(1501),
                临时猴子猴孙等级);
        }
        // Raised once after the loop with every copy spawned in this cast.
        EventArgs_玩家释放身外身法.Trigger(临时猴子集合);
    }

    public override void OnUpdate()
    {
        _Timer -= Time.deltaTime;
        if (_Timer <= 0)
        {
            _成功释放 = true;
            ChangeState(Player_StateName_Type.正常移动);
        }
    }
}
