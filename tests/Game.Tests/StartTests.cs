using UnityEngine;
using Xunit;

/// <summary>
/// The start: the boot scene loads the data and the Game scene as the start runs it.
/// </summary>
public class StartTests
{
    [Fact]
    public void Boot_LoadsEveryTableAndStartsTheGameScene()
    {
        Lunch lunch = Boot.StartGame();
        Assert.Equal(1f, lunch._Slider_进度.value);
        Assert.Equal("场景加载成功!", lunch._Text_进度.text);

        MyDataManager data = MyDataManager.Instance;
        Assert.NotNull(data._SOData_Player);
        Assert.NotNull(data._SOData_PlayerLevel);
        Assert.NotNull(data._SOData_PlayerOther);
        Assert.NotNull(data._SOData_Enemy);
        Assert.NotNull(data._SOData_对话);
        Assert.NotNull(data._SOData_Map);
        Assert.NotNull(data._SOData_Prop);
        Assert.NotNull(data._SOData_Audio);

        // AudioManager knows every clip of the audio table: playing one records it.
        AudioManager.Instance.F_Play_UISFX_点击();
        Assert.Contains("sounds: 点击", EngineHost.Screen());

        // The Game scene's roots have started: the main menu is up and the camera rig found its camera.
        Assert.Equal(Enum_UIState.默认主页, UIManager.Instance._当前状态_只读);
        Assert.NotNull(CameraController.Instance._Camera);
    }
}
