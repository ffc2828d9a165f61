/*
 * Base type for all 小呱呱 states; it adds nothing to the shared base.
 */
using UnityEngine;

public abstract class EnemyState_小呱呱 : EnemyState_Base<EnemyAI_小呱呱, EnemyState_小呱呱, Enemy_StateData_小呱呱>
{

}
