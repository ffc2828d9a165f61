/*
 * Turns the QUASARELInput action map into C# events that other code can subscribe to, and
 * publishes the movement axes as static values. Start enables the actions and wires each action's
 * started or canceled callback to an F_Key_ method, which raises the matching event. Those methods
 * are public, so other code can raise the same events. Holding the interaction action sets a flag
 * that drops most combat and movement presses. The any-key actions track whether the last input
 * came from keyboard or gamepad and announce each switch.
 */
using System;
using BELTELIO;
using UnityEngine;

public class MyInputManager : BELTELIO_MonoSingleton<MyInputManager>
{
    /// <summary>
    /// Every event starts with an empty handler, so raising it needs no null check even when
    /// nothing has subscribed.
    /// </summary>
    public event Action _Key_Down_出租云 = () => { };

    public event Action _Key_Down_交互 = () => { };

    public event Action _Key_Down_饮酒 = () => { };

    public event Action _Key_Down_跳跃 = () => { };

    public event Action _Key_Up_跳跃 = () => { };

    public event Action _Key_Down_轻攻击 = () => { };

    public event Action _Key_Up_轻攻击 = () => { };

    public event Action _Key_Down_翻滚 = () => { };

    public event Action _Key_Down_棍花 = () => { };

    public event Action _Key_Up_棍花 = () => { };

    public event Action _Key_Down_重攻击 = () => { };

    public event Action _Key_Up_重攻击 = () => { };

    public event Action _Key_Down_定身术 = () => { };

    public event Action _Key_Down_隐身 = () => { };

    public event Action _Key_Down_猴子猴孙 = () => { };

    public event Action _Key_Down_化形 = () => { };

    public event Action _Key_Down_精魄 = () => { };

    public event Action _Key_Down_AK = () => { };

    public event Action _Key_Down_修行 = () => { };

    public event Action _Key_Down_ESC = () => { };

    public event Action _Key_Down_Any键盘 = () => { };

    public event Action _Key_Down_Any手柄 = () => { };

    /// <summary>
    /// Set from the moment the interaction action starts until it is cancelled; while it is set,
    /// the gated actions in Start drop their callbacks.
    /// </summary>
    bool _Down_交互 = false;
    public static float Horizontal { get; private set; } = 0;

    public static float Vertical { get; private set; } = 0;

