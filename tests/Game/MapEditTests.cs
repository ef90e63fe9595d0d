using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

/// <summary>
/// Map editing (J46) with the editors on through the start's setting, run against the stand-in server.
/// </summary>
public class MapEditTests
{
    /// <summary>Clicks the left mouse button on the tile (x, y) for a frame.</summary>
    private static void Click(GameRun run, int x, int y)
    {
        // The half-unit lift on y puts the point inside the tile (x, y) rather than on its lower
        // edge.
        var point = Camera.main.WorldToScreenPoint(new Vector3(x, y + 0.5f));
        // Button down for one frame, then released, then two frames for the edit to go out.
        Host.Mouse(point, left: true);
        Host.Step();
        Host.Mouse(point);
        Host.Step(2);
    }

    [Fact]
    public void AClickChangesATileAndTheServerEchoesIt()
    {
        using var run = new GameRun().EnterGame(editMode: "CHIP");
        var field = UnitController.UnitComp.FieldComp;

        Click(run, 4, 3);

        Assert.True(run.WaitUntil(() => field.Field.GetTileIndex(FieldData.Layer.GROUND_UPPER, 4, 3) == 2));
        // The server's own copy of field 1 has the new tile too.
        Assert.Equal(2, run.Server.World.Fields[1].Data.GetTileIndex(FieldData.Layer.GROUND_UPPER, 4, 3));
    }

    [Fact]
    public void AClickChangesATileType()
    {
        using var run = new GameRun().EnterGame(editMode: "TILE_TYPE");
        var field = UnitController.UnitComp.FieldComp;

        Click(run, 4, 3);

        Assert.True(run.WaitUntil(() => field.Field.IsCollision(4, 3)));
        Assert.True(run.Server.World.Fields[1].Data.IsCollision(4, 3));
    }
}
