/*
 * Exercises the field from a fresh start: loading, steps and walls, a warp, an NPC talk, and
 * dropping then picking up an item. Input goes through GameRun. Results are checked on the screen,
 * on the server's character, or on UnitController's unit. Most checks poll, because changes only
 * land after frames have run.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

/// <summary>
/// The field's jobs (J10-J12, J15, J40, J43, J45-J47), run from the program's start against the stand-in server.
/// </summary>
public class FieldTests
{
    [Fact]
    public void TheFieldLoadsWithItsTelopHudAndMusic()
    {
        using var run = new GameRun().EnterGame();

        Assert.Contains("はじまりの村", GameRun.Screen);
        Assert.Contains("ONLINE: 1", GameRun.Screen);
        Assert.Contains("30/30", GameRun.Screen);
        Assert.Equal(run.Character.ElementId, UnitController.UnitComp.ElementId);
        Assert.True(SoundManager.Instance.IsCurrentBGM(Sound.BGM.FIRST_TOWN));
    }

    [Fact]
    public void StepsReachTheServerAndAWallOnlyTurns()
    {
        using var run = new GameRun().EnterGame();
        var field = StateManagerComponent.Instance.GameStateComp.FieldComp.Field;

        // Two downs and two lefts end at (1, 1); the next down runs into a wall.
        run.Walk(KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.LeftArrow, KeyCode.LeftArrow);
        Assert.True(run.WaitUntil(() => run.Character.Position == field.GetPosition(1, 1)));
        run.Walk(KeyCode.DownArrow);

        // The blocked step still turns the character down, while both the client unit and the
        // server character stay at (1, 1).
        Assert.True(run.WaitUntil(() => run.Character.Direction == Direction.DOWN));
        Assert.Equal(field.GetPosition(1, 1), UnitController.UnitComp.Position);
        Assert.Equal(field.GetPosition(1, 1), run.Character.Position);
    }

    [Fact]
    public void AWarpRebuildsTheField()
    {
        using var run = new GameRun().EnterGame();

        for (int i = 0; i < 7; i++)
        {
            run.Walk(KeyCode.RightArrow);
        }
        // This walk ends on the tile that leads to field 2.
        run.Walk(KeyCode.UpArrow, KeyCode.UpArrow, KeyCode.RightArrow);

        Assert.True(run.WaitFor("北の森"), GameRun.Screen);
        // The unit is checked for null while the field is rebuilt; the wait also lasts until the
        // inventory has items again.
        Assert.True(run.WaitUntil(() => UnitController.UnitComp != null && UnitController.UnitComp.FieldComp.Field.FieldId == 2
            && UnitController.UnitComp.Inventory.Items.Count > 0));
        Assert.True(SoundManager.Instance.IsCurrentBGM(Sound.BGM.WOOD_FIELD_2));
        // The new field adds RAIN-named objects under ScreenFXCamera.
        Assert.Contains(GameObject.Find("ScreenFXCamera").GetComponentsInChildren<Transform>(), t => t.name.StartsWith("RAIN"));
    }

    [Fact]
    public void TalkingToTheNpcInFrontRunsItsScript()
    {
        using var run = new GameRun().EnterGame();

        // These steps leave the NPC directly in front, so X talks to it.
        run.Walk(KeyCode.UpArrow, KeyCode.UpArrow, KeyCode.RightArrow);
        run.Press(KeyCode.X);
        Assert.True(run.WaitFor("ようこそ、はじまりの村へ。"), GameRun.Screen);
        run.Press(KeyCode.X);
        Assert.True(run.WaitFor("北の森には魔物が出るから気をつけてね。"), GameRun.Screen);
        run.Press(KeyCode.X);

        // The talk is over once no dialog shows and the HUD's ONLINE line is back.
        Assert.True(run.WaitUntil(() => !GameEnvironment.IsShowedDialog && GameRun.Screen.Contains("ONLINE")), GameRun.Screen);
    }

    [Fact]
    public void AnItemPutOnTheGroundIsPickedUpWithC()
    {
        using var run = new GameRun().EnterGame();

        // Z opens the bag; the presses below pass through the item lists to the item's detail
        // menu.
        run.Press(KeyCode.Z);
        Assert.True(run.WaitFor("かばん"), GameRun.Screen);
        run.Press(KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.X);
        Assert.True(run.WaitFor("すべてみる"), GameRun.Screen);
        run.Press(KeyCode.X);
        Assert.True(run.WaitFor("3 個"), GameRun.Screen);
        run.Press(KeyCode.X);
        Assert.True(run.WaitFor("地面におく"), GameRun.Screen);
        // DownArrow then X picks 地面におく, which puts the stack on the unit's own tile.
        run.Press(KeyCode.DownArrow, KeyCode.X);
        Assert.True(run.WaitUntil(() => UnitController.UnitComp.Inventory.Items.All(i => i.TypeId != 1)), GameRun.Screen);
        Assert.True(run.WaitUntil(() => !GameRun.Screen.Contains("やくそう")), GameRun.Screen);
        Assert.True(run.WaitUntil(() => UnitController.UnitComp.FieldComp.GetElementsByPos(UnitController.UnitComp.Position).OfType<MapItemComponent>().Any()));
        // Z closes every dialog still open before C is pressed.
        while (GameEnvironment.IsShowedDialog)
        {
            run.Press(KeyCode.Z);
        }

        run.Press(KeyCode.C);

        // All three come back as one stack of 3, the map item is gone, and the server's character
        // holds them too.
        Assert.True(run.WaitUntil(() => UnitController.UnitComp.Inventory.Items.Any(i => i.TypeId == 1 && i.Count == 3)), GameRun.Screen);
        Assert.False(UnitController.UnitComp.FieldComp.GetElementsByPos(UnitController.UnitComp.Position).OfType<MapItemComponent>().Any());
        Assert.Contains(run.Character.Items, i => i.TypeId == 1 && i.Count == 3);
    }
}