    public Joystick _摇杆 { get; set; }
    /// <summary>
    /// True while the last input came from a gamepad. Only a change raises _Key_Down_Any键盘 or
    /// _Key_Down_Any手柄, so repeated presses on the same device raise nothing more.
    /// </summary>
    public bool _是手柄布局 = false;
    /// <summary>
    /// 新的输入系统
    /// </summary>
    public QUASARELInput _QUASARELInput { get; private set; }
    /// <summary>
    /// Input actions exist only after Start, so Update or anything reading _QUASARELInput before
    /// then gets null.
    /// </summary>
    void Start()
    {
        _QUASARELInput = new QUASARELInput();
        _QUASARELInput.Enable();
        _QUASARELInput.QUASARELPaly.AnyKeyDown键盘.started += (_) =>
        {
            if (_是手柄布局 == true)
            {
                _是手柄布局 = false;
                _Key_Down_Any键盘();
            }
        };
        _QUASARELInput.QUASARELPaly.AnyKeyDown手柄.started += (_) =>
        {
            if (_是手柄布局 == false)
            {
                _是手柄布局 = true;
                _Key_Down_Any手柄();
            }
        };
        // Interaction itself is never gated, so it can always close the gate on the other actions.
        _QUASARELInput.QUASARELPaly.交互.started += (_) =>
         {
             _Down_交互 = true;
             F_Key_Down_交互();
         };
        _QUASARELInput.QUASARELPaly.交互.canceled += (_) =>
        {
            _Down_交互 = false;
        };
        //粗略判断当前是否在交互中
        _QUASARELInput.QUASARELPaly.轻攻击.started += (_) =>
        {
            if (_Down_交互 == false)
            {
                F_Key_Down_轻攻击();
            }
        };
        // Releases are gated too. If interaction is pressed after the attack button goes down, the
        // matching up event is never raised.
        _QUASARELInput.QUASARELPaly.轻攻击.canceled += (_) =>
        {
            if (_Down_交互 == false)
            {
                F_Key_Up_轻攻击();
            }
        };//粗略判断当前是否在交互中
        _QUASARELInput.QUASARELPaly.重攻击.started += (_) =>
        {
            if (_Down_交互 == false)
            {
                F_Key_Down_重攻击();
            }
        };
        _QUASARELInput.QUASARELPaly.重攻击.canceled += (_) =>
        {
            if (_Down_交互 == false)
            {
                F_Key_Up_重攻击();
            }
        };//粗略判断当前是否在交互中
        _QUASARELInput.QUASARELPaly.翻滚.started += (_) =>
        {
            if (_Down_交互 == false)
            {
                F_Key_Down_翻滚();
            }
        };//粗略判断当前是否在交互中
        _QUASARELInput.QUASARELPaly.跳跃.started += (_) =>
        {
            if (_Down_交互 == false)
            {
                F_Key_Down_跳跃();
            }
        };
        _QUASARELInput.QUASARELPaly.跳跃.canceled += (_) =>
         {
             if (_Down_交互 == false)
             {
                 F_Key_Up_跳跃();
             }
         };//粗略判断当前是否在交互中
        _QUASARELInput.QUASARELPaly.AK.started += (_) =>
       {
           if (_Down_交互 == false)
           {
               F_Key_Down_AK();
           }
       };//粗略判断当前是否在交互中
        _QUASARELInput.QUASARELPaly.出租云.started += (_) =>
        {
            if (_Down_交互 == false)
            {
                F_Key_Down_出租云();
            }
        };
        _QUASARELInput.QUASARELPaly.修行.started += (_) =>
        {
            if (_Down_交互 == false)
            {
                F_Key_Down_修行();
            }
        };
        // From here on, stick flourish, drinking, the four skill slots, 精魄, pause and back all
        // ignore the interaction flag.
        _QUASARELInput.QUASARELPaly.棍花.started += (_) =>
        {
            F_Key_Down_棍花();
        };
        _QUASARELInput.QUASARELPaly.棍花.canceled += (_) =>
        {
            F_Key_Up_棍花();
        };
        _QUASARELInput.QUASARELPaly.饮酒.started += (_) =>
        {
            F_Key_Down_饮酒();
        };
        // Skill slots map 1 to 定身术, 2 to 隐身, 3 to 猴子猴孙 and 4 to 化形.
        _QUASARELInput.QUASARELPaly.技能1.started += (_) =>
        {
            F_Key_Down_定身术();
        };
        _QUASARELInput.QUASARELPaly.技能2.started += (_) =>
        {
            F_Key_Down_隐身();
        };
        _QUASARELInput.QUASARELPaly.技能4.started += (_) =>
        {
            F_Key_Down_化形();
        };
        _QUASARELInput.QUASARELPaly.技能3.started += (_) =>
        {
            F_Key_Down_猴子猴孙();
        };
        _QUASARELInput.QUASARELPaly.精魄.started += (_) =>
        {
            F_Key_Down_精魄();
        };
        // Pause raises _Key_Down_ESC directly, since no F_Key method wraps it.
        _QUASARELInput.QUASARELPaly.暂停.started += (_) =>
        {
            _Key_Down_ESC();
        };
        // Back skips the events and goes straight to UIManager, which hands it to the current UI
        // state.
        _QUASARELInput.QUASARELPaly.返回.started += (_) =>
        {
            UIManager.Instance.F_InGame_返回主页();
        };
    }
    void Update()
    {
        //键盘操作
        Vector2 move = _QUASARELInput.QUASARELPaly.移动.ReadValue<Vector2>();
        // Keyboard and joystick values are added, not clamped, so full right on both gives a
        // Horizontal of 2. Both statics are overwritten every frame.
        if (_摇杆)
        {
            Horizontal = move.x + _摇杆.Horizontal;
            Vertical = move.y + _摇杆.Vertical;
        }
        else
        {
            Horizontal = move.x;
            Vertical = move.y;
        }
    }

    /// <summary>
    /// Each F_Key method only raises its event; when called directly, it skips the interaction gate
    /// applied in Start.
    /// </summary>
    public void F_Key_Down_修行()
    {
        _Key_Down_修行();
    }

    public void F_Key_Down_交互()
    {
        _Key_Down_交互();
    }

    public void F_Key_Down_饮酒()
    {
        _Key_Down_饮酒();
    }
    public void F_Key_Down_定身术()
    {
        _Key_Down_定身术();
    }

    public void F_Key_Down_隐身()
    {
        _Key_Down_隐身();
    }

    public void F_Key_Down_猴子猴孙()
    {
        _Key_Down_猴子猴孙();
    }


    public void F_Key_Down_化形()
    {
        _Key_Down_化形();
    }

    public void F_Key_Down_精魄()
    {
        _Key_Down_精魄();
    }
    public void F_Key_Down_跳跃()
    {
        _Key_Down_跳跃();
    }

    public void F_Key_Up_跳跃()
    {
        _Key_Up_跳跃();
    }

    public void F_Key_Down_AK()
    {
        _Key_Down_AK();
    }

    public void F_Key_Down_出租云()
    {
        _Key_Down_出租云();
    }

    public void F_Key_Down_轻攻击()
    {
        _Key_Down_轻攻击();
    }

    public void F_Key_Up_轻攻击()
    {
        _Key_Up_轻攻击();
    }

    public void F_Key_Down_翻滚()
    {
        _Key_Down_翻滚();
    }

    public void F_Key_Down_棍花()
    {
        _Key_Down_棍花();
    }
    public void F_Key_Up_棍花()
    {
        _Key_Up_棍花();
    }

    public void F_Key_Down_重攻击()
    {
        _Key_Down_重攻击();
    }

    public void F_Key_Up_重攻击()
    {
        _Key_Up_重攻击();
    }
}
