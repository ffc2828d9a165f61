/*
 * Drives the cultivation panel. Opening it pauses the game with timeScale 0 and
 * GameManager._CanPlay false, shows the player's four stat values, and gates each skill item by
 * its unlock flag in _Data_SL. It also hooks three key events and a level-change event. F_关闭修行
 * removes each of those hooks, restores time, saves data and recomputes point bonuses. Item hints
 * flow from F_文本提示 into F_文字提示, an unscaled DOTween pop-up, while F_弹窗提示 opens a modal popup that
 * remembers its button and the prior selection so its close handler can restore both.
 */
using DG.Tweening;
using BELTELIO;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class UI_InGame_Main_修行 : MonoBehaviour
{
    public Animator _Ani_Player法术;
    public Text _Text_修行点数;
    public GameObject _GO_Btns;

    [Header("修行页面")]
    public CanvasGroup _CG_修行页面;
    [Header("关闭修行按钮")]
    public Button _Btn_关闭修行;
    public Button _Btn_关闭修行_2, _Btn_重置;

    [Header("文字提示")]
    public Text _Text_文字提示;
    public Text _Text_文字提示_修行点数;
    public RectTransform RTsf_文字提示;

    [Header("弹窗提示")]
    public CanvasGroup _CG_弹窗;
    public Text _Text_弹窗提示;
    public Button _Btn_关闭弹窗;
    /// <summary>
    /// Button ID whose hint is shown again when the popup closes; -1 means none, and both close
    /// paths reset it to -1.
    /// </summary>
    int _CurrBtnID = -1;

    [SerializeField] public Text _Text_攻击, _Text_生命, _Text_法力, _Text_气力;
    [SerializeField] public GameObject _GO_定身术, _GO_聚形散气, _GO_化形, _GO_身外身法;
    [SerializeField] public Button _Btn_定身术, _Btn_聚形散气, _Btn_化形, _Btn_身外身法;
    [SerializeField] public My加点ItemInfo _My加点ItemInfo_定身术, _My加点ItemInfo_聚形散气, _My加点ItemInfo_化形, _My加点ItemInfo_身外身法;
    [SerializeField] public My修行_精魄选择 _My修行_精魄选择;
    public GameObject _GO_底图;
    void Awake()
    {
        // Lunch._PCUI also decides whether the spell animator is played on open and close.
        _GO_底图.SetActive(Lunch._PCUI);
        _List_Btn_加点 = new();
        // Only direct children of _GO_Btns that carry My加点ItemInfo are collected; each gets
        // OnAwake then OnShow, and reset and every panel open call OnShow on this same list again.
        foreach (Transform item in _GO_Btns.transform)
        {
            if (item.TryGetComponent<My加点ItemInfo>(out var _加点Btn))
            {
                _List_Btn_加点.Add(_加点Btn);
                _加点Btn.OnAwake();
                _加点Btn.OnShow();
            }
        }
    }
    List<My加点ItemInfo> _List_Btn_加点;
    /// <summary>
    /// Selection saved by F_弹窗提示 and restored when the popup closes, so navigation focus returns to
    /// where it was.
    /// </summary>
    GameObject _打开弹窗前的GO;
    /// <summary>
    /// Running hint sequence, kept so F_清空完本Tip can kill it before a new hint starts.
    /// </summary>
    Sequence sequence;

    void Start()
    {
        _Btn_关闭修行.onClick.AddListener(F_关闭修行);
        _Btn_关闭修行_2.onClick.AddListener(F_关闭修行);

        // After the points are reset, every item's OnShow runs so the displays refresh.
        _Btn_重置.onClick.AddListener(() =>
        {
            MyDataManager.Instance.F_重置修行点();
            foreach (var item in _List_Btn_加点)
            {
                item.OnShow();
            }
        });

        // Subscribed once in Start rather than on each open, unlike the level event.
        BELTELIO_EventManager.Instance.Subscribe(EventArgs_Player_修行点_Change._EventID, F_修行点_Change);
        _Btn_关闭弹窗.onClick.AddListener(() =>
        {
            F_CG_设置可见(_CG_弹窗, false);
            // If the popup came from a button, that button's hint is shown again after the popup
            // hides; F_文本提示 replaces whatever hint was visible.
            if (_CurrBtnID != -1)
            {
                F_文本提示(_CurrBtnID);
                _CurrBtnID = -1;
            }
            EventSystem.current.SetSelectedGameObject(_打开弹窗前的GO);
        });
        // The hint starts at scale zero, and both canvas groups start hidden and non-blocking.
        RTsf_文字提示.localScale = Vector3.zero;
        F_CG_设置可见(_CG_弹窗, false);
        F_CG_设置可见(_CG_修行页面, false);
    }

    /// <summary>
    /// Below max level it shows the preselected buff's description as a persistent hint with its
    /// per-level cost; at max level it shows an empty hint that shrinks away on its own.
    /// </summary>
    public void F_文本提示(int _BtnID)
    {
        if (MyDataManager.Instance.F_判断该BtnID未满级(_BtnID))
        {
            var buff = MyDataManager.Instance.F_Get_PlayerLevel_Buff_预选(_BtnID);
            F_文字提示(buff._升级描述, false, buff._每一级消耗点数.ToString());
        }
        else
        {
            F_文字提示("", true);
        }
    }

    public void F_打开修行面板()
    {
        // Opening sets _CanPlay false, so a second open while the panel is up returns here and the
        // key handlers are not added twice.
        if (!GameManager._CanPlay) return;
        F_清空完本Tip();
        F_更新玩家数值UI();
        UIManager.Instance._Data._UI_InGame._InGame_Main._CG_等级.alpha = 1;
        UIManager.Instance._Data._UI_InGame._InGame_Main._CG_经验.alpha = 1;
        F_CG_设置可见(_CG_修行页面, true);
        if (!Lunch._PCUI) _Ani_Player法术.Play("默认_展开", 0, 0);
        // Because time is stopped, every hint tween below uses SetUpdate(true) so it still
        // animates.
        Time.timeScale = 0f;
        GameManager._CanPlay = false;
        // The same handler goes on three key events, and F_关闭修行 removes all three, so open and
        // close must stay paired.
        MyInputManager.Instance._Key_Down_ESC += F_关闭修行;
        MyInputManager.Instance._Key_Down_翻滚 += F_关闭修行;
        MyInputManager.Instance._Key_Down_修行 += F_关闭修行;
        EventSystem.current.SetSelectedGameObject(_Btn_关闭修行.gameObject);

        // One unlock flag per skill drives three things: the GameObject's visibility, the Button's
        // interactable state and the item's _CanOnClick. 化形 reads _解锁_化形_广智.
        var sl = MyDataManager.Instance._Data_SL;
        _GO_定身术.gameObject.SetActive(sl._解锁_定身术);
        _GO_聚形散气.gameObject.SetActive(sl._解锁_聚形散气);
        _GO_化形.gameObject.SetActive(sl._解锁_化形_广智);
        _GO_身外身法.gameObject.SetActive(sl._解锁_身外身法);

        _Btn_定身术.interactable = sl._解锁_定身术;
        _Btn_聚形散气.interactable = sl._解锁_聚形散气;
        _Btn_化形.interactable = sl._解锁_化形_广智;
        _Btn_身外身法.interactable = sl._解锁_身外身法;

        _My加点ItemInfo_定身术._CanOnClick = sl._解锁_定身术;
        _My加点ItemInfo_聚形散气._CanOnClick = sl._解锁_聚形散气;
        _My加点ItemInfo_化形._CanOnClick = sl._解锁_化形_广智;
        _My加点ItemInfo_身外身法._CanOnClick = sl._解锁_身外身法;

        _My修行_精魄选择.F_打开修行面板();

        // Subscribed on each open and removed in F_关闭修行, so the stat texts refresh on a level
        // change only while the panel is open.
        BELTELIO_EventManager.Instance.Subscribe(EventArgs_Player_等级_Change._EventID, F_等级改变);

        foreach (var item in _List_Btn_加点)
        {
            item.OnShow();
        }
    }
    void F_等级改变(BELTELIO_EventArgs args)
    {
        F_更新玩家数值UI();
    }
    void F_更新玩家数值UI()
    {
        // Values are cast to int, which truncates: 12.9 shows as 12.
        var data = GameManager.Instance._PC._Data;
        _Text_攻击.text = ((int)data._攻击力).ToString();
        _Text_生命.text = ((int)data._Max生命).ToString();
        _Text_法力.text = ((int)data._Max法力).ToString();
        _Text_气力.text = ((int)data._Max气力).ToString();
    }

    public void F_测试更新数值显示()
    {
        MyDataManager.Instance.F_开始游戏_计算玩家加点();
        GameManager.Instance._PC.F_计算加点加成();
        F_更新玩家数值UI();
    }

    /// <summary>
    /// Order: restore time and _CanPlay, save, recompute points and bonuses, then call F_加点后调用. The
    /// popup is hidden and _CurrBtnID cleared so a stale hint is not shown later.
    /// </summary>
    public void F_关闭修行()
    {
        _My修行_精魄选择.F_关闭修行();
        MyInputManager.Instance._Key_Down_翻滚 -= F_关闭修行;
        MyInputManager.Instance._Key_Down_ESC -= F_关闭修行;
        MyInputManager.Instance._Key_Down_修行 -= F_关闭修行;
        BELTELIO_EventManager.Instance.UnSubscribe(EventArgs_Player_等级_Change._EventID, F_等级改变);
        Time.timeScale = 1f;
        GameManager._CanPlay = true;
        MyDataManager.Instance.F_保存数据();
        if (!Lunch._PCUI) _Ani_Player法术.Play("默认", 0, 0);
        MyDataManager.Instance.F_开始游戏_计算玩家加点();
        GameManager.Instance._PC.F_计算加点加成();
        F_CG_设置可见(_CG_修行页面, false);
        EventSystem.current.SetSelectedGameObject(null);
        GameManager.Instance._PC.F_加点后调用();
        F_CG_设置可见(_CG_弹窗, false);
        _CurrBtnID = -1;
    }
    public void F_修行点_Change(BELTELIO_EventArgs args)
    {
        // Direct cast; an args object of another type would throw InvalidCastException.
        var arg = (EventArgs_Player_修行点_Change)args;
        _Text_修行点数.text = arg._当前Val.ToString();
    }

    public void F_弹窗提示(string text, int _BtnID)
    {
        _CurrBtnID = _BtnID;
        F_CG_设置可见(_CG_弹窗, true);
        _Text_弹窗提示.text = text;
        // The selection is saved before focus moves to the close button, so the close handler can
        // put it back.
        _打开弹窗前的GO = EventSystem.current.currentSelectedGameObject;
        EventSystem.current.SetSelectedGameObject(_Btn_关闭弹窗.gameObject);
    }
    void F_清空完本Tip()
    {
        // Kills the sequence and any tweens on the RectTransform, then snaps back to scale 0 at
        // the origin so every hint animates from the same start.
        if (sequence != null) sequence.Kill();
        RTsf_文字提示.DOKill();
        RTsf_文字提示.localScale = Vector3.zero;
        RTsf_文字提示.anchoredPosition = new Vector2(0, 0);
    }
    public void F_文字提示(string tips, bool _会消失 = true, string tip_修行点数 = null)
    {
        F_清空完本Tip();
        _Text_文字提示.text = tips;
        // A null cost hides the cost line; otherwise the line is enabled and formatted.
        if (tip_修行点数 == null)
        {
            _Text_文字提示_修行点数.enabled = false;
        }
        else
        {
            _Text_文字提示_修行点数.enabled = true;
            _Text_文字提示_修行点数.text = $"需要<color=#6DFF53><b>{tip_修行点数}</b></color>修行点";
        }
        // Timeline: 0.2 s growing to scale 1 while rising to y 80. If _会消失 is set, it holds 1.15
        // s, then shrinks to 0 while rising to y 150, about 1.55 s in all. Otherwise the hint
        // stays until the next clear.
        sequence = DOTween.Sequence().SetUpdate(true);
        sequence.Append(RTsf_文字提示.DOScale(1f, 0.2f).SetUpdate(true));
        sequence.Join(RTsf_文字提示.DOAnchorPosY(80f, 0.2f).SetUpdate(true));
        if (_会消失)
        {
            sequence.AppendInterval(1.15f).SetUpdate(true);
            sequence.Append(RTsf_文字提示.DOScale(0f, 0.2f).SetUpdate(true));
            sequence.Join(RTsf_文字提示.DOAnchorPosY(150f, 0.2f).SetUpdate(true));
        }
    }
    /// <summary>
    /// Alpha, interactability and raycast blocking change together, so a hidden group neither shows
    /// nor catches clicks.
    /// </summary>
    public void F_CG_设置可见(CanvasGroup cg, bool 可见)
    {
        cg.alpha = 可见 ? 1 : 0;
        cg.interactable = 可见;
        cg.blocksRaycasts = 可见;
    }
}
