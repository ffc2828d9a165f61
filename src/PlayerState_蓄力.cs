/*
 * Charging on the main player state base, matching the 聚形散气 variant except that it sets _是影身蓄力 to
 * false and always rolls into the main 翻滚 state. Movement, 气力 drain, 蓄力 growth, the delayed
 * release and the 豆子 handoff on exit work the same way.
 */
using BELTELIO;
using UnityEngine;

public class PlayerState_蓄力 : Player_StateBase
{
    private bool _Is释放蓄力;  

    private float _移动速度_正常;
    private float _移动速度_疾奔;
    private float _当前移动速度;

    public PlayerState_蓄力()
    {
        _Data_Player_招式系数 = MyDataManager.F_Get_Player_招式系数(1011);
        _移动速度_正常 = MyDataManager.Instance._SOData_Player.蓄力移动速度;
        _移动速度_疾奔 = MyDataManager.Instance._SOData_Player.正常移动速度;
    }

    public override void OnEnter()
    {
        _Data._是影身蓄力 = false;
        _Mono组件._Player_蓄力特效.gameObject.SetActive(true);
        // Buff 103 above 0.1 selects the cached 疾奔 speed, which is the normal movement speed.
        if (MyDataManager.Instance.F_Get_PlayerLevel_BuffVal(103) > 0.1f)
        {
            _当前移动速度 = _移动速度_疾奔;
            Debug.LogError($"蓄力>>疾奔>>{_当前移动速度}");
        }
        else
        {
            _当前移动速度 = _移动速度_正常;
            Debug.LogError($"蓄力>>正常>>{_当前移动速度}");
        }

        _Is释放蓄力 = false; // 状态开始时,默认是蓄力状态
        // Minimum time in the state before any release request is acted on.
        _Timer = 0.4f;
        _Data._能保留豆子 = false;
        BELTELIO_EventManager.Instance.Subscribe(EventArgs_Player_豆子_Change._EventID,F_豆子变化时);
    }

    public void F_豆子变化时(BELTELIO_EventArgs args)
    {
        if (((EventArgs_Player_豆子_Change)args)._当前Val != 0)
        {
            AudioManager.Instance.F_Play_SFX_玩家_蓄力加豆子时();
        }
    }

    public override void OnExit()
    {
        BELTELIO_EventManager.Instance.UnSubscribe(EventArgs_Player_豆子_Change._EventID, F_豆子变化时);
        _Mono组件._Player_蓄力特效.gameObject.SetActive(false);

        // Unless other code set _能保留豆子 since entry, the 豆子 move to _释放豆子 and both 豆子 and 蓄力 are
        // cleared.
        if (!_Data._能保留豆子)
        {
            _Data._释放豆子 = _Data._Curr豆子;
            _Data._Curr豆子 = 0;
            _Data._Curr蓄力 = 0;
        }
        
    }

    public override void OnUpdate()
    {
        if (F_PlayerMove(_当前移动速度))
        {
            _Ani.Play("跑步");
        }
        else
        {
            _Ani.Play("站立");
        }

        _Timer -= Time.deltaTime;
        if (_Is释放蓄力 && _Timer <= 0)
        {
            ChangeToState(Player_StateName_Type.释放蓄力);
        }

        // Drain is per second: a 消耗 of 20 empties 60 气力 in 3 s, which then forces a release.
        _Data._Curr气力 -= _Data_Player_招式系数._气力消耗 * Time.deltaTime;
        if (_Data._Curr气力 <= 0)
        {
            _Is释放蓄力 = true;
        }

        // Growth stops only when 豆子 equal _Max豆子 exactly.
        if (_Data._Curr豆子 != _Data._Max豆子)
        {
            _Data._Curr蓄力 += (_Data_Player_招式系数._棍势值 + _Data._蓄力额外速度) * Time.deltaTime;
        }

    }

    public override void F_重攻击Up()
    {
        _Is释放蓄力 = true;
    }

    public override void F_翻滚()
    {
        _Mono组件._Player_蓄力特效.gameObject.SetActive(false);
        ChangeState(Player_StateName_Type.翻滚);
    }
}
