/*
 * Hidden state: entering deactivates the companion's GameObject and leaving reactivates it, so it
 * stays hidden until outside code changes the state.
 */
using UnityEngine;

public class NPCState_猪八戒_死亡 : NPCState_猪八戒
{
    private float _Timer;
    public override NPCState_猪八戒 Init(NPCAI_猪八戒 mono)
    {
        return base.Init(mono);
    }
    public override void OnEnter()
    {
        _Mono_猪八戒.gameObject.SetActive(false);
    }

    public override void OnExit()
    {
        _Mono_猪八戒.gameObject.SetActive(true);
    }

    public override void OnUpdate()
    {
    }
}
