/*
 * Moves the hero between maps and checks level objects through MapManager, the current map Map,
 * the save Save and Hero, all used unqualified from Boot. Teleports are reached by Boot.Put at map
 * edges. Reloads with Boot.StartGame and UIManager.开始游戏 check what the save keeps. Near compares
 * positions in x and y only, and GoToArena chains two eastward teleports from map 101 to the boss
 * map 103.
 */
using UnityEngine;
using Xunit;
using static Boot;

/// <summary>
/// Maps and level objects: teleport areas, map cache, shrine, chests, boss arena, camera
/// bounds. Maps: 101 (shrine, chest 10101) - 102 - 103 (boss arena).
/// </summary>
public class MapTests
{
    const string Interact = "<Keyboard>/e";
    /// <summary>The boss of map 103 (its spawner's _BossName).</summary>
    const Enum_Enemy Boss = Enum_Enemy.寅虎;

    static void Near(float x, float y, Vector3 pos, float tolerance = 0.5f)
    {
        // pos converts to Vector2 here, so z is ignored.
        Assert.True(Vector2.Distance(new Vector2(x, y), pos) < tolerance, $"expected ({x}, {y}), got {pos}");
    }

    [Fact]
    public void TeleportArea_TravelsToLinkedPointAndBack()
    {
        Boot.NewGame();
        // Standing at x = 28 enters the east teleport area. Within 0.5 s the mask and the
        // destination name must show, and after 1.5 s more the hero is on map 102 near (-24, 0).
        // Put(-28, 0) there returns to map 101 near (24, 0).
        Hero.transform.position = new Vector3(28, 0, 0);
        Boot.Run(0.5f);
        string screen = EngineHost.Screen();
        Assert.Contains("UI_遮罩", screen);
        Assert.Contains("松林小道", screen);
        Boot.Run(1.5f);
        Assert.Equal(102, Map._MapID);
        Near(-24, 0, Hero.transform.position);
        Boot.Put(-28, 0);
        Assert.Equal(101, Map._MapID);
        Near(24, 0, Hero.transform.position);
    }

    [Fact]
    public void Camera_FollowsHeroInsideMapBounds()
    {
        Boot.NewGame();
        var cam = CameraController.Instance;
        // Half the visible width is orthographicSize × aspect. With size 5 and aspect 16/9 that is
        // about 8.89, so at x = 26 the camera clamps to 30 − 8.89 = 21.11. The test takes the
        // map's x range to be −30 to 30 and its bottom edge to be −20.
        float halfWidth = cam._Camera.orthographicSize * cam._Camera.aspect;
        Boot.Put(-5, 0, 0.5f);
        Assert.Equal(-5f, cam._Tsf_CameraPos.position.x, 2);
        Boot.Put(26, 0, 0.5f);
        Assert.Equal(30 - halfWidth, cam._Tsf_CameraPos.position.x, 2);
        Boot.Put(-26, -18, 0.5f);
        Assert.Equal(-30 + halfWidth, cam._Tsf_CameraPos.position.x, 2);
        // At the bottom edge, y is clamped to −20 + orthographicSize, less the y part of
        // Lunch._镜头偏移.
        Assert.Equal(-20 + cam._Camera.orthographicSize - Lunch._镜头偏移.y, cam._Tsf_CameraPos.position.y, 2);
    }

    [Fact]
    public void Shrine_InteractKeyBurnsIncenseAndRespawnsThere()
    {
        Boot.NewGame();
        // Map 101's shrine starts unburned. One interact plus 3 s must record 101 in the burned
        // list and as the respawn map, with the hero within about 2 units of x = 0.
        Assert.DoesNotContain(101, Save._List_所有上香的地图ID);
        Boot.Tap(Interact);
        Boot.Run(3f);
        Assert.Contains(101, Save._List_所有上香的地图ID);
        Assert.Equal(101, Save._上香地图ID);
        Assert.Equal(101, Map._MapID);
        Assert.InRange(Hero.transform.position.x, -2.01f, 2.01f);
    }

    [Fact]
    public void Chest_OpensOnceGrantsItemAndStaysOpenAfterReload()
    {
        Boot.NewGame();
        Boot.Put(-10, 8, 0.5f);
        Boot.Tap(Interact);
        Boot.Run(0.5f);
        Assert.True(MyDataManager.Instance.F_判断宝箱已开启_新(10101));
        Assert.Equal(1, Save._道具_102);
        // Item 102 raises attack at once: the test expects 12.
        Assert.Equal(12f, GameManager.Instance._PC._Data._攻击力); // 金刚丹 counts at once
        // A second interact on the open chest must not grant the item again.
        Boot.Tap(Interact);
        Boot.Run(0.5f);
        Assert.Equal(1, Save._道具_102);

        Boot.StartGame();
        UIManager.Instance.开始游戏();
        Boot.Run(3f);
        // After the reload, the chest must show its open model and the item count must still be 1.
        var chest = Map.transform.Find("宝箱").GetComponent<C_宝箱>();
        Assert.True(chest._GO_开.activeSelf);
        Assert.False(chest._GO_关.activeSelf);
        Assert.Equal(1, Save._道具_102);
    }

