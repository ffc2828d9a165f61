using System;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;
public class ZzMapsDebug
{
    readonly ITestOutputHelper o; public ZzMapsDebug(ITestOutputHelper o) { this.o = o; }
    void P(float x, float y, float s = 2f) { GameManager.Instance._PC.transform.position = new Vector3(x, y, 0); Boot.Run(s); }
    [Fact]
    public void Dbg()
    {
        Boot.StartGame(); Boot.Run(2); o.WriteLine("first click " + Boot.Click("Btn_新的轮回")); Boot.Run(3);
        P(28, 0); P(28, 0);
        o.WriteLine("map " + MapManager.Instance.F_得到当前地图()._MapID);
        P(-10, 0, 0.5f); P(-38, 0);
        o.WriteLine(EngineHost.Screen());
        o.WriteLine($"ts={Time.timeScale} pause={GameManager._暂停游戏} canplay={GameManager._CanPlay}");
        Boot.StartGame();
        o.WriteLine($"ts={Time.timeScale} pause={GameManager._暂停游戏} canplay={GameManager._CanPlay}");
        Boot.Run(2);
        o.WriteLine(EngineHost.Screen());
        o.WriteLine("click " + Boot.Click("Btn_新的轮回"));
    }
}
