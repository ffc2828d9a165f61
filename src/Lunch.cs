/*
 * Boots the game from a loading scene. Awake applies logging, frame-rate and vsync settings, then
 * copies each Inspector-set instance field into its static twin so other code can read the
 * switches without a reference to this component. Start runs as a coroutine that loads the
 * ScriptableObject data assets through Addressables one after another and stores each on
 * MyDataManager, while DOTween moves the progress slider forward. After the audio data arrives it
 * starts AudioManager and MyInputManager. It then loads the Game scene without activating it, and
 * activates it only if the load succeeded.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.ResourceManagement.ResourceProviders;
using UnityEngine.AddressableAssets;
using DG.Tweening;
using UnityEngine.UI;

public class Lunch : MonoBehaviour
{
    /// <summary>
    /// Passed straight to Application.targetFrameRate in Awake.
    /// </summary>
    public int _测试帧率 = 60;
    /// <summary>
    /// When false, Awake leaves QualitySettings.vSyncCount untouched rather than setting it to 0.
    /// </summary>
    public bool 开启垂直同步 = true;
    public bool _开启Debug;
    public Slider _Slider_进度;
    public Text _Text_进度;

    /// <summary>
    /// Each _m field in this block is an Inspector value that Awake copies into the static field
    /// declared right after it; until this Awake has run, the statics still hold their C# defaults.
    /// </summary>
    public bool _m开启测试入口;
    public static bool _开启测试入口;
    public bool _m开启面板;
    public static bool _开启面板;
    public bool _mPCUI;
    public static bool _PCUI;
    public bool _mbiligame;
    public static bool _biligame;

    public bool _m开启旧升级_等级数值;
    public static bool _开启旧升级_等级数值;
    public bool _m开启新升级系统 = true;
    public static bool _开启新升级系统;

    public bool _m在没有修行点的时候隐藏按钮 = true;
    public static bool _在没有修行点的时候隐藏按钮;
    public bool _m关闭多余UI = true;
    public static bool _关闭多余UI;
    public Enum_Enemy _mEnemy_再入轮回Boss;
    public static Enum_Enemy _Enemy_再入轮回Boss;

    public float _m镜头默认大小 = 9;
    /// <summary>
    /// Copied into the static _镜头偏移 in Awake, which is what other code reads.
    /// </summary>
    [Header("目前只偏上下")]
    [Header("Y偏移是3可不能乱改,所有图都会被影响估计")]
    public Vector2 _m镜头偏移 = Vector2.zero;
    public static float _镜头默认大小;
    public static Vector2 _镜头偏移;

    void Awake()
    {
        // Project-wide Physics2D setting: raycasts and overlap queries stop reporting trigger
        // colliders from here on.
        Physics2D.queriesHitTriggers = false;
        // Unless _开启Debug is set, all Unity log output is switched off, including the
        // Debug.LogError calls used elsewhere for ordinary tracing.
        if (_开启Debug)
        {
            Debug.unityLogger.logEnabled = true;
        }
        else
        {
            Debug.unityLogger.logEnabled = false;
        }
        // Where the platform honours vSyncCount, a nonzero value makes Unity ignore
        // targetFrameRate, so with vsync on this number may have no effect.
        Application.targetFrameRate = _测试帧率;
        if (开启垂直同步)
        {
            QualitySettings.vSyncCount = 1;
        }

        _开启测试入口 = _m开启测试入口;
        _开启面板 = _m开启面板;
        _PCUI = _mPCUI;
        _biligame = _mbiligame;

        _开启旧升级_等级数值 = _m开启旧升级_等级数值;
        _开启新升级系统 = _m开启新升级系统;

        _在没有修行点的时候隐藏按钮 = _m在没有修行点的时候隐藏按钮;
        _关闭多余UI = _m关闭多余UI;
        _Enemy_再入轮回Boss = _mEnemy_再入轮回Boss;

        _镜头默认大小 = _m镜头默认大小;
        _镜头偏移 = _m镜头偏移;
    }


    /// <summary>
    /// Returning IEnumerator makes Unity run Start as a coroutine, so each yield spreads the
    /// loading over frames and the slider and text can update.
    /// </summary>
    IEnumerator Start()
    {
        _Slider_进度.value = 0;
        yield return new WaitForEndOfFrame();





        // This 2-second tween toward 0.3 keeps running while the first data assets load; it is
        // killed before the 0.4 step.
        _Slider_进度.DOValue(0.3f, 2f);
        //加载数据
        MyDataManager.Instance.Init();

        yield return new WaitForEndOfFrame();
        // Each asset is polled once per frame until IsDone, and the status text is rewritten on
        // every pass; only after that is Result stored on MyDataManager.
        AsyncOperationHandle<SOData_Player> handle_SOData_Player = Addressables.LoadAssetAsync<SOData_Player>("Assets/_05_Data/Resources_moved/SOData/SOData_Player.asset");
        while (!handle_SOData_Player.IsDone)
        {
            _Text_进度.text = "吗楼正在操练...";
            yield return new WaitForEndOfFrame();
        }
        // The 0.1 s pauses between steps make each status message stay on screen for at least that
        // long.
        yield return new WaitForSeconds(0.1f);
        MyDataManager.Instance._SOData_Player = handle_SOData_Player.Result;

        AsyncOperationHandle<SOData_PlayerLevel> handle_SOData_PlayerLevel = Addressables.LoadAssetAsync<SOData_PlayerLevel>("Assets/_05_Data/Resources_moved/SOData/SOData_PlayerLevel.asset");
        while (!handle_SOData_PlayerLevel.IsDone)
        {
            _Text_进度.text = "吗楼正在升级...";
            yield return new WaitForEndOfFrame();
        }
        yield return new WaitForSeconds(0.1f);
        MyDataManager.Instance._SOData_PlayerLevel = handle_SOData_PlayerLevel.Result;

        AsyncOperationHandle<SOData_PlayerOther> handle_SOData_PlayerOther = Addressables.LoadAssetAsync<SOData_PlayerOther>("Assets/_05_Data/Resources_moved/SOData/SOData_PlayerOther.asset");
        while (!handle_SOData_PlayerOther.IsDone)
        {
            _Text_进度.text = "广智在操练猴子猴孙...";
            yield return new WaitForEndOfFrame();
        }
        yield return new WaitForSeconds(0.1f);
        MyDataManager.Instance._SOData_PlayerOther = handle_SOData_PlayerOther.Result;

        AsyncOperationHandle<SOData_Enemy> handle_SOData_Enemy = Addressables.LoadAssetAsync<SOData_Enemy>("Assets/_05_Data/Resources_moved/SOData/SOData_Enemy.asset");
        while (!handle_SOData_Enemy.IsDone)
        {
            _Text_进度.text = "二郎神真正在练兵...";
            yield return new WaitForEndOfFrame();
        }

        // DOKill stops the still-running tween toward 0.3, so it cannot fight the new 0.4 tween on
        // the same slider value.
        _Slider_进度.DOKill();
        _Slider_进度.DOValue(0.4f, 0.2f);
        yield return new WaitForSeconds(0.1f);
        MyDataManager.Instance._SOData_Enemy = handle_SOData_Enemy.Result;

        AsyncOperationHandle<SOData_对话> handle_SOData_对话 = Addressables.LoadAssetAsync<SOData_对话>("Assets/_05_Data/Resources_moved/SOData/SOData_对话.asset");
        while (!handle_SOData_对话.IsDone)
        {
            _Text_进度.text = "剧本编撰中...";
            yield return new WaitForEndOfFrame();
        }
        _Slider_进度.DOValue(0.5f, 0.2f);
        yield return new WaitForSeconds(0.1f);
        MyDataManager.Instance._SOData_对话 = handle_SOData_对话.Result;

        AsyncOperationHandle<SOData_Map> handle_SOData_Map = Addressables.LoadAssetAsync<SOData_Map>("Assets/_05_Data/Resources_moved/SOData/SOData_Map.asset");
        while (!handle_SOData_Map.IsDone)
        {
            _Text_进度.text = "开天辟地...";
            yield return new WaitForEndOfFrame();
        }
        _Slider_进度.DOValue(0.6f, 0.2f);
        yield return new WaitForSeconds(0.1f);
        MyDataManager.Instance._SOData_Map = handle_SOData_Map.Result;

        AsyncOperationHandle<SOData_Prop> handle_SOData_Prop = Addressables.LoadAssetAsync<SOData_Prop>("Assets/_05_Data/Resources_moved/SOData/SOData_Porp.asset");
        while (!handle_SOData_Prop.IsDone)
        {
            _Text_进度.text = "收集六根...";
            yield return new WaitForEndOfFrame();
        }
        _Slider_进度.DOValue(0.75f, 0.2f);
        yield return new WaitForSeconds(0.1f);
        MyDataManager.Instance._SOData_Prop = handle_SOData_Prop.Result;

        AsyncOperationHandle<SOData_Audio> handle_SOData_Audio = Addressables.LoadAssetAsync<SOData_Audio>("Assets/_05_Data/Resources_moved/SOData/SOData_Audio.asset");
        while (!handle_SOData_Audio.IsDone)
        {
            _Text_进度.text = "接着奏乐接着舞...";
            yield return new WaitForEndOfFrame();
        }
        _Slider_进度.DOValue(0.9f, 0.2f);
        yield return new WaitForSeconds(0.1f);
        MyDataManager.Instance._SOData_Audio = handle_SOData_Audio.Result;
        // This call comes only after _SOData_Audio has been assigned on MyDataManager.
        AudioManager.Instance.F_OnAwake();

        yield return new WaitForEndOfFrame();
        //初始化控制器
        MyInputManager.Instance.Init();

        yield return new WaitForEndOfFrame();
        // activateOnLoad is false and priority is 100, so the scene loads fully but stays inactive
        // until ActivateAsync below; LoadSceneMode.Single then replaces the loaded scenes, this
        // loading scene included.
        AsyncOperationHandle<SceneInstance> handle_Game场景 = Addressables.LoadSceneAsync("Assets/_01_Scenes/Game.unity", LoadSceneMode.Single, false, 100);
        while (!handle_Game场景.IsDone)
        {
            _Text_进度.text = "搭建场景中...";
            yield return new WaitForEndOfFrame();

        }

        yield return new WaitForSeconds(0.1f);
        yield return new WaitForEndOfFrame();
        // The slider jumps to full whether the scene load succeeded or failed.
        _Slider_进度.value = 1f;
        if (handle_Game场景.Status == AsyncOperationStatus.Succeeded)
        {
            _Text_进度.text = "场景加载成功!";
            // The returned activation operation is not awaited; activating a Single-mode scene
            // unloads this scene and this component with it.
            handle_Game场景.Result.ActivateAsync();
        }
        else
        {
            // On failure the coroutine ends here, leaving the loading screen up with this message
            // and no retry.
            _Text_进度.text = "场景加载失败!";
            Debug.LogError("场景加载失败.");
        }
    }

}
