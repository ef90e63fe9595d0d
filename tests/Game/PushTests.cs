/*
 * Each test enters the game through GameRun, pushes a server command with run.Push and then polls
 * the client with WaitUntil or WaitFor until the command's effect shows. The checks read
 * client-side singletons such as SoundManager, NetworkComponent, LoadingComponent and
 * UnitController, or the screen text, rather than server data. Where one command depends on an
 * earlier one, the test waits between them. Each run is disposed by its using declaration when the
 * test ends.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// What the server sends of its own accord on the field (J43, J45, J47), run from the program's start.
/// </summary>
public class PushTests
{
    [Fact]
    public void TheServerChangesTheMusicAndPlaysSounds()
    {
        using var run = new GameRun().EnterGame();

        run.Push(new Server.ChangeSoundCommand(Sound.BGM.BATTLE));
        // The result is polled rather than checked once, because the music changes only after the
        // client has handled the pushed command.
        Assert.True(run.WaitUntil(() => SoundManager.Instance.IsCurrentBGM(Sound.BGM.BATTLE)));

        run.Push(new Server.PlaySECommand(Sound.SE.INN));
        // The played sound effect is detected by a GameObject named "SE_INN" turning up in the
        // scene.
        Assert.True(run.WaitUntil(() => GameObject.Find("SE_INN") != null));
    }

    [Fact]
    public void ThePingIsAnsweredAndShown()
    {
        using var run = new GameRun().EnterGame();

        // Nothing is pushed here: the ping exchange runs by itself, and the test waits until a
        // positive PingResult has been recorded.
        Assert.True(run.WaitUntil(() => NetworkComponent.Instance.PingResult > 0, 30));
        // The zero reading must be gone from the screen, which shows that the measured value
        // reached the display.
        Assert.DoesNotContain("通信: 0.00ms", GameRun.Screen);
    }

    [Fact]
    public void TelopDialogAndFeedShow()
    {
        using var run = new GameRun().EnterGame();

        run.Push(new Server.TelopCommand("ボスが現れた!"));
        // Passing GameRun.Screen as the message puts the current screen text in the failure
        // report.
        Assert.True(run.WaitFor("ボスが現れた!"), GameRun.Screen);

        run.Push(new Server.ShowDialogCommand("おしらせ", "宝箱を見つけた。"));
        Assert.True(run.WaitFor("宝箱を見つけた。"), GameRun.Screen);
        run.Press(KeyCode.X);
        // The dialog must be closed before the feed command is pushed, so the test waits for the
        // global dialog flag to clear.
        Assert.True(run.WaitUntil(() => !GameEnvironment.IsShowedDialog));

        run.Push(new Server.FeedCommand(true));
        // Both waits are needed: the loading state has to be seen switching on and then off again.
        Assert.True(run.WaitUntil(() => LoadingComponent.Instance.IsLoading));
        Assert.True(run.WaitUntil(() => !LoadingComponent.Instance.IsLoading));
    }

    [Fact]
    public void BattleHpAndGaugeNoticesShowOnTheUnitsThatAreThere()
    {
        using var run = new GameRun().EnterGame();
        var field = UnitController.UnitComp.FieldComp;
        // Bob's unit is looked up by the element id the server world assigned, then cast to
        // UnitComponent for its battle fields.
        var bob = (UnitComponent)field.GetElementById(run.Server.World.Bob.ElementId);

        // Bob fights an enemy that this field doesn't show
        run.Push(new Server.BattleStartCommand(bob.ElementId, 999));
        Assert.True(run.WaitUntil(() => bob.IsBattleMode));

        // Id 999 has no element on this field, so only Bob's entry can be checked. The test passes
        // only if the unknown id does not stop Bob's HP from being applied.
        var data = new System.Collections.Generic.List<Server.SetSimpleHpForMultiCommand.Data>
        {
            new Server.SetSimpleHpForMultiCommand.Data { ElemId = 999, Hp = 1, MaxHp = 9 },
            new Server.SetSimpleHpForMultiCommand.Data { ElemId = bob.ElementId, Hp = 12, MaxHp = 30 },
        };
        run.Push(new Server.SetSimpleHpForMultiCommand(data));
        Assert.True(run.WaitUntil(() => bob.SimpleHp == 12));

        // a rest of five minutes
        run.Push(new Server.StartUnitGaugeCommand(UnitController.UnitComp.ElementId, System.DateTime.Now, System.TimeSpan.FromMinutes(5), UnitTimeGaugeType.REST));
        Assert.True(run.WaitUntil(() => UnitController.UnitComp.GetComponentInChildren<UnitTimeGaugeComponent>() != null));
        // Max is in milliseconds: 5 minutes × 60 s × 1000 ms = 300000.
        Assert.Equal(300000, UnitController.UnitComp.GetComponentInChildren<UnitTimeGaugeComponent>().Max);
    }

    [Fact]
    public void ElementsChangeAsTheServerSays()
    {
        using var run = new GameRun().EnterGame();
        var field = UnitController.UnitComp.FieldComp;
        // GetPosition turns the tile coordinates (6,2) and (7,2) into the single position value
        // that the views carry.
        var other = new ElementView.Player { Id = 900, Name = "ボブ", Position = field.Field.GetPosition(6, 2), PlayerClassType = PlayerClassType.FIGHTER };
        var seed = new ElementView.Seed { Id = 901, Name = "たね", Position = field.Field.GetPosition(7, 2), SeedId = 1 };
        run.Push(new Server.AddElementsCommand(new ElementView.Element[] { other, seed }));
        // Both elements arrive in one AddElementsCommand, so once 901 can be found, 900 is assumed
        // to be there for the cast.
        Assert.True(run.WaitUntil(() => field.GetElementById(901) != null));
        var unit = (UnitComponent)field.GetElementById(900);

        // The five updates are pushed without waits in between. Only the seed sprite is polled,
        // and the other four results are checked right after it.
        run.Push(new Server.FishingCommand(900, true));
        run.Push(new Server.UpdatePopupMessageCommand(900, "売ります"));
        run.Push(new Server.UpdateHeadCommand(900, 3));
        run.Push(new Server.ChangeClassCommand(900, PlayerClassType.KNIGHT));
        run.Push(new Server.UpdateSeedCommand(901, SeedStatusType.FINISH));
        var seedSprite = field.GetElementById(901).GetComponentInChildren<SpriteRenderer>();
        // With seed id 1 and status FINISH, the sprite name is expected to become "seed_1_2".
        Assert.True(run.WaitUntil(() => seedSprite.sprite.name == "seed_1_2"));
        Assert.Equal(PlayerClassType.KNIGHT, ((ElementView.Player)unit.View).PlayerClassType);
        Assert.True(unit.IsFishing);
        // The head update is checked only through the "HutSprite" child being active.
        Assert.True(unit.gameObject.FindChild("HutSprite").activeSelf);
        Assert.Equal("売ります", unit.GetComponentInChildren<ChatPopupComponent>().GetComponentInChildren<TextMesh>().text);

        run.Push(new Server.RemoveElementCommand(900));
        // Removal is confirmed by the field no longer resolving id 900.
        Assert.True(run.WaitUntil(() => field.GetElementById(900) == null));
    }
}
