/*
 * Data type for 宝箱蟹; everything is set up by the base constructor.
 */
using UnityEngine;

public class Enemy_StateData_宝箱蟹 : Enemy_StateData_Base<EnemyAI_宝箱蟹, EnemyState_宝箱蟹, Enemy_StateData_宝箱蟹>
{
    public Enemy_StateData_宝箱蟹(EnemyAI_宝箱蟹 mono) : base(mono)
    {
    }

}
