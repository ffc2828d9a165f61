using UnityEngine;

/// <summary>
/// The in-game UI (PC or mobile prefab): the HUD, its panels, and the templates of the bars and
/// prompts that enemies and level objects ask for, one copy per caller.
/// </summary>
public class UI_InGame : UIBase
{
    public UI_InGame_Main _InGame_Main;
    public UI_InGame_Tips _UI_InGame_Tips;
    public UI_InGame_得胜 _UI_InGame_得胜;
    public UI_InGame_对话 _UI_InGame_对话;
    public UI_InGame_Pause _UI_InGame_Pause;
    public ItemUI_出租云 _ItemUI_出租云;

    [Header("模板，每次获取复制一份")]
    public Transform _Tsf_ItemUI;
    public ItemUI_EnemyHP _ItemUI_EnemyHP;
    public ItemUI_EnemyHP_带盾 _ItemUI_EnemyHP_带盾;
    public ItemUI_BossHP _ItemUI_BossHP;
    public ItemUI_交互 _ItemUI_交互;
    public ItemUI_文本 _ItemUI_文本;

    [Header("手机")]
    public Joystick _Joystick;

    void Start()
    {
        // The mobile prefab has an on-screen stick; its axes are added to the keyboard's.
        if (_Joystick != null)
        {
            MyInputManager.Instance._摇杆 = _Joystick;
        }
    }

    /// <summary>
    /// A copy of the template under the item container, hidden until its owner shows it.
    /// </summary>
    T F_复制<T>(T 模板) where T : MonoBehaviour
    {
        T item = Instantiate(模板, _Tsf_ItemUI);
        item.gameObject.SetActive(false);
        return item;
    }

    public ItemUI_EnemyHP F_Get_ItemUI_EnemyHP()
    {
        return F_复制(_ItemUI_EnemyHP);
    }

    public ItemUI_EnemyHP_带盾 F_Get_ItemUI_EnemyHP_带盾()
    {
        return F_复制(_ItemUI_EnemyHP_带盾);
    }

    public ItemUI_BossHP F_Get_ItemUI_BossHP()
    {
        return F_复制(_ItemUI_BossHP);
    }

    public ItemUI_交互 F_Get_ItemUI_交互()
    {
        return F_复制(_ItemUI_交互);
    }

    public ItemUI_文本 F_Get_ItemUI_文本()
    {
        return F_复制(_ItemUI_文本);
    }

    /// <summary>
    /// The travel panel is one for the whole game.
    /// </summary>
    public ItemUI_出租云 F_Get_ItemUI_出租云()
    {
        return _ItemUI_出租云;
    }
}
