/*
 * Runs a three-stage boss fight in place of a single boss. Stage 1 spawns at this object's
 * position, and its death starts the blood mist particles. Once stage 1 has vanished, stage 2
 * spawns where it died; when stage 2 vanishes, the mist stops emitting and stage 3 spawns back at
 * this position. Only stage 3 shows the boss death UI, and on death it raises the base death
 * events, shows the cloud teleport, drops the chest and unlocks the map's teleport areas. Whether
 * the whole fight is skipped depends only on stage 3 being recorded as beaten.
 */
using UnityEngine;
using UnityEngine.Events;

public class C_Boss生成器_黄眉 : C_Boss生成器
{
    [Header("黄眉相关")]
    public Enum_Enemy _BossName_1;
    public Enum_Enemy _BossName_2;
    public Enum_Enemy _BossName_3;
    public GameObject _BossPrefab_1;
    public GameObject _BossPrefab_2;
    public GameObject _BossPrefab_3;

    private GameObject _BossGO_1;
    private GameObject _BossGO_2;
    private GameObject _BossGO_3;

    public ParticleSystem _PS_血雾;


    public override void Init()
    {
        _PS_血雾.Stop();

        if (_BossPrefab_1 == null || _BossPrefab_2 == null || _BossPrefab_3 == null)
        {
            Debug.LogError($"<<{_BossName}>>预制体不存在");
            return;
        }

        // The skip check uses _BossName_3, the final stage, while the log messages use the base
        // _BossName.
        if (MyDataManager.Instance.F_判断Boss是否已经击败((int)_BossName_3))
        {
            Debug.LogError($"<<{_BossName}>>已击败或不存在");
            _Event_Boss已死亡?.Invoke();
            _传送区域_筋斗云_Boss?.F_直接显示();
            _C_宝箱_Boss?.F_显示();
            return;
        }

        _List_传送区域 = MapManager.Instance.F_得到当前地图()._List_传送区域;

        //锁门逻辑
        if (_锁门)
        {
            if (_List_传送区域 != null && _List_传送区域.Count > 0)
            {
                foreach (var 传送区域 in _List_传送区域)
                {
                    传送区域._已上锁 = true;
                    传送区域._已上锁_解锁 = false;
                }
            }
        }

        // Any instances left from an earlier Init are destroyed first, so each stage exists at
        // most once.
        F_清空所有Boss实体();

        F_生成第1个Boss();
    }

    private void F_生成第1个Boss()
    {
        _BossGO_1 = Instantiate(_BossPrefab_1, transform.position, Quaternion.identity);
        IBoss Boss= _BossGO_1.GetComponent<IBoss>();
        // Intermediate stages suppress the death UI so no defeat screen appears between stages.
        Boss._开启Boss死亡UI = false;
        Boss.F_特殊调用1();

        _Event_Boss生成?.Invoke();

        _传送区域_筋斗云_Boss?.F_隐藏();
        _C_宝箱_Boss?.F_隐藏();

        //死掉就放PS
        Boss.F_监听Boss死亡(() =>
        {
            _PS_血雾.Play();
        });

        // Stage 2 waits for stage 1 to finish vanishing and takes its last position as the spawn
        // point.
        Boss.F_监听Boss死亡_消失后(pos =>
        {
            F_生成第2个Boss(pos);
        });
    }

    private void F_生成第2个Boss(Vector2 pos)
    {
        _BossGO_2 = Instantiate(_BossPrefab_2, pos, Quaternion.identity);
        IBoss Boss = _BossGO_2.GetComponent<IBoss>();
        Boss._开启Boss死亡UI = false;

        Boss.F_监听Boss死亡_消失后(() =>
        {
            F_生成第3个Boss();
        });
    }

    private void F_生成第3个Boss()
    {
        // StopEmitting lets particles already alive play out instead of vanishing at once.
        _PS_血雾.Stop(true, ParticleSystemStopBehavior.StopEmitting);

        _BossGO_3 = Instantiate(_BossPrefab_3, transform.position, Quaternion.identity);
        IBoss Boss = _BossGO_3.GetComponent<IBoss>();
        Boss._开启Boss死亡UI = true;

        Boss.F_监听Boss死亡(() =>
        {
            _Event_Boss死亡?.Invoke();

            _传送区域_筋斗云_Boss?.F_显示();

            //传送门解锁
            if (_List_传送区域 != null)
            {
                foreach (var 传送区域 in _List_传送区域)
                {
                    传送区域._已上锁_解锁 = true;
                }
            }
        });

        //带位置参数且不会UnInit的事件
        Boss.F_监听Boss死亡(pos =>
        {
            _Event_Boss死亡_带位置?.Invoke(pos);
            // 空降到位置
            _C_宝箱_Boss?.F_空降显示(pos);
        });
    }


    private void OnDisable()
    {
        F_清空所有Boss实体();
    }

    /// <summary>
    /// Each reference is nulled after Destroy so a later Init or OnDisable does not destroy twice.
    /// </summary>
    private void F_清空所有Boss实体()
    {
        if (_BossGO_1 != null)
        {
            Destroy(_BossGO_1);
            _BossGO_1 = null;
        }
        if (_BossGO_2 != null)
        {
            Destroy(_BossGO_2);
            _BossGO_2 = null;
        }
        if (_BossGO_3 != null)
        {
            Destroy(_BossGO_3);
            _BossGO_3 = null;
        }
    }
}
