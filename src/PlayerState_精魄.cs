/*
 * Runs the player's summon skill. Init copies attack power and skill-table values into each summon
 * model's hit component and into two prefabs. OnEnter reads the equipped id, starts its cooldown
 * and launches the matching coroutine. Each coroutine plays a timed sequence on the body and the
 * summon models, then clears _Cor_精魄 and switches to 正常移动. OnExit stops any routine still running
 * and restores alpha, summon visibility, layer collision, drag and mass, so leaving midway leaves
 * no model shown and no changed body weight.
 */
using System.Collections;
using DG.Tweening;
using BELTELIO;
using UnityEngine;

public class PlayerState_精魄 : Player_StateBase
{
    /// <summary>
    /// Damage for the 不能 summon before a move coefficient is applied; Cor_不能 multiplies it by one
    /// of the four _不能招式 values at cast time, so Init writes no fixed damage for it.
    /// </summary>
    float _不能基础伤害;
    private Transform _Tsf_精魄_二姐_手;
    /// <summary>
    /// Its _伤害系数 and _击退力度 serve as the min and max of a random roll passed to each venom glob;
    /// 毒液其他参数2 is used the same way for the extra glob count.
    /// </summary>
    protected DataInfo_Enemy招式数值 毒液其他参数;
    protected DataInfo_Enemy招式数值 毒液其他参数2;

    float _不能招式_攻击架势;
    float _不能招式_普通拳;
    float _不能招式_跳砸;
    float _不能招式_掌波;

