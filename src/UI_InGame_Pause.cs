/*
 * Pause menu that shows the save's play time and cycle count and wires three buttons. Continue and
 * return-home go through UIManager, and every button plays the click sound.
 */
using UnityEngine;
using UnityEngine.UI;
using BELTELIO;

public class UI_InGame_Pause: UIBase
{
    [SerializeField] public Button _Btn_继续游戏,_Btn_调戏休整,_Btn_改日再战;
    [SerializeField] public Text _Text_游戏时长,_Text_游戏周目;

    public InGame_Pause_物品栏 _InGame_Pause_物品栏;

    public void F_显示当前存档时间(float time)
    {
        // Splits the seconds into minutes and a remainder: 125.5 gives 2 and 5.5, shown as
        // 2分05.50秒.
        int minutes = (int)(time / 60);

        float seconds = time - minutes * 60;

        _Text_游戏时长.text = $"当前存档游玩时间\n{minutes}分{seconds.ToString("00.00")}秒";
        // The cycle text is blank when 周目 is 1 or less.
        if (MyDataManager.Instance._Data_SL._周目 <= 1)
        {
            _Text_游戏周目.text = "";
        }
        else
        {
            _Text_游戏周目.text = $"{MyDataManager.Instance._Data_SL._周目}周目";
        }
    }
    private void Start()
    {
        _Btn_继续游戏.onClick.AddListener(() =>
        {
            UIManager.Instance.F_InGame_继续游戏();

            AudioManager.Instance.F_Play_UISFX_点击();
        });
        _Btn_调戏休整.onClick.AddListener(() =>
        {
            AudioManager.Instance.F_Play_UISFX_点击();
        });
        _Btn_改日再战.onClick.AddListener(() => 
        {
            UIManager.Instance.F_InGame_返回主页();
            AudioManager.Instance.F_Play_UISFX_点击();
        });

    }

}
