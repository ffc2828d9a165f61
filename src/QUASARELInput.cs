// The input actions of the game, in the shape of the C# class that the Input System generates
// from an .inputactions asset: the asset's JSON is embedded and read with InputActionAsset.FromJson,
// and each action of the map QUASARELPaly is a property of QUASARELPalyActions.
// Keyboard and gamepad bindings: bindings of group "Keyboard" and "Gamepad".

using System;
using UnityEngine.InputSystem;

public partial class @QUASARELInput : IDisposable
{
    public InputActionAsset asset { get; }
    public @QUASARELInput()
    {
        asset = InputActionAsset.FromJson(@"{
    ""name"": ""QUASARELInput"",
    ""maps"": [
        {
            ""name"": ""QUASARELPaly"",
            ""id"": ""f5759ab2-0b62-5aca-9271-311eeaf93632"",
            ""actions"": [
                {
                    ""name"": ""移动"",
                    ""type"": ""Value"",
                    ""id"": ""f99909fc-fa65-5f07-9d18-87f33878c5e4"",
                    ""expectedControlType"": ""Vector2"",
                    ""processors"": """",
                    ""interactions"": """",
                    ""initialStateCheck"": true
                },
                {
                    ""name"": ""轻攻击"",
                    ""type"": ""Button"",
                    ""id"": ""55664485-a015-5d25-864e-1ee066677ef5"",
                    ""expectedControlType"": ""Button"",
                    ""processors"": """",
                    ""interactions"": """",
                    ""initialStateCheck"": false
                },
                {
                    ""name"": ""重攻击"",
                    ""type"": ""Button"",
                    ""id"": ""0368ffc1-0ca6-56f3-96f2-72387d293908"",
                    ""expectedControlType"": ""Button"",
                    ""processors"": """",
                    ""interactions"": """",
                    ""initialStateCheck"": false
                },
                {
                    ""name"": ""跳跃"",
                    ""type"": ""Button"",
                    ""id"": ""530413cf-cd57-536c-91e7-87f558bb8229"",
                    ""expectedControlType"": ""Button"",
                    ""processors"": """",
                    ""interactions"": """",
                    ""initialStateCheck"": false
                },
                {
                    ""name"": ""翻滚"",
                    ""type"": ""Button"",
                    ""id"": ""bda31bec-914e-5b47-8aa5-75c8625f0ae2"",
                    ""expectedControlType"": ""Button"",
                    ""processors"": """",
                    ""interactions"": """",
                    ""initialStateCheck"": false
                },
                {
                    ""name"": ""棍花"",
                    ""type"": ""Button"",
                    ""id"": ""4c08b8b2-e261-5d1a-a70c-58f4dca052b8"",
                    ""expectedControlType"": ""Button"",
                    ""processors"": """",
                    ""interactions"": """",
                    ""initialStateCheck"": false
                },
                {
                    ""name"": ""饮酒"",
                    ""type"": ""Button"",
                    ""id"": ""7959853c-c0a6-527a-91c2-05fe2299639a"",
                    ""expectedControlType"": ""Button"",
                    ""processors"": """",
                    ""interactions"": """",
                    ""initialStateCheck"": false
                },
                {
                    ""name"": ""交互"",
                    ""type"": ""Button"",
                    ""id"": ""eb166380-622f-5b54-9215-abca0e7567f1"",
                    ""expectedControlType"": ""Button"",
                    ""processors"": """",
                    ""interactions"": """",
                    ""initialStateCheck"": false
                },
                {
                    ""name"": ""技能1"",
                    ""type"": ""Button"",
                    ""id"": ""00e5fa8d-0cfa-53ed-bb9c-38ec959c592a"",
                    ""expectedControlType"": ""Button"",
                    ""processors"": """",
                    ""interactions"": """",
                    ""initialStateCheck"": false
                },
                {
                    ""name"": ""技能2"",
                    ""type"": ""Button"",
                    ""id"": ""1c012600-e2d8-5d0b-bdaf-b56aa20e4d5f"",
                    ""expectedControlType"": ""Button"",
                    ""processors"": """",
                    ""interactions"": """",
                    ""initialStateCheck"": false
                },
                {
                    ""name"": ""技能3"",
                    ""type"": ""Button"",
                    ""id"": ""c274de8f-730c-56df-a208-cc11fca4f394"",
                    ""expectedControlType"": ""Button"",
                    ""processors"": """",
                    ""interactions"": """",
                    ""initialStateCheck"": false
                },
                {
                    ""name"": ""技能4"",
                    ""type"": ""Button"",
                    ""id"": ""14b41847-3fb0-5fde-8767-fa063d478ee5"",
                    ""expectedControlType"": ""Button"",
                    ""processors"": """",
                    ""interactions"": """",
                    ""initialStateCheck"": false
                },
                {
                    ""name"": ""精魄"",
                    ""type"": ""Button"",
                    ""id"": ""48a526d7-af58-5ca7-a197-10d7f7b3524f"",
                    ""expectedControlType"": ""Button"",
                    ""processors"": """",
                    ""interactions"": """",
                    ""initialStateCheck"": false
                },
                {
                    ""name"": ""AK"",
                    ""type"": ""Button"",
                    ""id"": ""0b335883-532d-53ec-9277-7a542821d8b8"",
                    ""expectedControlType"": ""Button"",
                    ""processors"": """",
                    ""interactions"": """",
                    ""initialStateCheck"": false
                },
                {
                    ""name"": ""出租云"",
                    ""type"": ""Button"",
                    ""id"": ""f231ca88-c717-564a-8bf8-576576f3b605"",
                    ""expectedControlType"": ""Button"",
                    ""processors"": """",
                    ""interactions"": """",
                    ""initialStateCheck"": false
                },
                {
                    ""name"": ""修行"",
                    ""type"": ""Button"",
                    ""id"": ""5f1756df-9ded-5774-a645-0c10c92cb5cb"",
                    ""expectedControlType"": ""Button"",
                    ""processors"": """",
                    ""interactions"": """",
                    ""initialStateCheck"": false
                },
                {
                    ""name"": ""暂停"",
                    ""type"": ""Button"",
                    ""id"": ""2c6fdaf6-a8ce-5461-95b1-c51168702519"",
                    ""expectedControlType"": ""Button"",
                    ""processors"": """",
                    ""interactions"": """",
                    ""initialStateCheck"": false
                },
                {
                    ""name"": ""返回"",
                    ""type"": ""Button"",
                    ""id"": ""903c1d61-c69c-5ced-bec6-9ec4860f0e22"",
                    ""expectedControlType"": ""Button"",
                    ""processors"": """",
                    ""interactions"": """",
                    ""initialStateCheck"": false
                },
                {
                    ""name"": ""右扳机"",
                    ""type"": ""Button"",
                    ""id"": ""9d4d4c2e-1c32-5825-b90c-256978684b52"",
                    ""expectedControlType"": ""Button"",
                    ""processors"": """",
                    ""interactions"": """",
                    ""initialStateCheck"": false
                },
                {
                    ""name"": ""AnyKeyDown"",
                    ""type"": ""Button"",
                    ""id"": ""de30e24b-20a2-5c71-a260-343e0b9a919b"",
                    ""expectedControlType"": ""Button"",
                    ""processors"": """",
                    ""interactions"": """",
                    ""initialStateCheck"": false
                },
                {
                    ""name"": ""AnyKeyDown键盘"",
                    ""type"": ""Button"",
                    ""id"": ""9b658bc2-5006-529e-a2f4-854643a896ea"",
                    ""expectedControlType"": ""Button"",
                    ""processors"": """",
                    ""interactions"": """",
                    ""initialStateCheck"": false
                },
                {
                    ""name"": ""AnyKeyDown手柄"",
                    ""type"": ""Button"",
                    ""id"": ""183496c8-b497-59c8-88c2-c69371d187ed"",
                    ""expectedControlType"": ""Button"",
                    ""processors"": """",
                    ""interactions"": """",
                    ""initialStateCheck"": false
                }
            ],
            ""bindings"": [
                {
                    ""name"": ""WASD"",
                    ""id"": ""7832ba63-61e2-556d-8014-d7cdebfb3e79"",
                    ""path"": ""2DVector"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": """",
                    ""action"": ""移动"",
                    ""isComposite"": true,
                    ""isPartOfComposite"": false
                },
                {
                    ""name"": ""up"",
                    ""id"": ""e3e05c0c-4230-561b-a5a4-99b8acdbecdb"",
                    ""path"": ""<Keyboard>/w"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Keyboard"",
                    ""action"": ""移动"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": true
                },
                {
                    ""name"": ""down"",
                    ""id"": ""660f12d2-556b-51f1-9bb1-e8a3f0ed8d4e"",
                    ""path"": ""<Keyboard>/s"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Keyboard"",
                    ""action"": ""移动"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": true
                },
                {
                    ""name"": ""left"",
                    ""id"": ""b670a888-82a5-528f-b189-9fb239a4de21"",
                    ""path"": ""<Keyboard>/a"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Keyboard"",
                    ""action"": ""移动"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": true
                },
                {
                    ""name"": ""right"",
                    ""id"": ""c224c131-c75c-58b6-bbc7-33ffd2c37691"",
                    ""path"": ""<Keyboard>/d"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Keyboard"",
                    ""action"": ""移动"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": true
                },
                {
                    ""name"": ""方向键"",
                    ""id"": ""46394631-1883-5e64-b4b8-eb0d585611dc"",
                    ""path"": ""2DVector"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": """",
                    ""action"": ""移动"",
                    ""isComposite"": true,
                    ""isPartOfComposite"": false
                },
                {
                    ""name"": ""up"",
                    ""id"": ""484aae89-ce3d-5ccb-b439-09ade3a8af1d"",
                    ""path"": ""<Keyboard>/upArrow"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Keyboard"",
                    ""action"": ""移动"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": true
                },
                {
                    ""name"": ""down"",
                    ""id"": ""dc0c93d2-6e42-5f9b-9b2c-4a7d694f8c7f"",
                    ""path"": ""<Keyboard>/downArrow"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Keyboard"",
                    ""action"": ""移动"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": true
                },
                {
                    ""name"": ""left"",
                    ""id"": ""9e384ab6-37a4-5023-b251-1449c265a64b"",
                    ""path"": ""<Keyboard>/leftArrow"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Keyboard"",
                    ""action"": ""移动"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": true
                },
                {
                    ""name"": ""right"",
                    ""id"": ""255097f0-7b4b-561f-8081-c295ffa4e300"",
                    ""path"": ""<Keyboard>/rightArrow"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Keyboard"",
                    ""action"": ""移动"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": true
                },
                {
                    ""name"": ""左摇杆"",
                    ""id"": ""bda97ba1-8ee5-5ac6-a23a-996ee81e15e0"",
                    ""path"": ""2DVector"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": """",
                    ""action"": ""移动"",
                    ""isComposite"": true,
                    ""isPartOfComposite"": false
                },
                {
                    ""name"": ""up"",
                    ""id"": ""bd8fc716-cee4-5c01-8816-9390233d3751"",
                    ""path"": ""<Gamepad>/leftStick/up"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Gamepad"",
                    ""action"": ""移动"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": true
                },
                {
                    ""name"": ""down"",
                    ""id"": ""95a741c3-c537-5de2-83d2-e837b6988c03"",
                    ""path"": ""<Gamepad>/leftStick/down"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Gamepad"",
                    ""action"": ""移动"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": true
                },
                {
                    ""name"": ""left"",
                    ""id"": ""96e9d917-6d85-52fd-a571-89b444d73e53"",
                    ""path"": ""<Gamepad>/leftStick/left"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Gamepad"",
                    ""action"": ""移动"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": true
                },
                {
                    ""name"": ""right"",
                    ""id"": ""35177e47-18a9-5050-ba8a-614a477c1959"",
                    ""path"": ""<Gamepad>/leftStick/right"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Gamepad"",
                    ""action"": ""移动"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": true
                },
                {
                    ""name"": """",
                    ""id"": ""f01223e0-5699-5f5c-be42-5344640e2e8d"",
                    ""path"": ""<Keyboard>/j"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Keyboard"",
                    ""action"": ""轻攻击"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": false
                },
                {
                    ""name"": """",
                    ""id"": ""dcc3027e-11c2-5525-8036-0a0960f15089"",
                    ""path"": ""<Gamepad>/buttonWest"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Gamepad"",
                    ""action"": ""轻攻击"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": false
                },
                {
                    ""name"": """",
                    ""id"": ""1eb0c7c1-dc4e-5aa7-9876-466e3c82d6bd"",
                    ""path"": ""<Keyboard>/k"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Keyboard"",
                    ""action"": ""重攻击"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": false
                },
                {
                    ""name"": """",
                    ""id"": ""2b1d3714-43de-508a-a210-1636a5de487f"",
                    ""path"": ""<Gamepad>/buttonNorth"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Gamepad"",
                    ""action"": ""重攻击"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": false
                },
                {
                    ""name"": """",
                    ""id"": ""f77fc840-2957-5b8c-b09e-b1a4a7954606"",
                    ""path"": ""<Keyboard>/space"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Keyboard"",
                    ""action"": ""跳跃"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": false
                },
                {
                    ""name"": """",
                    ""id"": ""a7f100e5-1f4e-5887-8f93-6b3e8084d803"",
                    ""path"": ""<Gamepad>/buttonSouth"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Gamepad"",
                    ""action"": ""跳跃"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": false
                },
                {
                    ""name"": """",
                    ""id"": ""f49fef31-3a8a-582d-89a6-aa985aa39585"",
                    ""path"": ""<Keyboard>/l"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Keyboard"",
                    ""action"": ""翻滚"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": false
                },
                {
                    ""name"": """",
                    ""id"": ""6eb9a85e-fca1-5dac-85ce-5bc2107950ca"",
                    ""path"": ""<Keyboard>/leftShift"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Keyboard"",
                    ""action"": ""翻滚"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": false
                },
                {
                    ""name"": """",
                    ""id"": ""2981ddd1-b477-5969-a6af-0b9bd0214b3c"",
                    ""path"": ""<Gamepad>/buttonEast"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Gamepad"",
                    ""action"": ""翻滚"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": false
                },
                {
                    ""name"": """",
                    ""id"": ""70a6e79d-4806-5c05-8247-15940998e4fc"",
                    ""path"": ""<Keyboard>/u"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Keyboard"",
                    ""action"": ""棍花"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": false
                },
                {
                    ""name"": """",
                    ""id"": ""02f28e86-c134-5689-99de-9c0cfe54bf67"",
                    ""path"": ""<Gamepad>/rightShoulder"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Gamepad"",
                    ""action"": ""棍花"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": false
                },
                {
                    ""name"": """",
                    ""id"": ""5ea63368-b047-538d-b882-875aae31facd"",
                    ""path"": ""<Keyboard>/r"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Keyboard"",
                    ""action"": ""饮酒"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": false
                },
                {
                    ""name"": """",
                    ""id"": ""95da7741-a6fa-5036-a999-f6bd1c122a21"",
                    ""path"": ""<Gamepad>/dpad/down"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Gamepad"",
                    ""action"": ""饮酒"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": false
                },
                {
                    ""name"": """",
                    ""id"": ""4265f923-8a07-51ea-8ba4-65e152c29172"",
                    ""path"": ""<Keyboard>/e"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Keyboard"",
                    ""action"": ""交互"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": false
                },
                {
                    ""name"": """",
                    ""id"": ""8f8ba54a-e620-56e4-be70-52e625a5b821"",
                    ""path"": ""<Gamepad>/dpad/up"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Gamepad"",
                    ""action"": ""交互"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": false
                },
                {
                    ""name"": """",
                    ""id"": ""bd31e076-ae23-53df-8e21-2d98a2b79334"",
                    ""path"": ""<Keyboard>/1"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Keyboard"",
                    ""action"": ""技能1"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": false
                },
                {
                    ""name"": """",
                    ""id"": ""b8b0a715-0c5e-51ab-a0be-7a56e3622c46"",
                    ""path"": ""<Gamepad>/dpad/left"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Gamepad"",
                    ""action"": ""技能1"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": false
                },
                {
                    ""name"": """",
                    ""id"": ""e14f51c7-1d9f-5715-b956-172aac2130a0"",
                    ""path"": ""<Keyboard>/2"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Keyboard"",
                    ""action"": ""技能2"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": false
                },
                {
                    ""name"": """",
                    ""id"": ""bb51aa78-b297-5bf6-a73a-5694b7d1ff7b"",
                    ""path"": ""<Gamepad>/dpad/right"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Gamepad"",
                    ""action"": ""技能2"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": false
                },
                {
                    ""name"": """",
                    ""id"": ""52f59fe6-6bac-516f-91db-f1bff25c391d"",
                    ""path"": ""<Keyboard>/3"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Keyboard"",
                    ""action"": ""技能3"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": false
                },
                {
                    ""name"": """",
                    ""id"": ""bd3bf50b-751d-53b6-8c9f-2c064603258b"",
                    ""path"": ""<Gamepad>/leftShoulder"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Gamepad"",
                    ""action"": ""技能3"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": false
                },
                {
                    ""name"": """",
                    ""id"": ""e36466dd-069a-5508-b74b-f68f5c13a1db"",
                    ""path"": ""<Keyboard>/4"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Keyboard"",
                    ""action"": ""技能4"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": false
                },
                {
                    ""name"": """",
                    ""id"": ""1ad4ee75-061d-5bb3-a4fc-b14c64e2cad1"",
                    ""path"": ""<Gamepad>/leftTrigger"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Gamepad"",
                    ""action"": ""技能4"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": false
                },
                {
                    ""name"": """",
                    ""id"": ""9f505b35-d06f-5c57-b0d6-035719aae70f"",
                    ""path"": ""<Keyboard>/q"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Keyboard"",
                    ""action"": ""精魄"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": false
                },
                {
                    ""name"": """",
                    ""id"": ""616ff963-c584-560f-b4be-473ac084218e"",
                    ""path"": ""<Gamepad>/rightStickPress"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Gamepad"",
                    ""action"": ""精魄"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": false
                },
                {
                    ""name"": """",
                    ""id"": ""bb02456a-d0b8-513d-9ec1-f4faa179b2a3"",
                    ""path"": ""<Keyboard>/f"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Keyboard"",
                    ""action"": ""AK"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": false
                },
                {
                    ""name"": """",
                    ""id"": ""c79e78aa-4bce-5534-bb3b-47d3d9196c6a"",
                    ""path"": ""<Gamepad>/leftStickPress"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Gamepad"",
                    ""action"": ""AK"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": false
                },
                {
                    ""name"": """",
                    ""id"": ""81fa64c6-f17e-5ad4-8e03-1c15088369b9"",
                    ""path"": ""<Keyboard>/c"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Keyboard"",
                    ""action"": ""出租云"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": false
                },
                {
                    ""name"": """",
                    ""id"": ""53b1d782-81e0-59d3-9c43-fb3f9c3a9672"",
                    ""path"": ""<Gamepad>/rightStick/down"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Gamepad"",
                    ""action"": ""出租云"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": false
                },
                {
                    ""name"": """",
                    ""id"": ""fe9c46df-c2d8-5094-9822-a25d9be98d08"",
                    ""path"": ""<Keyboard>/b"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Keyboard"",
                    ""action"": ""修行"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": false
                },
                {
                    ""name"": """",
                    ""id"": ""bbb5a426-2867-5476-b001-b9efd242f544"",
                    ""path"": ""<Gamepad>/select"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Gamepad"",
                    ""action"": ""修行"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": false
                },
                {
                    ""name"": """",
                    ""id"": ""0ee6b731-bc73-5b85-a562-60fbc8d32cbc"",
                    ""path"": ""<Keyboard>/escape"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Keyboard"",
                    ""action"": ""暂停"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": false
                },
                {
                    ""name"": """",
                    ""id"": ""eae459ab-d75f-5d37-8c94-4e5466329a2f"",
                    ""path"": ""<Gamepad>/start"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Gamepad"",
                    ""action"": ""暂停"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": false
                },
                {
                    ""name"": """",
                    ""id"": ""f32025a9-7204-559f-b4bc-c859d8ddc9bb"",
                    ""path"": ""<Keyboard>/backspace"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Keyboard"",
                    ""action"": ""返回"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": false
                },
                {
                    ""name"": """",
                    ""id"": ""c6cfd232-1825-56f2-9ff3-578ff934db38"",
                    ""path"": ""<Gamepad>/rightStick/up"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Gamepad"",
                    ""action"": ""返回"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": false
                },
                {
                    ""name"": """",
                    ""id"": ""c0495a71-de7b-50ce-b783-e2e7f5e5d8a5"",
                    ""path"": ""<Keyboard>/tab"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Keyboard"",
                    ""action"": ""右扳机"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": false
                },
                {
                    ""name"": """",
                    ""id"": ""6f6d3205-6307-5586-8c76-213bfebe09ad"",
                    ""path"": ""<Gamepad>/rightTrigger"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Gamepad"",
                    ""action"": ""右扳机"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": false
                },
                {
                    ""name"": """",
                    ""id"": ""62d6ce91-83ae-5abb-a28f-34be38a294ef"",
                    ""path"": ""<Keyboard>/anyKey"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Keyboard"",
                    ""action"": ""AnyKeyDown"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": false
                },
                {
                    ""name"": """",
                    ""id"": ""33005e85-f27f-59e0-8646-8534c18a9154"",
                    ""path"": ""<Gamepad>/buttonSouth"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Gamepad"",
                    ""action"": ""AnyKeyDown"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": false
                },
                {
                    ""name"": """",
                    ""id"": ""b7de9ddc-56b3-5e36-90cb-aa871d1b8531"",
                    ""path"": ""<Gamepad>/buttonEast"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Gamepad"",
                    ""action"": ""AnyKeyDown"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": false
                },
                {
                    ""name"": """",
                    ""id"": ""587edb42-fc8d-544f-b23b-0706cc2378ee"",
                    ""path"": ""<Gamepad>/buttonWest"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Gamepad"",
                    ""action"": ""AnyKeyDown"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": false
                },
                {
                    ""name"": """",
                    ""id"": ""66c2486b-5470-57df-ad5e-6739013d29c3"",
                    ""path"": ""<Gamepad>/buttonNorth"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Gamepad"",
                    ""action"": ""AnyKeyDown"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": false
                },
                {
                    ""name"": """",
                    ""id"": ""3f4c879c-1c0c-5081-ac7b-437a9b9d175a"",
                    ""path"": ""<Gamepad>/start"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Gamepad"",
                    ""action"": ""AnyKeyDown"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": false
                },
                {
                    ""name"": """",
                    ""id"": ""0bddab3b-98a8-576e-8f39-3612aceb1b52"",
                    ""path"": ""<Keyboard>/anyKey"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Keyboard"",
                    ""action"": ""AnyKeyDown键盘"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": false
                },
                {
                    ""name"": """",
                    ""id"": ""26f9e97c-d974-59e2-bf95-e25e0216fd34"",
                    ""path"": ""<Gamepad>/*"",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": ""Gamepad"",
                    ""action"": ""AnyKeyDown手柄"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": false
                }
            ]
        }
    ],
    ""controlSchemes"": [
        {
            ""name"": ""Keyboard"",
            ""bindingGroup"": ""Keyboard"",
            ""devices"": [
                {
                    ""devicePath"": ""<Keyboard>"",
                    ""isOptional"": false,
                    ""isOR"": false
                }
            ]
        },
        {
            ""name"": ""Gamepad"",
            ""bindingGroup"": ""Gamepad"",
            ""devices"": [
                {
                    ""devicePath"": ""<Gamepad>"",
                    ""isOptional"": false,
                    ""isOR"": false
                }
            ]
        }
    ]
}");
        // QUASARELPaly
        m_QUASARELPaly = asset.FindActionMap("QUASARELPaly", throwIfNotFound: true);
        m_QUASARELPaly_移动 = m_QUASARELPaly.FindAction("移动", throwIfNotFound: true);
        m_QUASARELPaly_轻攻击 = m_QUASARELPaly.FindAction("轻攻击", throwIfNotFound: true);
        m_QUASARELPaly_重攻击 = m_QUASARELPaly.FindAction("重攻击", throwIfNotFound: true);
        m_QUASARELPaly_跳跃 = m_QUASARELPaly.FindAction("跳跃", throwIfNotFound: true);
        m_QUASARELPaly_翻滚 = m_QUASARELPaly.FindAction("翻滚", throwIfNotFound: true);
        m_QUASARELPaly_棍花 = m_QUASARELPaly.FindAction("棍花", throwIfNotFound: true);
        m_QUASARELPaly_饮酒 = m_QUASARELPaly.FindAction("饮酒", throwIfNotFound: true);
        m_QUASARELPaly_交互 = m_QUASARELPaly.FindAction("交互", throwIfNotFound: true);
        m_QUASARELPaly_技能1 = m_QUASARELPaly.FindAction("技能1", throwIfNotFound: true);
        m_QUASARELPaly_技能2 = m_QUASARELPaly.FindAction("技能2", throwIfNotFound: true);
        m_QUASARELPaly_技能3 = m_QUASARELPaly.FindAction("技能3", throwIfNotFound: true);
        m_QUASARELPaly_技能4 = m_QUASARELPaly.FindAction("技能4", throwIfNotFound: true);
        m_QUASARELPaly_精魄 = m_QUASARELPaly.FindAction("精魄", throwIfNotFound: true);
        m_QUASARELPaly_AK = m_QUASARELPaly.FindAction("AK", throwIfNotFound: true);
        m_QUASARELPaly_出租云 = m_QUASARELPaly.FindAction("出租云", throwIfNotFound: true);
        m_QUASARELPaly_修行 = m_QUASARELPaly.FindAction("修行", throwIfNotFound: true);
        m_QUASARELPaly_暂停 = m_QUASARELPaly.FindAction("暂停", throwIfNotFound: true);
        m_QUASARELPaly_返回 = m_QUASARELPaly.FindAction("返回", throwIfNotFound: true);
        m_QUASARELPaly_右扳机 = m_QUASARELPaly.FindAction("右扳机", throwIfNotFound: true);
        m_QUASARELPaly_AnyKeyDown = m_QUASARELPaly.FindAction("AnyKeyDown", throwIfNotFound: true);
        m_QUASARELPaly_AnyKeyDown键盘 = m_QUASARELPaly.FindAction("AnyKeyDown键盘", throwIfNotFound: true);
        m_QUASARELPaly_AnyKeyDown手柄 = m_QUASARELPaly.FindAction("AnyKeyDown手柄", throwIfNotFound: true);
    }

    public void Dispose()
    {
        asset.Disable();
    }

    public void Enable()
    {
        asset.Enable();
    }

    public void Disable()
    {
        asset.Disable();
    }

    // QUASARELPaly
    private readonly InputActionMap m_QUASARELPaly;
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
    public struct QUASARELPalyActions
    {
        private @QUASARELInput m_Wrapper;
        public QUASARELPalyActions(@QUASARELInput wrapper) { m_Wrapper = wrapper; }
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
        public InputActionMap Get() { return m_Wrapper.m_QUASARELPaly; }
        public void Enable() { Get().Enable(); }
        public void Disable() { Get().Disable(); }
        public bool enabled => Get().enabled;
        public static implicit operator InputActionMap(QUASARELPalyActions set) { return set.Get(); }
    }
    public QUASARELPalyActions @QUASARELPaly => new QUASARELPalyActions(this);
}
