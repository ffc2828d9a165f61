/*
 * Shows short status tips over the player and a flickering low-health warning. Each status event
 * sets a world anchor, which LateUpdate projects to screen every frame, and pops the tip with a
 * scaled-time tween. The low-health event sets _Is过低, whose setter either starts the random
 * flicker run in LateUpdate or fades the group out over 0.7 s.
 */
using UnityEngine;
using UnityEngine.UI;
using BELTELIO;
using DG.Tweening;

public class UI_InGame_Main_状态提示 : MonoBehaviour
{
    Camera _MainCamera;

    [SerializeField] public CanvasGroup _CG;
    [SerializeField] public RectTransform _Rect_Tips;
    [SerializeField] public Text _Text_Tips;

    Transform _Tsf_PlayerUI;
    /// <summary>
    /// Lets the first assignment through even when it matches the current value, so the initial
    /// state is always applied.
    /// </summary>
    bool _第一次 = true;
    public bool _Is过低 { set
        {
            if (_第一次 || _mIs过低 != value)
            {
                _第一次 = false;
                _mIs过低 = value;
                if (_mIs过低)
                {
                    // A timer of -1 makes the next LateUpdate pick a new target alpha at once.
                    timer = -1;
                }
                else
                {
                    _CG.DOFade(0f, 0.7f);
                }
            }
        }}
    public bool _mIs过低;

    float _闪烁间隔 = 0.5f;
    float timer=0;
    float _目标Alpha;
    private void Awake()
    {
        _MainCamera = Camera.main;
    }
    void Start()
    {
        _Rect_Tips.localScale = Vector3.zero;
        BELTELIO_EventManager.Instance.Subscribe(EventArgs_Player状态提示._EventID, F_显示玩家状态提示);
        BELTELIO_EventManager.Instance.Subscribe(EventArgs_Player状态提示_生命过低._EventID, F_显示玩家状态提示_生命过低);
    }

    void LateUpdate()
    {

        if (_Tsf_PlayerUI)
        {
            // Done in LateUpdate so the tip tracks the anchor after Update has moved it this
            // frame.
            _Rect_Tips.position = _MainCamera.WorldToScreenPoint(_Tsf_PlayerUI.position);
        }


        if (_mIs过低)
        {
            timer -= Time.deltaTime;
            if (timer <= 0)
            {
                timer= _闪烁间隔;
                // Every 0.5 s the target flips based on the current alpha, between bright (0.7 to
                // 1) and dim (0 to 0.3). The Lerp at rate 5 per second eases toward it, giving an
                // irregular flicker.
                _目标Alpha = _CG.alpha < 0.5f ? Random.Range(0.7f, 1f) : Random.Range(0f, 0.3f);
            }
            _CG.alpha = Mathf.Lerp(_CG.alpha, _目标Alpha,5f*Time.deltaTime);
        }
    }
    Sequence sequence;
    public void F_显示玩家状态提示(BELTELIO_EventArgs args)
    {
        var arg = (EventArgs_Player状态提示)args;
        string tips = arg._Tips;
        _Tsf_PlayerUI = arg._Tsf_PlayerUI;
        // Killing first lets a new tip restart at scale 0.3, then grow for 0.2 s, hold for 0.75 s
        // and shrink for 0.2 s.
        sequence?.Kill();
        _Rect_Tips.DOKill();
        _Rect_Tips.localScale = Vector3.one * 0.3f;
        _Text_Tips.text = tips;
        sequence = DOTween.Sequence();
        sequence.Append(_Rect_Tips.DOScale(1f,0.2f));
        sequence.AppendInterval(0.75f);
        sequence.Append(_Rect_Tips.DOScale(0f,0.2f));
    }

    public void F_显示玩家状态提示_生命过低(BELTELIO_EventArgs args)
    {
        var arg = (EventArgs_Player状态提示_生命过低)args;
        _Is过低 = arg._Is过低;
    }
}
