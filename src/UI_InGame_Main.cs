/*
 * Keeps the HUD in step with the hero. While the in-game UI is visible, LateUpdate copies the
 * hero's health, mana, stamina, charge, beans, gourd drinks, level and experience into fill images
 * and texts. The F_UI_*CD calls start spell cooldowns, which Update runs down. Start subscribes
 * events that drive the 广智 form's bars, the item tip and the unlock buttons. Level and experience
 * fade in when they change and fade out once _等级经验显示时间 seconds of real time pass without a change.
 */
using BELTELIO;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The HUD: the hero's health, mana, stamina and charge with its beans, gourd drinks, level and
/// experience, the five spell cooldowns, the 广智 form's bars, the buttons unlocked by dialogue and
/// the item tip.
/// </summary>
public class UI_InGame_Main : MonoBehaviour
{
    [Header("玩家")]
    public GameObject _GO_玩家状态;
    public Image _Img_生命, _Img_法力, _Img_气力;
    public C_UI_蓄力 _C_UI_蓄力;
    public Text _Text_酒;

    [Header("等级经验，变化时显示一会儿")]
    public CanvasGroup _CG_等级, _CG_经验;
    public Text _Text_等级;
    public Image _Img_经验;
    public float _等级经验显示时间 = 3f;

    [Header("技能CD")]
    public Image _Img_定身术CD, _Img_聚形散气CD, _Img_化形CD, _Img_身外身法CD, _Img_精魄CD;

    [Header("化形_广智")]
    public GameObject _GO_广智状态;
    public Image _Img_广智_生命, _Img_广智_神力, _Img_广智_蓄力;

    [Header("解锁后出现的按钮")]
    public Button _MyBtn_电话, _MyBtn_AK;

    [Header("道具提示")]
    public CanvasGroup _CG_道具提示;
    public Text _Text_道具提示;

    public UI_InGame_Main_修行 _UI_InGame_Main_修行;

    UI_InGame _UI_InGame;
    Image[] _Imgs_CD;
    /// <summary>
    /// Slot order matches _Imgs_CD: 0 定身术, 1 聚形散气, 2 化形, 3 身外身法, 4 精魄, as the F_UI_*CD methods
    /// pass.
    /// </summary>
    readonly float[] _CD剩余 = new float[5];
    readonly float[] _CD总 = new float[5];
    /// <summary>
    /// The -1 starting values are compared against in LateUpdate, so the first real beans, level
    /// and experience normally count as changed and are written at once.
    /// </summary>
    int _豆子 = -1;
    int _等级 = -1;
    float _经验 = -1;
    float _等级经验Timer;
    Sequence _Sequence_道具提示;

    void Awake()
    {
        // If no UI_InGame is found above this object, LateUpdate returns at once and the bars
        // never move.
        _UI_InGame = GetComponentInParent<UI_InGame>();
        _Imgs_CD = new[] { _Img_定身术CD, _Img_聚形散气CD, _Img_化形CD, _Img_身外身法CD, _Img_精魄CD };
        foreach (var img in _Imgs_CD)
        {
            img.fillAmount = 0;
        }
        _GO_广智状态.SetActive(false);
        _CG_等级.alpha = 0;
        _CG_经验.alpha = 0;
        _CG_道具提示.alpha = 0;
    }

    void Start()
    {
        _MyBtn_电话.onClick.AddListener(MyInputManager.Instance.F_Key_Down_出租云);
        _MyBtn_AK.onClick.AddListener(MyInputManager.Instance.F_Key_Down_AK);
        // Matches the buttons to the save already loaded; the start-game event refreshes them
        // again later.
        F_刷新解锁按钮(null);

        BELTELIO_EventManager events = BELTELIO_EventManager.Instance;
        events.Subscribe(EventArgs_开始游戏._EventID, F_刷新解锁按钮);
        events.Subscribe(EventArgs_道具提示._EventID, F_显示道具提示);
        events.Subscribe(EventArgs_Player_化形_生命_Change._EventID, args => F_SetFill(_Img_广智_生命, ((EventArgs_Player_化形_生命_Change)args)._当前Val, ((EventArgs_Player_化形_生命_Change)args)._最大Val));
        events.Subscribe(EventArgs_Player_化形_神力_Change._EventID, args => F_SetFill(_Img_广智_神力, ((EventArgs_Player_化形_神力_Change)args)._当前Val, ((EventArgs_Player_化形_神力_Change)args)._最大Val));
        events.Subscribe(EventArgs_Player_化形_蓄力_Change._EventID, args => F_SetFill(_Img_广智_蓄力, ((EventArgs_Player_化形_蓄力_Change)args)._当前Val, ((EventArgs_Player_化形_蓄力_Change)args)._最大Val));
    }

    void Update()
    {
        for (int i = 0; i < _CD剩余.Length; i++)
        {
            if (_CD剩余[i] <= 0) continue;
            _CD剩余[i] -= Time.deltaTime;
            _Imgs_CD[i].fillAmount = _CD剩余[i] > 0 ? _CD剩余[i] / _CD总[i] : 0;
        }
    }

