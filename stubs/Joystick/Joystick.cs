// Stand-in for the third-party on-screen joystick that the original game used (a UI component
// giving Horizontal and Vertical from a touch drag). Pressing on it sets the centre; dragging
// gives the offset from there divided by _半径 (clamped to length 1); releasing gives 0 again.
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// On-screen joystick: Horizontal/Vertical in -1..1 from the drag offset since the press point.
/// </summary>
public class Joystick : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    /// <summary>
    /// Screen distance of a full tilt; a drag further than this still gives length 1.
    /// </summary>
    public float _半径 = 100;
    /// <summary>
    /// Optional knob that follows the drag (anchoredPosition = offset clamped to the radius).
    /// </summary>
    public RectTransform _Handle;

    Vector2 _按下位置;
    Vector2 _输入;
    bool _按下中;

    public float Horizontal => _输入.x;

    public float Vertical => _输入.y;

    public void OnPointerDown(PointerEventData eventData)
    {
        _按下中 = true;
        _按下位置 = eventData.position;
        F_设置输入(new Vector2(0, 0));
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (!_按下中)
        {
            return;
        }
        float 半径 = _半径 > 0 ? _半径 : 1f;
        var offset = eventData.position - _按下位置;
        float x = offset.x / 半径;
        float y = offset.y / 半径;
        float len = (float)System.Math.Sqrt(x * x + y * y);
        if (len > 1f)
        {
            x /= len;
            y /= len;
        }
        F_设置输入(new Vector2(x, y));
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        _按下中 = false;
        F_设置输入(new Vector2(0, 0));
    }

    /// <summary>
    /// Let go when the joystick is switched off mid-drag, as the UI stops sending it events.
    /// </summary>
    void OnDisable()
    {
        _按下中 = false;
        F_设置输入(new Vector2(0, 0));
    }

    void F_设置输入(Vector2 input)
    {
        _输入 = input;
        if (_Handle != null)
        {
            _Handle.anchoredPosition = new Vector2(input.x * _半径, input.y * _半径);
        }
    }
}