    [Fact]
    public void HealPack_NotTaken_IsGoneAfterItsTime()
    {
        Boot.NewGame();
        // The 解锁_猪八戒 callback is sent directly, with no dialogue. With the hero 8 units right and
        // at 20 health, a C_Test_血包 must appear within 2 s. After leaving for map 102 and waiting
        // 8.5 s, it must be gone.
        GameManager.Instance.F_对话结束回调((int)Enum_对话.NULL, (int)Enum_对话回调事件.解锁_猪八戒);
        Hero.transform.position += new Vector3(8, 0, 0);
        Hero._Data._Curr生命 = 20;
        Boot.Run(2f);
        Assert.NotNull(Object.FindObjectOfType<C_Test_血包>());
        Boot.Put(28, 0);
        Assert.Equal(102, Map._MapID);
        Boot.Run(8.5f);
        Assert.Null(Object.FindObjectOfType<C_Test_血包>());
    }

    [Fact]
    public void MapManager_KeepsAtMostFiveMaps()
    {
        Boot.NewGame();
        // Six loads of map 102 while 101 is on screen must leave exactly five MapController
        // children. Map 101 must still be the same object.
        for (int i = 0; i < 6; i++)
        {
            MapManager.Instance.F_实例化地图(102);
            Boot.Run(0.2f);
        }
        int count = 0;
        foreach (Transform child in MapManager.Instance.transform)
        {
            if (child.GetComponent<MapController>() != null) count++;
        }
        Assert.Equal(5, count);
        Assert.Same(Map, MapManager.Instance.F_Get地图(101));   // the map on screen stays
    }

    static void GoToArena()
    {
        Boot.Put(28, 0);
        Boot.Put(28, 0);
        Assert.Equal(103, Map._MapID);
    }

    [Fact]
    public void BossArena_LocksUntilBossDiesThenShowsPortalAndChest()
    {
        Boot.NewGame();
        GoToArena();
        var wall = Map.transform.Find("上香点/Boss擂台/二进墙/墙").gameObject;
        Assert.False(wall.activeSelf);
        var spirit = Map.transform.Find("EnemyList/Enemy_Boss精魄_寅虎/Model").gameObject;
        Assert.False(spirit.activeSelf);
        // Walking into the arena at (-10, 0) raises the wall. Put(-38, 0) then keeps the hero on
        // map 103 and shows the 前路不通 tip.
        Boot.Put(-10, 0, 0.5f);
        Assert.True(wall.activeSelf);
        Boot.Put(-38, 0);
        Assert.Equal(103, Map._MapID);
        Assert.Equal("前路不通", TipText);
        Boot.Put(-10, 0, 0.5f);
        var boss = UnityEngine.Object.FindObjectOfType<EnemyAI_寅虎>();
        Assert.True(boss._Data._UI_BossHP._可见性);
        Assert.Equal("寅虎", boss._Data._UI_BossHP._Text_Name.text);
        // Up to ten 100000 hits, 0.5 s apart, are struck until _Is死亡. After 2.5 s, play is blocked
        // until two space taps close the victory screen, and the defeat is recorded.
        for (int i = 0; i < 10 && !boss._Data._Is死亡; i++)
        {
            boss.BeAttack(new AttackInfo { atk_生命 = 100000, atk_Pos = Hero.transform.position });
            Boot.Run(0.5f);
        }
        Boot.Run(2.5f);
        Assert.False(GameManager._CanPlay); // the victory screen waits for two keys
        Boot.Tap("<Keyboard>/space");
        Boot.Tap("<Keyboard>/space");
        Assert.True(MyDataManager.Instance.F_判断Boss是否已经击败((int)Boss));
        Boot.Run(1.5f);
        var portal = Map.transform.Find("上香点/Boss擂台/筋斗云");
        Assert.True(portal.gameObject.activeSelf);
        Assert.Equal(1f, portal.localScale.x, 2);
        var chest = Map.transform.Find("上香点/Boss擂台/Boss宝箱");
        Assert.True(chest.gameObject.activeSelf);
        // The airdrop position saved for chest 10301 must lie within 2 units of the boss and match
        // the chest's position to 0.01.
        Assert.True(MyDataManager.Instance.F_TryGet空降宝箱位置(10301, out Vector2 drop));
        Assert.True(Vector2.Distance(drop, boss.transform.position) < 2f);
        Near(drop.x, drop.y, chest.position, 0.01f);
        Assert.False(wall.activeSelf);
        Assert.True(spirit.activeSelf);
        Boot.Put(-20, 0, 0.5f);
        // At x = -20 the camera matches the hero exactly, so the arena's clamp is gone after the
        // win.
        Assert.Equal(-20f, CameraController.Instance._Tsf_CameraPos.position.x, 2); // out of the arena
        Boot.Put(-38, 0);
        Assert.Equal(102, Map._MapID);

        // Back later: no boss, the portal, the chest where it fell, the wall and the exit open.
        GoToArena();
        Assert.Null(UnityEngine.Object.FindObjectOfType<EnemyAI_寅虎>());
        Assert.True(spirit.activeInHierarchy);
        Assert.True(portal.gameObject.activeSelf);
        Near(drop.x, drop.y, chest.position, 0.01f);
        Boot.Put(-10, 0, 0.5f);
        Assert.False(Map.transform.Find("上香点/Boss擂台/二进墙/墙").gameObject.activeSelf);
        Boot.Put(-38, 0);
        Assert.Equal(102, Map._MapID);
    }
}
