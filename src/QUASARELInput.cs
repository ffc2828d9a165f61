// The input actions of the game, in the shape of the C# class that the Input System generates
// from an .inputactions asset: the asset's JSON is embedded and read with InputActionAsset.FromJson,
// and each action of the map QUASARELPaly is a property of QUASARELPalyActions.
// Keyboard and gamepad bindings: bindings of group "Keyboard" and "Gamepad".

using System;
using UnityEngine.InputSystem;

public partial class @QUASARELInput : IDisposable
{
    /// <summary>
    /// Get-only and assigned once, in the constructor, so every QUASARELInput instance owns the
    /// asset it parsed for itself. Enabling or disabling one instance's asset leaves the actions of
    /// any other instance untouched.
    /// </summary>
    public InputActionAsset asset { get; }
    /// <summary>
    /// Builds the asset from the embedded JSON, then resolves the map and each of its 22 actions
    /// into the readonly fields below. The asset is left disabled here, so no action reports input
    /// until Enable is called. Every lookup passes throwIfNotFound: true. Renaming a map or action
    /// in the JSON without changing the matching string below therefore makes this constructor
    /// throw instead of leaving a field null.
    /// </summary>
    public @QUASARELInput()
    {
        // The map declares 22 actions. Only 移动 is a Value action, with a Vector2 control type and
        // initialStateCheck true, so a direction already held when the map is enabled is reported
        // at once; every Button action waits for a fresh press. Each binding names its action by
        // string and carries a group, Keyboard or Gamepad, matching the two control schemes at the
        // end, which require a Keyboard or a Gamepad device. Composite heads have an empty group,
        // while their up, down, left and right parts carry it.
        asset = InputActionAsset.FromJson(@"{
    ""name"": ""QUASARELInput"",
    ""maps"": [
        {
            ""name"": ""QUASARELPaly"",
            ""id"": ""f5759ab2-0b62-5aca-9271-311eeaf93632"",
            ""actions"": [
                {""name"": ""移动"", ""type"": ""Value"", ""id"": ""f99909fc-fa65-5f07-9d18-87f33878c5e4"", ""expectedControlType"": ""Vector2"", ""initialStateCheck"": true},
                {""name"": ""轻攻击"", ""type"": ""Button"", ""id"": ""55664485-a015-5d25-864e-1ee066677ef5"", ""expectedControlType"": ""Button"", ""initialStateCheck"": false},
                {""name"": ""重攻击"", ""type"": ""Button"", ""id"": ""0368ffc1-0ca6-56f3-96f2-72387d293908"", ""expectedControlType"": ""Button"", ""initialStateCheck"": false},
                {""name"": ""跳跃"", ""type"": ""Button"", ""id"": ""530413cf-cd57-536c-91e7-87f558bb8229"", ""expectedControlType"": ""Button"", ""initialStateCheck"": false},
                {""name"": ""翻滚"", ""type"": ""Button"", ""id"": ""bda31bec-914e-5b47-8aa5-75c8625f0ae2"", ""expectedControlType"": ""Button"", ""initialStateCheck"": false},
                {""name"": ""棍花"", ""type"": ""Button"", ""id"": ""4c08b8b2-e261-5d1a-a70c-58f4dca052b8"", ""expectedControlType"": ""Button"", ""initialStateCheck"": false},
                {""name"": ""饮酒"", ""type"": ""Button"", ""id"": ""7959853c-c0a6-527a-91c2-05fe2299639a"", ""expectedControlType"": ""Button"", ""initialStateCheck"": false},
                {""name"": ""交互"", ""type"": ""Button"", ""id"": ""eb166380-622f-5b54-9215-abca0e7567f1"", ""expectedControlType"": ""Button"", ""initialStateCheck"": false},
                {""name"": ""技能1"", ""type"": ""Button"", ""id"": ""00e5fa8d-0cfa-53ed-bb9c-38ec959c592a"", ""expectedControlType"": ""Button"", ""initialStateCheck"": false},
                {""name"": ""技能2"", ""type"": ""Button"", ""id"": ""1c012600-e2d8-5d0b-bdaf-b56aa20e4d5f"", ""expectedControlType"": ""Button"", ""initialStateCheck"": false},
                {""name"": ""技能3"", ""type"": ""Button"", ""id"": ""c274de8f-730c-56df-a208-cc11fca4f394"", ""expectedControlType"": ""Button"", ""initialStateCheck"": false},
                {""name"": ""技能4"", ""type"": ""Button"", ""id"": ""14b41847-3fb0-5fde-8767-fa063d478ee5"", ""expectedControlType"": ""Button"", ""initialStateCheck"": false},
                {""name"": ""精魄"", ""type"": ""Button"", ""id"": ""48a526d7-af58-5ca7-a197-10d7f7b3524f"", ""expectedControlType"": ""Button"", ""initialStateCheck"": false},
                {""name"": ""AK"", ""type"": ""Button"", ""id"": ""0b335883-532d-53ec-9277-7a542821d8b8"", ""expectedControlType"": ""Button"", ""initialStateCheck"": false},
                {""name"": ""出租云"", ""type"": ""Button"", ""id"": ""f231ca88-c717-564a-8bf8-576576f3b605"", ""expectedControlType"": ""Button"", ""initialStateCheck"": false},
                {""name"": ""修行"", ""type"": ""Button"", ""id"": ""5f1756df-9ded-5774-a645-0c10c92cb5cb"", ""expectedControlType"": ""Button"", ""initialStateCheck"": false},
                {""name"": ""暂停"", ""type"": ""Button"", ""id"": ""2c6fdaf6-a8ce-5461-95b1-c51168702519"", ""expectedControlType"": ""Button"", ""initialStateCheck"": false},
                {""name"": ""返回"", ""type"": ""Button"", ""id"": ""903c1d61-c69c-5ced-bec6-9ec4860f0e22"", ""expectedControlType"": ""Button"", ""initialStateCheck"": false},
                {""name"": ""右扳机"", ""type"": ""Button"", ""id"": ""9d4d4c2e-1c32-5825-b90c-256978684b52"", ""expectedControlType"": ""Button"", ""initialStateCheck"": false},
                {""name"": ""AnyKeyDown"", ""type"": ""Button"", ""id"": ""de30e24b-20a2-5c71-a260-343e0b9a919b"", ""expectedControlType"": ""Button"", ""initialStateCheck"": false},
                {""name"": ""AnyKeyDown键盘"", ""type"": ""Button"", ""id"": ""9b658bc2-5006-529e-a2f4-854643a896ea"", ""expectedControlType"": ""Button"", ""initialStateCheck"": false},
                {""name"": ""AnyKeyDown手柄"", ""type"": ""Button"", ""id"": ""183496c8-b497-59c8-88c2-c69371d187ed"", ""expectedControlType"": ""Button"", ""initialStateCheck"": false}
            ],
            ""bindings"": [
                {""name"": ""WASD"", ""path"": ""2DVector"", ""groups"": """", ""action"": ""移动"", ""isComposite"": true, ""isPartOfComposite"": false},
                {""name"": ""up"", ""path"": ""<Keyboard>/w"", ""groups"": ""Keyboard"", ""action"": ""移动"", ""isComposite"": false, ""isPartOfComposite"": true},
                {""name"": ""down"", ""path"": ""<Keyboard>/s"", ""groups"": ""Keyboard"", ""action"": ""移动"", ""isComposite"": false, ""isPartOfComposite"": true},
                {""name"": ""left"", ""path"": ""<Keyboard>/a"", ""groups"": ""Keyboard"", ""action"": ""移动"", ""isComposite"": false, ""isPartOfComposite"": true},
                {""name"": ""right"", ""path"": ""<Keyboard>/d"", ""groups"": ""Keyboard"", ""action"": ""移动"", ""isComposite"": false, ""isPartOfComposite"": true},
                {""name"": ""方向键"", ""path"": ""2DVector"", ""groups"": """", ""action"": ""移动"", ""isComposite"": true, ""isPartOfComposite"": false},
                {""name"": ""up"", ""path"": ""<Keyboard>/upArrow"", ""groups"": ""Keyboard"", ""action"": ""移动"", ""isComposite"": false, ""isPartOfComposite"": true},
                {""name"": ""down"", ""path"": ""<Keyboard>/downArrow"", ""groups"": ""Keyboard"", ""action"": ""移动"", ""isComposite"": false, ""isPartOfComposite"": true},
                {""name"": ""left"", ""path"": ""<Keyboard>/leftArrow"", ""groups"": ""Keyboard"", ""action"": ""移动"", ""isComposite"": false, ""isPartOfComposite"": true},
                {""name"": ""right"", ""path"": ""<Keyboard>/rightArrow"", ""groups"": ""Keyboard"", ""action"": ""移动"", ""isComposite"": false, ""isPartOfComposite"": true},
                {""name"": ""左摇杆"", ""path"": ""2DVector"", ""groups"": """", ""action"": ""移动"", ""isComposite"": true, ""isPartOfComposite"": false},
                {""name"": ""up"", ""path"": ""<Gamepad>/leftStick/up"", ""groups"": ""Gamepad"", ""action"": ""移动"", ""isComposite"": false, ""isPartOfComposite"": true},
                {""name"": ""down"", ""path"": ""<Gamepad>/leftStick/down"", ""groups"": ""Gamepad"", ""action"": ""移动"", ""isComposite"": false, ""isPartOfComposite"": true},
                {""name"": ""left"", ""path"": ""<Gamepad>/leftStick/left"", ""groups"": ""Gamepad"", ""action"": ""移动"", ""isComposite"": false, ""isPartOfComposite"": true},
                {""name"": ""right"", ""path"": ""<Gamepad>/leftStick/right"", ""groups"": ""Gamepad"", ""action"": ""移动"", ""isComposite"": false, ""isPartOfComposite"": true},
                {""name"": """", ""path"": ""<Keyboard>/j"", ""groups"": ""Keyboard"", ""action"": ""轻攻击"", ""isComposite"": false, ""isPartOfComposite"": false},
                {""name"": """", ""path"": ""<Gamepad>/buttonWest"", ""groups"": ""Gamepad"", ""action"": ""轻攻击"", ""isComposite"": false, ""isPartOfComposite"": false},
                {""name"": """", ""path"": ""<Keyboard>/k"", ""groups"": ""Keyboard"", ""action"": ""重攻击"", ""isComposite"": false, ""isPartOfComposite"": false},
                {""name"": """", ""path"": ""<Gamepad>/buttonNorth"", ""groups"": ""Gamepad"", ""action"": ""重攻击"", ""isComposite"": false, ""isPartOfComposite"": false},
                {""name"": """", ""path"": ""<Keyboard>/space"", ""groups"": ""Keyboard"", ""action"": ""跳跃"", ""isComposite"": false, ""isPartOfComposite"": false},
                {""name"": """", ""path"": ""<Gamepad>/buttonSouth"", ""groups"": ""Gamepad"", ""action"": ""跳跃"", ""isComposite"": false, ""isPartOfComposite"": false},
                {""name"": """", ""path"": ""<Keyboard>/l"", ""groups"": ""Keyboard"", ""action"": ""翻滚"", ""isComposite"": false, ""isPartOfComposite"": false},
                {""name"": """", ""path"": ""<Keyboard>/leftShift"", ""groups"": ""Keyboard"", ""action"": ""翻滚"", ""isComposite"": false, ""isPartOfComposite"": false},
                {""name"": """", ""path"": ""<Gamepad>/buttonEast"", ""groups"": ""Gamepad"", ""action"": ""翻滚"", ""isComposite"": false, ""isPartOfComposite"": false},
                {""name"": """", ""path"": ""<Keyboard>/u"", ""groups"": ""Keyboard"", ""action"": ""棍花"", ""isComposite"": false, ""isPartOfComposite"": false},
                {""name"": """", ""path"": ""<Gamepad>/rightShoulder"", ""groups"": ""Gamepad"", ""action"": ""棍花"", ""isComposite"": false, ""isPartOfComposite"": false},
                {""name"": """", ""path"": ""<Keyboard>/r"", ""groups"": ""Keyboard"", ""action"": ""饮酒"", ""isComposite"": false, ""isPartOfComposite"": false},
                {""name"": """", ""path"": ""<Gamepad>/dpad/down"", ""groups"": ""Gamepad"", ""action"": ""饮酒"", ""isComposite"": false, ""isPartOfComposite"": false},
                {""name"": """", ""path"": ""<Keyboard>/e"", ""groups"": ""Keyboard"", ""action"": ""交互"", ""isComposite"": false, ""isPartOfComposite"": false},
                {""name"": """", ""path"": ""<Gamepad>/dpad/up"", ""groups"": ""Gamepad"", ""action"": ""交互"", ""isComposite"": false, ""isPartOfComposite"": false},
                {""name"": """", ""path"": ""<Keyboard>/1"", ""groups"": ""Keyboard"", ""action"": ""技能1"", ""isComposite"": false, ""isPartOfComposite"": false},
                {""name"": """", ""path"": ""<Gamepad>/dpad/left"", ""groups"": ""Gamepad"", ""action"": ""技能1"", ""isComposite"": false, ""isPartOfComposite"": false},
                {""name"": """", ""path"": ""<Keyboard>/2"", ""groups"": ""Keyboard"", ""action"": ""技能2"", ""isComposite"": false, ""isPartOfComposite"": false},
                {""name"": """", ""path"": ""<Gamepad>/dpad/right"", ""groups"": ""Gamepad"", ""action"": ""技能2"", ""isComposite"": false, ""isPartOfComposite"": false},
                {""name"": """", ""path"": ""<Keyboard>/3"", ""groups"": ""Keyboard"", ""action"": ""技能3"", ""isComposite"": false, ""isPartOfComposite"": false},
                {""name"": """", ""path"": ""<Gamepad>/leftShoulder"", ""groups"": ""Gamepad"", ""action"": ""技能3"", ""isComposite"": false, ""isPartOfComposite"": false},
                {""name"": """", ""path"": ""<Keyboard>/4"", ""groups"": ""Keyboard"", ""action"": ""技能4"", ""isComposite"": false, ""isPartOfComposite"": false},
                {""name"": """", ""path"": ""<Gamepad>/leftTrigger"", ""groups"": ""Gamepad"", ""action"": ""技能4"", ""isComposite"": false, ""isPartOfComposite"": false},
                {""name"": """", ""path"": ""<Keyboard>/q"", ""groups"": ""Keyboard"", ""action"": ""精魄"", ""isComposite"": false, ""isPartOfComposite"": false},
                {""name"": """", ""path"": ""<Gamepad>/rightStickPress"", ""groups"": ""Gamepad"", ""action"": ""精魄"", ""isComposite"": false, ""isPartOfComposite"": false},
                {""name"": """", ""path"": ""<Keyboard>/f"", ""groups"": ""Keyboard"", ""action"": ""AK"", ""isComposite"": false, ""isPartOfComposite"": false},
                {""name"": """", ""path"": ""<Gamepad>/leftStickPress"", ""groups"": ""Gamepad"", ""action"": ""AK"", ""isComposite"": false, ""isPartOfComposite"": false},
                {""name"": """", ""path"": ""<Keyboard>/c"", ""groups"": ""Keyboard"", ""action"": ""出租云"", ""isComposite"": false, ""isPartOfComposite"": false},
                {""name"": """", ""path"": ""<Gamepad>/rightStick/down"", ""groups"": ""Gamepad"", ""action"": ""出租云"", ""isComposite"": false, ""isPartOfComposite"": false},
                {""name"": """", ""path"": ""<Keyboard>/b"", ""groups"": ""Keyboard"", ""action"": ""修行"", ""isComposite"": false, ""isPartOfComposite"": false},
                {""name"": """", ""path"": ""<Gamepad>/select"", ""groups"": ""Gamepad"", ""action"": ""修行"", ""isComposite"": false, ""isPartOfComposite"": false},
                {""name"": """", ""path"": ""<Keyboard>/escape"", ""groups"": ""Keyboard"", ""action"": ""暂停"", ""isComposite"": false, ""isPartOfComposite"": false},
                {""name"": """", ""path"": ""<Gamepad>/start"", ""groups"": ""Gamepad"", ""action"": ""暂停"", ""isComposite"": false, ""isPartOfComposite"": false},
                {""name"": """", ""path"": ""<Keyboard>/backspace"", ""groups"": ""Keyboard"", ""action"": ""返回"", ""isComposite"": false, ""isPartOfComposite"": false},
                {""name"": """", ""path"": ""<Gamepad>/rightStick/up"", ""groups"": ""Gamepad"", ""action"": ""返回"", ""isComposite"": false, ""isPartOfComposite"": false},
                {""name"": """", ""path"": ""<Keyboard>/tab"", ""groups"": ""Keyboard"", ""action"": ""右扳机"", ""isComposite"": false, ""isPartOfComposite"": false},
                {""name"": """", ""path"": ""<Gamepad>/rightTrigger"", ""groups"": ""Gamepad"", ""action"": ""右扳机"", ""isComposite"": false, ""isPartOfComposite"": false},
                {""name"": """", ""path"": ""<Keyboard>/anyKey"", ""groups"": ""Keyboard"", ""action"": ""AnyKeyDown"", ""isComposite"": false, ""isPartOfComposite"": false},
                {""name"": """", ""path"": ""<Gamepad>/buttonSouth"", ""groups"": ""Gamepad"", ""action"": ""AnyKeyDown"", ""isComposite"": false, ""isPartOfComposite"": false},
                {""name"": """", ""path"": ""<Gamepad>/buttonEast"", ""groups"": ""Gamepad"", ""action"": ""AnyKeyDown"", ""isComposite"": false, ""isPartOfComposite"": false},
                {""name"": """", ""path"": ""<Gamepad>/buttonWest"", ""groups"": ""Gamepad"", ""action"": ""AnyKeyDown"", ""isComposite"": false, ""isPartOfComposite"": false},
                {""name"": """", ""path"": ""<Gamepad>/buttonNorth"", ""groups"": ""Gamepad"", ""action"": ""AnyKeyDown"", ""isComposite"": false, ""isPartOfComposite"": false},
                {""name"": """", ""path"": ""<Gamepad>/start"", ""groups"": ""Gamepad"", ""action"": ""AnyKeyDown"", ""isComposite"": false, ""isPartOfComposite"": false},
                {""name"": """", ""path"": ""<Keyboard>/anyKey"", ""groups"": ""Keyboard"", ""action"": ""AnyKeyDown键盘"", ""isComposite"": false, ""isPartOfComposite"": false},
                {""name"": """", ""path"": ""<Gamepad>/*"", ""groups"": ""Gamepad"", ""action"": ""AnyKeyDown手柄"", ""isComposite"": false, ""isPartOfComposite"": false}
            ]
        }
    ],
    ""controlSchemes"": [
        {""name"": ""Keyboard"", ""bindingGroup"": ""Keyboard"", ""devices"": [{""devicePath"": ""<Keyboard>"", ""isOptional"": false, ""isOR"": false}]},
        {""name"": ""Gamepad"", ""bindingGroup"": ""Gamepad"", ""devices"": [{""devicePath"": ""<Gamepad>"", ""isOptional"": false, ""isOR"": false}]}
    ]
}");
        // QUASARELPaly
        m_QUASARELPaly = asset.FindActionMap("QUASARELPaly", throwIfNotFound: true);
        // 移动 reads a Vector2 from three 2DVector composites: W/A/S/D and the arrow keys in the
        // Keyboard group, and the four left-stick directions in the Gamepad group. A further
        // movement source has to be added as another composite with its four direction parts, as
        // these are.
        m_QUASARELPaly_移动 = m_QUASARELPaly.FindAction("移动", throwIfNotFound: true);
        // 轻攻击 is bound to J and to gamepad buttonWest. buttonWest is also a binding of AnyKeyDown,
        // and J counts for AnyKeyDown through <Keyboard>/anyKey, so one press of either performs
        // both actions.
        m_QUASARELPaly_轻攻击 = m_QUASARELPaly.FindAction("轻攻击", throwIfNotFound: true);
        // 重攻击 is bound to K and buttonNorth. As with 轻攻击, both of these also perform AnyKeyDown.
        m_QUASARELPaly_重攻击 = m_QUASARELPaly.FindAction("重攻击", throwIfNotFound: true);
        // 跳跃 is bound to Space and buttonSouth. buttonSouth is shared with AnyKeyDown, and Space
        // falls under the keyboard's anyKey.
        m_QUASARELPaly_跳跃 = m_QUASARELPaly.FindAction("跳跃", throwIfNotFound: true);
        // 翻滚 is the only Button action with two keyboard bindings, L and left Shift, either of
        // which performs it alone. Its gamepad binding, buttonEast, is also listened to by
        // AnyKeyDown.
        m_QUASARELPaly_翻滚 = m_QUASARELPaly.FindAction("翻滚", throwIfNotFound: true);
        // 棍花 is bound to U and the right shoulder button.
        m_QUASARELPaly_棍花 = m_QUASARELPaly.FindAction("棍花", throwIfNotFound: true);
        // 饮酒 is bound to R and d-pad down.
        m_QUASARELPaly_饮酒 = m_QUASARELPaly.FindAction("饮酒", throwIfNotFound: true);
        // 交互 is bound to E and d-pad up.
        m_QUASARELPaly_交互 = m_QUASARELPaly.FindAction("交互", throwIfNotFound: true);
        // 技能1 to 技能4 take the number keys 1 to 4. On the gamepad, 技能1 and 技能2 sit on d-pad left
        // and right.
        m_QUASARELPaly_技能1 = m_QUASARELPaly.FindAction("技能1", throwIfNotFound: true);
        m_QUASARELPaly_技能2 = m_QUASARELPaly.FindAction("技能2", throwIfNotFound: true);
        // 技能3 uses the left shoulder on the gamepad.
        m_QUASARELPaly_技能3 = m_QUASARELPaly.FindAction("技能3", throwIfNotFound: true);
        // 技能4 uses the left trigger, an analog control read here as a button: the action performs
        // once the trigger passes the press point, not at the first touch.
        m_QUASARELPaly_技能4 = m_QUASARELPaly.FindAction("技能4", throwIfNotFound: true);
        // 精魄 is bound to Q and to pressing the right stick.
        m_QUASARELPaly_精魄 = m_QUASARELPaly.FindAction("精魄", throwIfNotFound: true);
        // AK is bound to F and to pressing the left stick.
        m_QUASARELPaly_AK = m_QUASARELPaly.FindAction("AK", throwIfNotFound: true);
        // 出租云 is bound to C and to the right stick pushed down. That stick direction is read as a
        // button, so it performs only when the stick is pushed far enough. The opposite direction,
        // right stick up, drives 返回.
        m_QUASARELPaly_出租云 = m_QUASARELPaly.FindAction("出租云", throwIfNotFound: true);
        // 修行 is bound to B and the gamepad select button.
        m_QUASARELPaly_修行 = m_QUASARELPaly.FindAction("修行", throwIfNotFound: true);
        // 暂停 is bound to Escape and start. start is also one of AnyKeyDown's gamepad bindings, so
        // pausing from a gamepad performs both.
        m_QUASARELPaly_暂停 = m_QUASARELPaly.FindAction("暂停", throwIfNotFound: true);
        // 返回 is bound to Backspace and the right stick pushed up, read as a button like 出租云's
        // downward direction.
        m_QUASARELPaly_返回 = m_QUASARELPaly.FindAction("返回", throwIfNotFound: true);
        // 右扳机 is bound to Tab on the keyboard and the right trigger on the gamepad. The trigger
        // performs it only past its press point.
        m_QUASARELPaly_右扳机 = m_QUASARELPaly.FindAction("右扳机", throwIfNotFound: true);
        // AnyKeyDown listens to any keyboard key and to just five gamepad controls: the four face
        // buttons and start. Shoulders, triggers, the d-pad, select and the sticks do not perform
        // it.
        m_QUASARELPaly_AnyKeyDown = m_QUASARELPaly.FindAction("AnyKeyDown", throwIfNotFound: true);
        // AnyKeyDown键盘 has only the <Keyboard>/anyKey binding, so it never fires from a gamepad.
        m_QUASARELPaly_AnyKeyDown键盘 = m_QUASARELPaly.FindAction("AnyKeyDown键盘", throwIfNotFound: true);
        m_QUASARELPaly_AnyKeyDown手柄 = m_QUASARELPaly.FindAction("AnyKeyDown手柄", throwIfNotFound: true);
    }

    /// <summary>
    /// Disables every action of the asset but does nothing else. The asset object is not destroyed
    /// here, and a later call to Enable turns the same actions on again.
    /// </summary>
    public void Dispose()
    {
        asset.Disable();
    }

    /// <summary>
    /// Enables all actions of the asset at once. It has to run after construction before any action
    /// can perform, and Dispose reverses it.
    /// </summary>
    public void Enable()
    {
        asset.Enable();
    }

    // QUASARELPaly
    private readonly InputActionMap m_QUASARELPaly;
    /// <summary>
    /// One readonly field per action, each assigned exactly once by the constructor's FindAction
    /// calls and read only by the matching property of QUASARELPalyActions.
    /// </summary>
    private readonly InputAction m_QUASARELPaly_移动;
    private readonly InputAction m_QUASARELPaly_轻攻击;
    private readonly InputAction m_QUASARELPaly_重攻击;
    private readonly InputAction m_QUASARELPaly_跳跃;
    private readonly InputAction m_QUASARELPaly_翻滚;
    private readonly InputAction m_QUASARELPaly_棍花;
    private readonly InputAction m_QUASARELPaly_饮酒;
    private readonly InputAction m_QUASARELPaly_交互;
    private readonly InputAction m_QUASARELPaly_技能1;
    private readonly InputAction m_QUASARELPaly_技能2;
    private readonly InputAction m_QUASARELPaly_技能3;
    private readonly InputAction m_QUASARELPaly_技能4;
    private readonly InputAction m_QUASARELPaly_精魄;
    private readonly InputAction m_QUASARELPaly_AK;
    private readonly InputAction m_QUASARELPaly_出租云;
    private readonly InputAction m_QUASARELPaly_修行;
    private readonly InputAction m_QUASARELPaly_暂停;
    private readonly InputAction m_QUASARELPaly_返回;
    private readonly InputAction m_QUASARELPaly_右扳机;
    private readonly InputAction m_QUASARELPaly_AnyKeyDown;
    private readonly InputAction m_QUASARELPaly_AnyKeyDown键盘;
    private readonly InputAction m_QUASARELPaly_AnyKeyDown手柄;
    /// <summary>
    /// A value-type view over one QUASARELInput. It stores only the wrapper reference and forwards
    /// each property to the wrapper's field, so every copy of the struct sees the same InputAction
    /// objects.
    /// </summary>
    public struct QUASARELPalyActions
    {
        /// <summary>
        /// default(QUASARELPalyActions) leaves this null, and every property of such a struct then
        /// throws a NullReferenceException. Obtain the struct through the QUASARELPaly property
        /// instead.
        /// </summary>
        private @QUASARELInput m_Wrapper;
        public QUASARELPalyActions(@QUASARELInput wrapper) { m_Wrapper = wrapper; }
        /// <summary>
        /// Each property returns the action object itself rather than a copy of its state.
        /// Subscribing to its events, or reading its value, therefore acts on the live action
        /// inside the wrapper's asset.
        /// </summary>
        public InputAction @移动 => m_Wrapper.m_QUASARELPaly_移动;
        public InputAction @轻攻击 => m_Wrapper.m_QUASARELPaly_轻攻击;
        public InputAction @重攻击 => m_Wrapper.m_QUASARELPaly_重攻击;
        public InputAction @跳跃 => m_Wrapper.m_QUASARELPaly_跳跃;
        public InputAction @翻滚 => m_Wrapper.m_QUASARELPaly_翻滚;
        public InputAction @棍花 => m_Wrapper.m_QUASARELPaly_棍花;
        public InputAction @饮酒 => m_Wrapper.m_QUASARELPaly_饮酒;
        public InputAction @交互 => m_Wrapper.m_QUASARELPaly_交互;
        public InputAction @技能1 => m_Wrapper.m_QUASARELPaly_技能1;
        public InputAction @技能2 => m_Wrapper.m_QUASARELPaly_技能2;
        public InputAction @技能3 => m_Wrapper.m_QUASARELPaly_技能3;
        public InputAction @技能4 => m_Wrapper.m_QUASARELPaly_技能4;
        public InputAction @精魄 => m_Wrapper.m_QUASARELPaly_精魄;
        public InputAction @AK => m_Wrapper.m_QUASARELPaly_AK;
        public InputAction @出租云 => m_Wrapper.m_QUASARELPaly_出租云;
        public InputAction @修行 => m_Wrapper.m_QUASARELPaly_修行;
        public InputAction @暂停 => m_Wrapper.m_QUASARELPaly_暂停;
        public InputAction @返回 => m_Wrapper.m_QUASARELPaly_返回;
        public InputAction @右扳机 => m_Wrapper.m_QUASARELPaly_右扳机;
        public InputAction @AnyKeyDown => m_Wrapper.m_QUASARELPaly_AnyKeyDown;
        public InputAction @AnyKeyDown键盘 => m_Wrapper.m_QUASARELPaly_AnyKeyDown键盘;
        public InputAction @AnyKeyDown手柄 => m_Wrapper.m_QUASARELPaly_AnyKeyDown手柄;
    }
    /// <summary>
    /// Builds a new struct on every access. That costs only the wrapper reference, and every struct
    /// built this way returns the same actions.
    /// </summary>
    public QUASARELPalyActions @QUASARELPaly => new QUASARELPalyActions(this);
}