    /// <summary>
    /// The bars follow the hero's data each frame while the in-game UI is shown.
    /// </summary>
    void LateUpdate()
    {
        if (_UI_InGame == null || !_UI_InGame._可见性) return;
        Player_StateData data = GameManager.Instance._PC._Data;
        F_SetFill(_Img_生命, data._Curr生命, data._Max生命);
        F_SetFill(_Img_法力, data._Curr法力, data._Max法力);
        F_SetFill(_Img_气力, data._Curr气力, data._Max气力);
        _C_UI_蓄力.F_SetVal(data._Curr蓄力, data._Max蓄力);
        if (_豆子 != data._Curr豆子)
        {
            _豆子 = data._Curr豆子;
            _C_UI_蓄力.F_Set豆子(_豆子);
        }
        _Text_酒.text = $"葫芦 {data._Curr酒}";

        int 等级 = MyDataManager.Instance._玩家等级;
        if (等级 != _等级 || data._Curr经验 != _经验)
        {
            _等级 = 等级;
            _经验 = data._Curr经验;
            _Text_等级.text = $"{等级}级";
            F_SetFill(_Img_经验, data._Curr经验, data._mMax下一级所需经验);
            // Stops a fade-out still running, which would otherwise pull the alpha back down after
            // it is set to 1.
            _CG_等级.DOKill();
            _CG_经验.DOKill();
            _CG_等级.alpha = 1;
            _CG_经验.alpha = 1;
            _等级经验Timer = _等级经验显示时间;
        }
        else if (_等级经验Timer > 0)
        {
            // Kept up while the skill tree (which shows them too) is open.
            bool 修行中 = _UI_InGame_Main_修行._CG_修行页面.alpha > 0;
            // While the skill tree page is visible the timer is refilled every frame. It counts
            // unscaled time, so it still runs while timeScale is 0.
            _等级经验Timer = 修行中 ? _等级经验显示时间 : _等级经验Timer - Time.unscaledDeltaTime;
            if (_等级经验Timer <= 0)
            {
                // SetUpdate(true) runs the fades on unscaled time, so they finish even when time
                // is stopped.
                _CG_等级.DOFade(0, 0.5f).SetUpdate(true);
                _CG_经验.DOFade(0, 0.5f).SetUpdate(true);
            }
        }
    }

    void F_SetFill(Image img, float curr, float max)
    {
        // A max of 0 or less gives an empty bar and no division. Examples: 30/120 gives 0.25;
        // 150/120 clamps to 1.
        img.fillAmount = max > 0 ? Mathf.Clamp01(curr / max) : 0;
    }

    #region 技能CD
    void F_开始CD(int index, float time)
    {
        _CD剩余[index] = time;
        _CD总[index] = time;
        // A time of 0 or less leaves the image empty, and Update never touches that slot.
        _Imgs_CD[index].fillAmount = time > 0 ? 1 : 0;
    }

    public void F_UI_定身术CD(float time)
    {
        F_开始CD(0, time);
    }

    public void F_UI_聚形散气CD(float time)
    {
        F_开始CD(1, time);
    }

    public void F_UI_化形CD(float time)
    {
        F_开始CD(2, time);
    }

    public void F_UI_身外身法CD(float time)
    {
        F_开始CD(3, time);
    }

    public void F_UI_精魄CD(float time)
    {
        F_开始CD(4, time);
    }
    #endregion

    /// <summary>
    /// The 广智 form has its own bars; the hero's are hidden meanwhile.
    /// </summary>
    public void F_化形_广智(bool 开启)
    {
        _GO_玩家状态.SetActive(!开启);
        _GO_广智状态.SetActive(开启);
    }

    void F_刷新解锁按钮(BELTELIO_EventArgs args)
    {
        PlayerItemDataInfo sl = MyDataManager.Instance._Data_SL;
        _MyBtn_电话.gameObject.SetActive(sl._解锁_出租云);
        _MyBtn_AK.gameObject.SetActive(sl._解锁_AK);
    }

    void F_显示道具提示(BELTELIO_EventArgs args)
    {
        DataInfo_Porp prop = ((EventArgs_道具提示)args)._Prop;
        _Text_道具提示.text = $"获得 {prop._道具Name}";
        // Killing the old sequence and any stray fade lets a new item restart the tip from its
        // current alpha: fade in 0.3 s, hold 2 s, fade out 0.3 s, all on unscaled time.
        _Sequence_道具提示?.Kill();
        _CG_道具提示.DOKill();
        _Sequence_道具提示 = DOTween.Sequence().SetUpdate(true);
        _Sequence_道具提示.Append(_CG_道具提示.DOFade(1, 0.3f));
        _Sequence_道具提示.AppendInterval(2f);
        _Sequence_道具提示.Append(_CG_道具提示.DOFade(0, 0.3f));
    }
}
