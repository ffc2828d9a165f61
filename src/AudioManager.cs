/*
 * Keeps a table from clip name to AudioClip, built once from MyDataManager's audio data, and plays
 * clips by name through three AudioSources: one for background music, one for UI effects and one
 * for game effects. F_OnAwake must run before any play method, because the table starts empty and
 * every lookup would otherwise fail and log an error. Each public wrapper passes a fixed clip name
 * to one of four private helpers. A name that is not in the table is logged with Debug.LogError,
 * and nothing plays.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using BELTELIO;


public class AudioManager : BELTELIO_MonoSingleton<AudioManager>
{
    public AudioSource _AudioS_BGM;
    public AudioSource _AudioS_UISFX;
    public AudioSource _AudioS_SFX;

    /// <summary>
    /// Filled only by F_OnAwake. Dictionary.Add throws on a key that is already present, so a
    /// second F_OnAwake call on the same instance throws at the first key.
    /// </summary>
    Dictionary<string, AudioClip> _Dict_Name_AudioC = new Dictionary<string, AudioClip>();

    public void F_OnAwake()
    {
        // With ignoreListenerPause set, the music and UI sources keep sounding while
        // AudioListener.pause is true. The game-effect source is left to pause with the listener.
        _AudioS_BGM.ignoreListenerPause = true;
        _AudioS_UISFX.ignoreListenerPause = true;

        // Copies the clip of each audio entry under its key, so later lookups go through this
        // table and not the data asset.
        foreach (KeyValuePair<string, SO_Item_Audio> AudioInfo in MyDataManager.Instance._SOData_Audio._Dict_Audio)
        {
            _Dict_Name_AudioC.Add(AudioInfo.Key, AudioInfo.Value._音效);
        }
    }

    /// <summary>
    /// Setting the clip and calling Play starts the track from its beginning. Calling this with the
    /// track that is already playing therefore restarts it.
    /// </summary>
    void F_Play_BGM(string audioName)
    {
        if (_Dict_Name_AudioC.TryGetValue(audioName, out AudioClip audioC))
        {
            _AudioS_BGM.clip = audioC;
            _AudioS_BGM.Play();
        }
        else
        {
            Debug.LogError("没有BGM>>" + audioName);
        }
    }

    /// <summary>
    /// PlayOneShot does not stop or replace clips already sounding on the source, so effects fired
    /// close together overlap.
    /// </summary>
    void F_Play_SFX(string audioName)
    {
        if (_Dict_Name_AudioC.TryGetValue(audioName, out AudioClip audioC))
        {
            _AudioS_SFX.PlayOneShot(audioC);
        }
        else
        {
            Debug.LogError("没有音效>>" + audioName);
        }
    }

    /// <summary>
    /// 音量 is PlayOneShot's volume scale, so it is applied on top of the source's own volume
    /// setting.
    /// </summary>
    void F_Play_SFX(string audioName, float 音量)
    {
        if (_Dict_Name_AudioC.TryGetValue(audioName, out AudioClip audioC))
        {
            _AudioS_SFX.PlayOneShot(audioC, 音量);
        }
        else
        {
            Debug.LogError("没有音效>>" + audioName);
        }
    }

    /// <summary>
    /// UI effects use the source that ignores listener pause, so they stay audible on paused menus.
    /// </summary>
    void F_Play_UISFX(string audioName)
    {
        if (_Dict_Name_AudioC.TryGetValue(audioName, out AudioClip audioC))
        {
            _AudioS_UISFX.PlayOneShot(audioC);
        }
        else
        {
            Debug.LogError("没有音效>>" + audioName);
        }
    }


    #region BGM
    /// <summary>
    /// Each BGM wrapper swaps the single music source to a fixed track. Only one of them sounds at
    /// a time.
    /// </summary>
    public void F_Play_BGM_云宫迅音()
    {
        F_Play_BGM("云宫迅音_8bit版片段_2");
    }
    public void F_Play_BGM_云宫迅音_战斗()
    {
        F_Play_BGM("云宫迅音 战斗");
    }
    public void F_Play_BGM_黑神话_悟空()
    {
        F_Play_BGM("黑神话_悟空");
    }
    public void F_Play_BGM_广智BGM()
    {
        F_Play_BGM("广智小曲");
    }
    public void F_Play_BGM_陕北说书()
    {
        F_Play_BGM("陕北说书");
    }
    public void F_Play_BGM_好运来()
    {
        F_Play_BGM("好运来");
    }
    public void F_Play_BGM_主题曲()
    {
        F_Play_BGM("主题曲");
    }
    #endregion
    #region 虎先锋挂件
    public void F_Play_SFX_虎先锋近战1()
    {
        F_Play_SFX("虎先锋近战1");
    }
    public void F_Play_SFX_虎先锋近战2()
    {
        F_Play_SFX("虎先锋近战2");
    }
    public void F_Play_SFX_虎先锋近战3()
    {
        F_Play_SFX("虎先锋近战3");
    }
    public void F_Play_SFX_虎先锋直拳()
    {
        F_Play_SFX("虎先锋直拳");
    }
    //蛙脚趾猛妖.
    public void F_Play_SFX_呱呱跳砸()
    {
        F_Play_SFX("呱呱跳砸");
    }
    public void F_Play_SFX_呱呱电流()
    {
        F_Play_SFX("呱呱电流");
    }
    public void F_Play_SFX_呱呱释放电球()
    {
        F_Play_SFX("呱呱释放电球");
    }
    public void F_Ani_Play_呱呱跳()
    {
        // Uses the same "跳跃" clip as the player's jump and roll.
        F_Play_SFX("跳跃");
    }
    //巡逻狼
    public void F_Play_SFX_大风车()
    {
        F_Play_SFX("广智大风车");
    }
    //刀狼.
    public void F_Play_SFX_砸地()
    {
        F_Play_SFX("砸地");
    }
    //Boss.
    public void F_Play_SFX_Boss攻击()
    {
        // Boss and minion attacks both play the "刀狼砍击" clip.
        F_Play_SFX("刀狼砍击");
    }
    public void F_Play_SFX_爆炸()
    {
        F_Play_SFX("爆炸");
    }
    //猫妖.
    public void F_Play_SFX_炸弹桶()
    {
        F_Play_SFX("炸弹桶");
    }
    //BossMinion.
    public void F_Play_SFX_小妖攻击()
    {
        F_Play_SFX("刀狼砍击");
    }
    public void F_Play_SFX_小妖死亡()
    {
        F_Play_SFX("小妖死亡");
    }
    public void F_Play_SFX_小呱呱攻击()
    {
        F_Play_SFX("小呱呱攻击");
    }
    public void F_Play_SFX_小呱呱死亡()
    {
        F_Play_SFX("小呱呱死亡");
    }
    #endregion


    #region 猴子
    public void F_Play_SFX_撞击()
    {
        F_Play_SFX("撞击");
    }
    /// <summary>
    /// Same clip as F_Play_SFX_撞击, with a caller-chosen volume scale for hits of different weight.
    /// </summary>
    public void F_Play_SFX_撞击_音量(float 音量)
    {
        F_Play_SFX("撞击", 音量);
    }
    //弓狼.
    public void F_Play_SFX_弓狼射箭()
    {
        F_Play_SFX("弓狼射箭");
    }
    //Boss二阶段嚎叫.
    public void F_Play_SFX_虎先锋咆哮()
    {
        F_Play_SFX("虎先锋咆哮");
    }
    //金池长老.
    public void F_Play_SFX_弹反()
    {
        F_Play_SFX("弹反");
    }
    public void F_Play_SFX_拔刀()
    {
        F_Play_SFX("拔刀");
    }
    /// <summary>
    /// Random.value lies in 0..1 inclusive, so each clip gets about a third of swings. For example,
    /// 0.5 is not below 0.33 but is below 0.66, so it plays "挥砍_2". Any value from 0.66 up to 1.0
    /// plays "挥砍_3".
    /// </summary>
    public void F_Play_SFX_挥砍()
    {
        float random = Random.value;
        if (random < 0.33f)
        {
            F_Play_SFX("挥砍_1");
        }
        else if (random < 0.66f)
        {
            F_Play_SFX("挥砍_2");
        }
        else
        {
            F_Play_SFX("挥砍_3");
        }
    }
    public void F_Play_SFX_波浪咆哮()
    {
        F_Play_SFX("波浪咆哮");
    }
    public void F_Play_SFX_我来助你()
    {
        F_Play_SFX("我来助你");
    }
    public void F_Play_SFX_地震()
    {
        F_Play_SFX("地震");
    }
    /// <summary>
    /// Plays the entrance voice on a fresh copy of the effect source, parented to this object, and
    /// returns it. The caller can then stop or destroy that copy without touching the shared effect
    /// source. This method never destroys the copy. It returns null when the clip is missing.
    /// </summary>
    public AudioSource F_GO_Play_SFX_金池长老入场()
    {
        if (_Dict_Name_AudioC.TryGetValue("金池开场语音", out AudioClip audioC))
        {
            AudioSource audioS = Instantiate(_AudioS_SFX, transform);
            audioS.clip = audioC;
            audioS.Play();
            return audioS;
        }
        else
        {
            Debug.LogError("没有音效>>金池开场语音");
            return null;
        }
    }
    //三个太岁.
    public void F_Play_SFX_爆炸电流()
    {
        F_Play_SFX("爆炸电流");
    }
    public void F_Play_SFX_大落雷()
    {
        F_Play_SFX("大落雷");
    }
    public void F_Play_SFX_小电流()
    {
        F_Play_SFX("小电流");
    }
    //火焰鸦.
    public void F_Play_SFX_发射()
    {
        F_Play_SFX("发射");
    }
    //广智.
    public void F_Play_SFX_落雷()
    {
        F_Play_SFX("落雷");
    }
    public void F_Play_SFX_敲地()
    {
        F_Play_SFX("敲地");
    }
    public void F_Play_SFX_投掷()
    {
        F_Play_SFX("投掷");
    }
    public void F_Play_SFX_重砸()
    {
        F_Play_SFX("重砸");
    }
    //太上老君.
    public void F_Play_SFX_打铁_1()
    {
        F_Play_SFX("打铁_1");
    }
    public void F_Play_SFX_打铁_2()
    {
        F_Play_SFX("打铁_2");
    }
    //锤子哥.
    public void F_Play_SFX_解冻音效0()
    {
        F_Play_SFX("解冻音效0");
    }
    public void F_Play_SFX_解冻音效1()
    {
        F_Play_SFX("解冻音效1");
    }
    public void F_Play_SFX_解冻音效2()
    {
        F_Play_SFX("解冻音效2");
    }
    public void F_Play_SFX_解冻音效3()
    {
        F_Play_SFX("解冻音效3");
    }
    #endregion

    #region 游戏内部交互
    public void F_Play_SFX_广智闪避()
    {
        F_Play_SFX("广智闪避");
    }
    public void F_Play_SFX_破隐一击()
    {
        F_Play_SFX("破隐一击");
    }
    public void F_Play_SFX_分身()
    {
        F_Play_SFX("分身");
    }
    public void F_Play_SFX_打碎罐子()
    {
        F_Play_SFX("罐子");
    }
    public void F_Play_SFX_反弹箭()
    {
        F_Play_SFX("反 弹箭");
    }
    public void F_Play_SFX_收集灵韵()
    {
        F_Play_SFX("收集灵韵");
    }

    //Player.
    public void F_Play_SFX_玩家_轻攻击()
    {
        F_Play_SFX("轻击");
    }
    public void F_Play_SFX_玩家_重攻击()
    {
        F_Play_SFX("重击");
    }
    public void F_Play_SFX_玩家_识破()
    {
        F_Play_SFX("识破");
    }
    public void F_Play_SFX_玩家_喝酒()
    {
        F_Play_SFX("喝药时");
    }
    public void F_Play_SFX_玩家_完美闪避()
    {
        F_Play_SFX("完美闪避");
    }
    public void F_Play_SFX_玩家_定身术()
    {
        F_Play_SFX("定身");
    }
    public void F_Play_SFX_玩家_死亡()
    {
        F_Play_SFX("死亡");
    }
    public void F_Play_SFX_玩家_跳跃_翻滚()
    {
        F_Play_SFX("跳跃");
    }
    public void F_Play_SFX_玩家_蓄力加豆子时()
    {
        F_Play_SFX("蓄力加豆子");
    }
    public void F_Play_SFX_玩家_力竭()
    {
        F_Play_SFX("错误");
    }
    public void F_Play_SFX_玩家_蓄力时()
    {
        F_Play_SFX("蓄力时");
    }
    public void F_Play_SFX_玩家_等级()
    {
        F_Play_SFX("升级");
    }
    public void F_Play_SFX_玩家_上香()
    {
        // Routed through the UI source despite its name, so the sound is not silenced by a
        // listener pause.
        F_Play_UISFX("上香");
    }
    public void F_Play_SFX_玩家_敲钟()
    {
        F_Play_SFX("敲钟");
    }
    public void F_Play_SFX_玩家_精魄()
    {
    }
    public void F_Play_SFX_玩家_变身广智()
    {
        F_Play_SFX("变身广智");
    }
    public void F_Play_SFX_玩家_AK()
    {
        F_Play_SFX("AK");
    }
    public void F_Play_SFX_玩家_跳跃加速()
    {
        F_Play_SFX("跳跃加速");
    }
    #endregion

    #region UI
    /// <summary>
    /// UI wrappers all play through the UI source.
    /// </summary>
    public void F_Play_UISFX_点击()
    {
        F_Play_UISFX("点击");
    }
    public void F_Play_UISFX_三连()
    {
        F_Play_UISFX("三连");
    }
    public void F_Play_UISFX_使用筋斗云()
    {
        F_Play_UISFX("筋斗云");
    }
    public void F_Play_UISFX_修行_升级()
    {
        F_Play_UISFX("修行_升级");
    }
    public void F_Play_UISFX_修行_满级()
    {
        F_Play_UISFX("修行_满级");
    }

    #endregion

}
