/*
 * Boss-specific state data. It remembers whether the boss has spotted the player, picks the point
 * to chase, and owns the boss HP bar that EnemyAI_Boss updates on init and on each hit.
 */
using BELTELIO;
using UnityEngine;

public class Enemy_StateData_Boss : Enemy_StateData_Base<EnemyAI_Boss, EnemyState_Boss, Enemy_StateData_Boss>
{
    public ItemUI_BossHP _UI_BossHP;
    public bool _Is飞升;

    /// <summary>
    /// Once true it stays true, so the player leaving the sight range does not stop the boss from
    /// chasing.
    /// </summary>
    private bool _已经发现玩家;
    public override bool _视野范围有敌人
    {
        get
        {
            if (_已经发现玩家)
            {
                return true;
            }
            else if (_Mono组件._视野范围._范围内发现敌人)
            {
                _已经发现玩家 = true;
                return true;
            }
            return false;
        }
    }
    public override Vector3 _Pos_追击目标位置
    {
        get
        {
            if (_Mono组件._视野范围._范围内发现敌人)
            {
                return _Mono组件._视野范围._目标位置;
            }
            else
            {
                // Out of sight, the boss chases the player's current position taken from
                // GameManager.
                return GameManager.Instance._PC.transform.position;
            }
        }
    }
    public Enemy_StateData_Boss(EnemyAI_Boss mono) : base(mono)
    {
    }
    /// <summary>
    /// The bar starts hidden, filled with the current values and the enemy ID's enum name.
    /// </summary>
    public override void F_获取血条UI()
    {
        _UI_BossHP = UIManager.Instance.F_Get_ItemUI_BossHP();
        _UI_BossHP._可见性 = false;
        _UI_BossHP.F_SetVal(_Curr生命, _MaxHP);
        _UI_BossHP.F_设置名字(_Mono组件._EnemyID.ToString());
    }

    public override void F_设置UI血量(float currHP, float maxHP, bool 可见性 = true)
    {
        if (_UI_BossHP == null)
        {
            return;
        }
        _UI_BossHP._可见性 = 可见性;
        // A hide request only changes visibility and leaves the shown values untouched.
        if (可见性)
        {
            _UI_BossHP.F_SetVal(currHP, maxHP);
        }
    }
}
