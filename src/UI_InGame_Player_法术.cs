/*
 * Spell-wheel button. A press from the pointer or the right trigger fires the 打开 trigger. A
 * release fires 关闭, and for a pointer release only, picks a spell from the drag direction relative
 * to the button's position.
 */
using BELTELIO;
using UnityEngine;
using UnityEngine.EventSystems;


public class UI_InGame_Player_法术 : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public Animator _Ani;
    protected Camera _MainCamera;
    public RectTransform _RTsf;

    private void OnEnable()
    {
        _Ani.Play("默认", 0, 0);
    }
    void Start()
    {
        _MainCamera = Camera.main;
        var actions = MyInputManager.Instance._QUASARELInput.QUASARELPaly;
        // Trigger input calls the handlers with null, so OnPointerUp returns after the animation
        // and the trigger never picks a spell by direction.
        actions.右扳机.started += _ => OnPointerDown(null);
        actions.右扳机.canceled += _ => OnPointerUp(null);

        if (Lunch._关闭多余UI)
        {
            if (gameObject.TryGetComponent<CanvasGroup>(out var cg))
            {
                // Only alpha is zeroed; the object stays active and its handlers still run.
                cg.alpha = 0;
            }
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        _Ani.SetTrigger("打开");

    }

    public void OnPointerUp(PointerEventData eventData)
    {
        _Ani.SetTrigger("关闭");
        if (eventData==null)
            return;
        Vector2 start = _RTsf.position;
        Vector2 end = eventData.position;
        Vector2 offset = end - start;
        float distance = Vector2.Distance(start, end);
        // Only drags longer than 30 and shorter than 230 screen units count, and the larger axis
        // decides: right 化形, left 定身术, up 隐身, down 猴子猴孙. Offset (100, -40) is about 107.7 long and
        // x-dominant, so it gives 化形.
        if (distance < 230 && distance > 30)
        {

            if (Mathf.Abs(offset.x) > Mathf.Abs(offset.y))
            {
                if (offset.x > 0)
                {
                    MyInputManager.Instance.F_Key_Down_化形();
                }
                else
                {
                    MyInputManager.Instance.F_Key_Down_定身术();
                }
            }
            else
            {
                if (offset.y>0)
                {
                    MyInputManager.Instance.F_Key_Down_隐身();
                }
                else
                {
                    MyInputManager.Instance.F_Key_Down_猴子猴孙();

                }
            }
        }
        else
        {
            Debug.LogError($"取消释放技能");
        }
    }
}