    /// <summary>
    /// Handle of the running summon routine, kept so OnEnter and OnExit can stop it; each routine
    /// nulls it just before changing state.
    /// </summary>
    protected Coroutine _Cor_精魄;
    public override Player_StateBase Init(Player_StateData data)
    {
        base.Init(data);


        DataInfo_Player技能 技能;

        // Each block uses the skill record's _法力消耗 field as the damage multiplier and _持续时间 as
        // stagger damage, e.g. attack 100 with _法力消耗 1.5 gives 150 damage.
        技能 = MyDataManager.Instance._SOData_Player.F_Get_Player_技能(1005);
        _Mono组件._Mono组件_幽魂._C_攻击判断._阵营 = _Mono._阵营;
        _Mono组件._Mono组件_幽魂._C_攻击判断._伤害 = _Data._攻击力 * 技能._法力消耗;
        _Mono组件._Mono组件_幽魂._C_攻击判断._僵直伤害 = 技能._持续时间;
        _Mono组件._Mono组件_幽魂._C_攻击判断._是强破坏力 = true;

        技能 = MyDataManager.Instance._SOData_Player.F_Get_Player_技能(1006);
        // These two targets are prefabs, so every explosion or arrow instantiated later carries
        // the values written here.
        _Mono组件._C_攻击判断_小呱呱爆炸Prefab._阵营 = _Mono._阵营;
        _Mono组件._C_攻击判断_小呱呱爆炸Prefab._伤害 = _Data._攻击力 * 技能._法力消耗;
        _Mono组件._C_攻击判断_小呱呱爆炸Prefab._僵直伤害 = 技能._持续时间;

        技能 = MyDataManager.Instance._SOData_Player.F_Get_Player_技能(1007);
        _Mono组件._C_弹道_弓箭_精魄鼠弩手Prefab._阵营 = _Mono._阵营;
        _Mono组件._C_弹道_弓箭_精魄鼠弩手Prefab._伤害 = _Data._攻击力 * 技能._法力消耗;
        _Mono组件._C_弹道_弓箭_精魄鼠弩手Prefab._僵直伤害 = 技能._持续时间;

        技能 = MyDataManager.Instance._SOData_Player.F_Get_Player_技能(1008);
        _Mono组件._Mono组件_沙二郎._C_攻击判断._阵营 = _Mono._阵营;
        _Mono组件._Mono组件_沙二郎._C_攻击判断._伤害 = _Data._攻击力 * 技能._法力消耗;
        _Mono组件._Mono组件_沙二郎._C_攻击判断._僵直伤害 = 技能._持续时间;
        _Mono组件._Mono组件_沙二郎._C_攻击判断._是强破坏力 = true;

        技能 = MyDataManager.Instance._SOData_Player.F_Get_Player_技能(1009);
        _Mono组件._Mono组件_巡山鬼._C_攻击判断._阵营 = _Mono._阵营;
        _Mono组件._Mono组件_巡山鬼._C_攻击判断._伤害 = _Data._攻击力 * 技能._法力消耗;
        _Mono组件._Mono组件_巡山鬼._C_攻击判断._僵直伤害 = 技能._持续时间;

        技能 = MyDataManager.Instance._SOData_Player.F_Get_Player_技能(1010);
        _Mono组件._Mono组件_不能._C_攻击判断._阵营 = _Mono._阵营;
        _Mono组件._Mono组件_不能._C_攻击判断._僵直伤害 = 技能._持续时间;
        _不能基础伤害 = _Data._攻击力 * 技能._法力消耗;

        _不能招式_攻击架势 = MyDataManager.Instance._SOData_Enemy.F_招式数值(9011)._伤害系数;
        _不能招式_普通拳 = MyDataManager.Instance._SOData_Enemy.F_招式数值(9001)._伤害系数;
        _不能招式_跳砸 = MyDataManager.Instance._SOData_Enemy.F_招式数值(9010)._伤害系数;
        _不能招式_掌波 = MyDataManager.Instance._SOData_Enemy.F_招式数值(9004)._伤害系数;

        技能 = MyDataManager.Instance._SOData_Player.F_Get_Player_技能(1011);
        _Mono组件._Mono组件_二姐._C_攻击判断._阵营 = _Mono._阵营;
        _Mono组件._Mono组件_二姐._C_攻击判断._伤害 = _Data._攻击力 * 技能._法力消耗;
        _Mono组件._Mono组件_二姐._C_攻击判断._僵直伤害 = 技能._持续时间;
        // Venom globs spawn from this child, and F_生成一个毒液 reads its position, so a missing Tsf_手
        // is reported here at setup.
        _Tsf_精魄_二姐_手 = _Mono组件._Mono组件_二姐.transform.Find("Tsf_手");
        毒液其他参数 = MyDataManager.Instance._SOData_Enemy.F_招式数值(13008);
        毒液其他参数2 = MyDataManager.Instance._SOData_Enemy.F_招式数值(13009);
        if (_Tsf_精魄_二姐_手 == null)
        {
            Debug.LogError("Tsf_精魄_二姐_手 is null, please check the prefab.");
        }
        return this;
    }
    public override void OnEnter()
    {
        // The equipped id picks the routine below; any id outside 1005 to 1011 falls back to the
        // 1005 routine.
        int id = MyDataManager.Instance._Data_SL._当前使用精魄;
        _Data_Player_技能 = MyDataManager.F_Get_Player_技能(id);

        // The cooldown starts on entry, before the routine runs, so it counts even if the state is
        // left early.
        _Data.F_设置技能CD(_Data._精魄TimerID, _Data_Player_技能._冷却时间);

        _Data._释放蓄力状态 = true;
        // Stops a routine left over from an earlier entry so two sequences never drive the body at
        // once.
        if (_Cor_精魄 != null)
        {
            _Mono.StopCoroutine(_Cor_精魄);
        }
        if (id == 1005)
        {
            _Cor_精魄 = _Mono.StartCoroutine(Cor_幽魂_磕头());
        }
        else if (id == 1006)    //小呱呱
        {
            _Cor_精魄 = _Mono.StartCoroutine(Cor_小呱呱_自爆());
        }
        else if (id == 1007)    //鼠弩手
        {
            _Cor_精魄 = _Mono.StartCoroutine(Cor_鼠弩手());
        }
        else if (id == 1008)    //沙二郎
        {
            _Cor_精魄 = _Mono.StartCoroutine(Cor_沙二郎());
        }
        else if (id == 1009)    //巡山鬼
        {
            _Cor_精魄 = _Mono.StartCoroutine(Cor_巡山鬼());
        }
        else if (id == 1010)    //不能
        {
            _Cor_精魄 = _Mono.StartCoroutine(Cor_不能());
        }
        else if (id == 1011)    //二姐
        {
            _Cor_精魄 = _Mono.StartCoroutine(Cor_二姐_吐毒());
        }
        else
        {
            _Cor_精魄 = _Mono.StartCoroutine(Cor_幽魂_磕头());
        }
    }
    public override void OnExit()
    {
        if (_Cor_精魄 != null)
        {
            _Mono.StopCoroutine(_Cor_精魄);
            _Cor_精魄 = null;
        }
        _Data._释放蓄力状态 = false;
        // Undoes what the routines change: the player sprite becomes visible again and every
        // summon model that takes over the body is hidden, whether or not its routine finished.
        _Mono组件._SR_Model.SetAlpha(1);
        _Mono组件._Mono组件_幽魂.gameObject.SetActive(false);
        _Mono组件._Mono组件_巡山鬼.gameObject.SetActive(false);
        _Mono组件._Mono组件_沙二郎.gameObject.SetActive(false);
        _Mono组件._Mono组件_不能.gameObject.SetActive(false);
        _Mono组件._Mono组件_二姐.gameObject.SetActive(false);
        Physics2D.IgnoreLayerCollision(6, 3, false);
        // Drag and mass return to 5, undoing the mass 999 and drag 1.8 that some routines set,
        // even when they are cut short.
        _Rb2D.drag = 5;
        _Rb2D.mass = 5;
    }
    protected IEnumerator Cor_幽魂_磕头()
    {
        // A huge mass keeps the body from being shoved by collisions while the summon model plays.
        _Rb2D.mass = 999;
        Vector2 pos = _Mono组件.transform.position;
        Object.Instantiate(_Mono组件._GO_烟雾特效Prefab, pos + new Vector2(0, 1.15f), Quaternion.identity);
        _Mono组件._SR_Model.SetAlpha(0);
        _Mono组件._Mono组件_幽魂.gameObject.SetActive(true);
        _Mono组件._Mono组件_幽魂._Ani.Play("磕头", 0, 0);
        yield return new WaitForSeconds(1.15f);
        pos = _Mono组件.transform.position;
        Object.Instantiate(_Mono组件._GO_烟雾特效Prefab, pos + new Vector2(0, 1.15f), Quaternion.identity);

        // One frame passes before leaving; the handle is cleared first so that, if ChangeState
        // runs OnExit, OnExit finds nothing to stop.
        yield return null;
        _Cor_精魄 = null;
        ChangeState(Player_StateName_Type.正常移动);
    }
    protected void F_生成一个毒液()
    {
        var 毒液 = Object.Instantiate(_Mono组件._精魄二姐_毒液_Prefab, _Tsf_精魄_二姐_手.position, Quaternion.identity);
        // The aim point is 12.5 units ahead along the facing, and the random offset is squashed to
        // an ellipse of 5 by 2.5. Facing left from (0,0) with offset (2,3) gives (2,1.5) and a
        // target of (-10.5,1.5).
        Vector2 targetPos = _Mono组件.transform.position + new Vector3((_Data._朝向右边 ? 1 : -1) * 12.5f, 0);
        var offset = Random.insideUnitCircle * 5f;
        offset.y = offset.y * 0.5f;
        毒液.F_Init(targetPos + offset, _Mono组件._Mono组件_二姐._C_攻击判断._伤害, _Mono组件._Mono组件_二姐._C_攻击判断._僵直伤害, Random.Range(毒液其他参数._伤害系数, 毒液其他参数._击退力度), 1);
    }
    protected IEnumerator Cor_二姐_吐毒()
    {
        _Rb2D.mass = 999;
        Vector2 pos = _Mono组件.transform.position;
        Object.Instantiate(_Mono组件._GO_烟雾特效Prefab, pos + new Vector2(0, 1.15f), Quaternion.identity);
        _Mono组件._SR_Model.SetAlpha(0);
        _Mono组件._Mono组件_二姐.gameObject.SetActive(true);
        _Mono组件._Mono组件_二姐._Ani.Play("攻击_吐毒", 0, 0);
        yield return new WaitForSeconds(0.62f);
        // The count is two plus the rounded-up roll: with a range of 1 to 3 and a roll of 1.4,
        // CeilToInt gives 2, so four globs fire 0.08 s apart.
        int 数量 = 2 + Mathf.CeilToInt(Random.Range(毒液其他参数2._伤害系数, 毒液其他参数2._击退力度));
        for (int i = 0; i < 数量; i++)
        {
            F_生成一个毒液();
            yield return new WaitForSeconds(0.08f);
        }
        pos = _Mono组件.transform.position;
        Object.Instantiate(_Mono组件._GO_烟雾特效Prefab, pos + new Vector2(0, 1.15f), Quaternion.identity);

        yield return null;
        _Cor_精魄 = null;
        ChangeState(Player_StateName_Type.正常移动);
    }
    protected IEnumerator Cor_小呱呱_自爆()
    {
        _Ani.Play("精魄_小呱呱");
        yield return new WaitForSeconds(0.33f);
        // The dash speed is re-applied three times 0.06 s apart, holding 25 units/s along the
        // facing for about 0.18 s before the blast.
        for (int i = 0; i < 3; i++)
        {
            _Rb2D.velocity = new Vector2((_Data._朝向右边 ? 1 : -1) * 25, 0);
            yield return new WaitForSeconds(0.06f);
        }
        yield return new WaitForSeconds(0.18f);
        Vector2 pos = _Mono组件.transform.position;
        // The blast is a copy of the prefab configured in Init, placed 1.15 units above the body.
        Object.Instantiate(_Mono组件._C_攻击判断_小呱呱爆炸Prefab, pos + new Vector2(0, 1.15f), Quaternion.identity);
        yield return null;
        _Cor_精魄 = null;
        ChangeState(Player_StateName_Type.正常移动);
    }
    protected IEnumerator Cor_鼠弩手()
    {
        _Ani.Play("精魄_鼠弩手");
        Vector2 pos = _Mono组件.transform.position;
        Object.Instantiate(_Mono组件._GO_烟雾特效Prefab, pos + new Vector2(0, 1.15f), Quaternion.identity);
        yield return new WaitForSeconds(0.75f);
        for (int i = 0; i < 6; i++)
        {
            F_发射弓箭();
            yield return new WaitForSeconds(0.1f);
        }
        pos = _Mono组件.transform.position;
        Object.Instantiate(_Mono组件._GO_烟雾特效Prefab, pos + new Vector2(0, 1.15f), Quaternion.identity);
        yield return null;
        _Cor_精魄 = null;
        ChangeState(Player_StateName_Type.正常移动);
    }
    private void F_发射弓箭()
    {
        AudioManager.Instance.F_Play_SFX_弓狼射箭();
        // Arrows start at _Mono's position, not _Mono组件's, and fly straight right or left by
        // facing; their damage comes from the prefab values set in Init.
        var 弓箭 = Object.Instantiate(_Mono组件._C_弹道_弓箭_精魄鼠弩手Prefab, _Mono.transform.position, Quaternion.identity);
        弓箭.F_Init(_Data._朝向右边 ? Vector2.right : -Vector2.right);
    }
    protected IEnumerator Cor_巡山鬼()
    {
        Vector2 pos = _Mono组件.transform.position;
        Object.Instantiate(_Mono组件._GO_烟雾特效Prefab, pos + new Vector2(0, 1.15f), Quaternion.identity);
        _Mono组件._SR_Model.SetAlpha(0);
        _Mono组件._Mono组件_巡山鬼.gameObject.SetActive(true);
        // Unlike the other takeovers, this one leaves mass unchanged, so the body can still be
        // pushed during the 1.42 s animation.
        _Mono组件._Mono组件_巡山鬼._Ani.Play("攻击_3", 0, 0);
        yield return new WaitForSeconds(1.42f);

        pos = _Mono组件.transform.position;
        Object.Instantiate(_Mono组件._GO_烟雾特效Prefab, pos + new Vector2(0, 1.15f), Quaternion.identity);
        yield return null;
        _Cor_精魄 = null;
        ChangeState(Player_StateName_Type.正常移动);
    }
    protected IEnumerator Cor_沙二郎()
    {
        // Lower drag lets the charge velocity carry; both drag and mass return to 5 when the
        // charge ends.
        _Rb2D.drag = 1.8f;
        _Rb2D.mass = 999;
        Vector2 pos = _Mono组件.transform.position;
        Object.Instantiate(_Mono组件._GO_烟雾特效Prefab, pos + new Vector2(0, 1.15f), Quaternion.identity);
        _Mono组件._SR_Model.SetAlpha(0);
        _Mono组件._Mono组件_沙二郎.gameObject.SetActive(true);
        _Mono组件._Mono组件_沙二郎._Ani.Play("冲撞_0", 0, 0);
        yield return new WaitForSeconds(0.6f);
        _Mono组件._Mono组件_沙二郎._Ani.Play("冲撞_1", 0, 0);
        // The charge follows the input direction, or the facing when there is none: with no input
        // while facing left, the velocity is (-42,0), then (-38,0) after 0.15 s.
        Vector2 currDir = _Data._Dir == Vector2.zero ? new Vector2(_Data._朝向右边 ? 1 : -1, 0) : _Data._Dir;
        _Rb2D.velocity = currDir * 42;
        yield return new WaitForSeconds(0.15f);
        _Rb2D.velocity = currDir * 38;
        yield return new WaitForSeconds(0.4f);
        _Rb2D.drag = 5;
        _Rb2D.mass = 5;
        pos = _Mono组件.transform.position;
        Object.Instantiate(_Mono组件._GO_烟雾特效Prefab, pos + new Vector2(0, 1.15f), Quaternion.identity);
        yield return null;
        _Cor_精魄 = null;
        ChangeState(Player_StateName_Type.正常移动);
    }
    protected IEnumerator Cor_不能()
    {
        _Rb2D.mass = 999;
        Vector2 pos = _Mono组件.transform.position;
        Object.Instantiate(_Mono组件._GO_烟雾特效Prefab, pos + new Vector2(0, 1.15f), Quaternion.identity);
        _Mono组件._SR_Model.SetAlpha(0);
        _Mono组件._Mono组件_不能.gameObject.SetActive(true);
        // The combo marker left by earlier attacks chooses the move and its coefficient: 轻棍2 uses
        // 普通拳, 轻棍3 uses 跳砸, 轻棍4 uses 掌波, and anything else uses 攻击架势. With a base of 50 and a
        // coefficient of 1.2, the hit deals 60.
        if (_Data._State_攻击连段_判定 == Player_StateName_Type.轻棍2)   //三连拳
        {
            _Mono组件._Mono组件_不能._C_攻击判断._伤害 = _不能基础伤害 * _不能招式_普通拳;
            _Mono组件._Mono组件_不能._Ani.Play("攻击_三连拳_2", 0, 0);
            yield return new WaitForSeconds(0.2f);
            _Rb2D.velocity = new Vector2((_Data._朝向右边 ? 25 : -25), 0);
            yield return new WaitForSeconds(0.6f);
            // Reopening the 0.5 s window with the same marker lets the next attack continue the
            // combo from here; the 轻棍4 and default branches leave the marker as it was.
            _Data._State_攻击连段_判定Timer = 0.5f;
            _Data._State_攻击连段_判定 = Player_StateName_Type.轻棍2;
        }
        else if (_Data._State_攻击连段_判定 == Player_StateName_Type.轻棍3)  //跳砸
        {
            _Mono组件._Mono组件_不能._C_攻击判断._伤害 = _不能基础伤害 * _不能招式_跳砸;
            _Mono组件._Mono组件_不能._Ani.Play("攻击_跳砸_Player", 0, 0);
            yield return new WaitForSeconds(0.2f);
            _Rb2D.velocity = new Vector2((_Data._朝向右边 ? 50 : -50), 0);
            yield return new WaitForSeconds(0.6f);
            _Data._State_攻击连段_判定Timer = 0.5f;
            _Data._State_攻击连段_判定 = Player_StateName_Type.轻棍3;
        }
        else if (_Data._State_攻击连段_判定 == Player_StateName_Type.轻棍4)   //三连拳四拳
        {
            _Mono组件._Mono组件_不能._C_攻击判断._伤害 = _不能基础伤害 * _不能招式_掌波;
            _Mono组件._Mono组件_不能._Ani.Play("攻击_三连拳_4", 0, 0);
            yield return new WaitForSeconds(0.1f);
            _Rb2D.velocity = new Vector2((_Data._朝向右边 ? -18 : 18), 0);
            yield return new WaitForSeconds(0.8f);
        }
        else
        {
            _Mono组件._Mono组件_不能._C_攻击判断._伤害 = _不能基础伤害 * _不能招式_攻击架势;
            _Mono组件._Mono组件_不能._Ani.Play("攻击架势", 0, 0);
            yield return new WaitForSeconds(0.9f);
        }
        pos = _Mono组件.transform.position;
        Object.Instantiate(_Mono组件._GO_烟雾特效Prefab, pos + new Vector2(0, 1.15f), Quaternion.identity);
        yield return null;
        _Cor_精魄 = null;
        ChangeState(Player_StateName_Type.正常移动);
    }
    /// <summary>
    /// Empty, because all timing and the return to 正常移动 are handled by the coroutine started in
    /// OnEnter.
    /// </summary>
    public override void OnUpdate()
    {
    }
}
