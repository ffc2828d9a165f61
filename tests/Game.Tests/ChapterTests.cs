using UnityEngine;
using Xunit;
using static Boot;

/// <summary>
/// The chapter title, once per save.
/// </summary>
public class ChapterTests
{
    static bool TitleShown => EngineHost.Screen().Contains("章节提示  \"第一回 山中\"");

    [Fact]
    public void ChapterTitle_ShowsOncePerSave()
    {
        Boot.NewGame();
        Assert.True(TitleShown);
        Boot.Run(6f); // past the autosave, so the menu offers to continue
        Assert.False(TitleShown);
        Boot.Put(28, 0);
        Assert.Equal(102, Map._MapID);
        Boot.Put(-28, 0, 0.5f);
        Assert.Equal(101, Map._MapID);
        Assert.False(TitleShown);

        Boot.StartGame();
        Assert.True(Boot.Click("Btn_继续"));
        Boot.Run(1f);
        Assert.Equal(101, Map._MapID);
        Assert.False(TitleShown);
        Assert.Equal(new[] { 1 }, MyDataManager.Instance._Data_SL._List_章节提示_ID_已经触发);
    }
}
