/*
 * Runs battle scenarios through the whole program: each test enters the game, opens a battle with
 * the slime beside the start, and presses keys. After each key press it polls the screen text or
 * the live components until the expected state appears. Every waiting assertion passes
 * GameRun.Screen as its message, so a failure prints what the screen showed. The using declaration
 * disposes each run when its test ends.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Battle (J13), started by the server when the player acts on the enemy, run from the program's start.
/// </summary>
public class BattleTests
{
    /// <summary>Enters the game, turns to the slime beside the start and acts on it.</summary>
    private static GameRun StartBattle()
    {
        var run = new GameRun().EnterGame();
        // The slime stands on the tile to the left, so this step only turns towards it. Once the
        // slime is beaten, the same step moves to (2, 3), as the winning test checks.
        run.Walk(KeyCode.LeftArrow);
        run.Press(KeyCode.X);
        // Waiting for the first command proves the battle menu is open before any further key is
        // sent.
        Assert.True(run.WaitFor("こうげき"), GameRun.Screen);
        return run;
    }

    [Fact]
    public void ABattleShowsItsMembersAndAnAttackHits()
    {
        using var run = StartBattle();

        // The member row shows current/max HP, so 30/30 means nobody has been hit yet.
        Assert.Contains("アリス (30/30)", GameRun.Screen);
        Assert.Contains("スライム", GameRun.Screen);
        // The first X picks the attack command and lists the targets; the second X below picks the
        // slime.
        run.Press(KeyCode.X);
        Assert.True(run.WaitFor("スライム"), GameRun.Screen);
        // SpriteParent is fetched before the attack so its local x can be watched; a negative x
        // means it moved left, towards the slime.
        var sprites = UnitController.UnitComp.transform.Find("SpriteParent");
        run.Press(KeyCode.X);

        // the attacker's sprites lunge towards the slime
        Assert.True(run.WaitUntil(() => sprites.localPosition.x < 0), GameRun.Screen);
        Assert.True(run.WaitFor("アリスのこうげき!スライムに8のダメージ"), GameRun.Screen);
        Assert.Contains(UnitController.UnitComp.FieldComp.GetComponentsInChildren<DamageComponent>(), d => d.GetComponent<TextMesh>().text == "8");
        // The HP then drops from 30 to 26, a loss of 4 that the guard and losing tests rely on.
        Assert.True(run.WaitFor("アリス (26/30)"), GameRun.Screen);
        var slime = (UnitComponent)UnitController.UnitComp.FieldComp.GetElementById(run.Server.World.Fields[1].Elements.OfType<ElementView.Enemy>().Single().Id);
        // SimpleHp is the client's copy: the slime's 20 less the 8 dealt gives 12; the heal test
        // brings it back to 20.
        Assert.Equal(12, slime.SimpleHp);
    }

    /// <summary>The lines of the screen that are exactly this text.</summary>
    private static int Rows(string text)
    {
        // A row matches with or without the "> " prefix; a log line that merely contains the text
        // does not count.
        return GameRun.Screen.Split('\n').Count(line => line == text || line == "> " + text);
    }

    [Fact]
    public void BackClosesASubListButNotTheBattleAndListsAreBuiltAfresh()
    {
        using var run = StartBattle();
        var slime = run.Server.World.Fields[1].Elements.OfType<ElementView.Enemy>().Single();

        run.Press(KeyCode.DownArrow, KeyCode.X);
        Assert.True(run.WaitFor("ファイア"), GameRun.Screen);
        run.Press(KeyCode.Z);
        Assert.True(run.WaitUntil(() => !GameRun.Screen.Contains("ファイア")), GameRun.Screen);
        // A second Z with no sub-list open leaves the battle running and the command list shown
        // exactly once.
        run.Press(KeyCode.Z);
        Assert.NotNull(StateManagerComponent.Instance.GameStateComp.BattleUI);
        Assert.Equal(1, Rows("こうげき"));

        run.Press(KeyCode.UpArrow, KeyCode.X, KeyCode.X);
        Assert.True(run.WaitFor("スライムに8のダメージ"), GameRun.Screen);
        Assert.True(run.WaitUntil(() => UnitController.UnitComp.IsBattleTurn), GameRun.Screen);
        run.Press(KeyCode.DownArrow, KeyCode.X);
        Assert.True(run.WaitFor("ファイア"), GameRun.Screen);
        // Reopened lists still hold each entry once, so they are rebuilt rather than appended to.
        Assert.Equal(1, Rows("こうげき"));
        Assert.Equal(1, Rows("ヒール"));
        // X alone picks the heal, the ability list's first entry.
        run.Press(KeyCode.X);
        Assert.True(run.WaitUntil(() => Rows("スライム") == 2), GameRun.Screen);
        // DownArrow moves to the second target, which is the slime.
        run.Press(KeyCode.DownArrow, KeyCode.X);

        Assert.True(run.WaitFor("アリスのヒール!スライムのHPが回復した。"), GameRun.Screen);
        Assert.True(run.WaitUntil(() => ((UnitComponent)UnitController.UnitComp.FieldComp.GetElementById(slime.Id)).SimpleHp == 20));
        // 30 less 22 is 8: two blows of 4 over the two rounds.
        Assert.Equal(22, run.Character.Status[StatusType.HP].Value);
    }

    [Fact]
    public void LosingEndsTheBattleAndTheCharacterWakesOnTheField()
    {
        using var run = StartBattle();
        // With 4 HP left, the next blow of 4 is enough to defeat the character.
        run.Character.Status[StatusType.HP].Initialize(4, 30);

        run.Press(KeyCode.X, KeyCode.X);

        Assert.True(run.WaitFor("アリスはたおれた…"), GameRun.Screen);
        Assert.True(run.WaitUntil(() => StateManagerComponent.Instance.GameStateComp.BattleUI == null));
        Assert.True(run.WaitUntil(() => UnitController.UnitComp.UnitStatus.Status[StatusType.HP].Value == 30));
        // The enemy stays on the field after a loss.
        Assert.Single(run.Server.World.Fields[1].Elements.OfType<ElementView.Enemy>());
        run.Walk(KeyCode.UpArrow);
        Assert.True(run.WaitUntil(() => run.Character.Position == UnitController.UnitComp.FieldComp.Field.GetPosition(3, 4)));
    }

    [Fact]
    public void GuardHalvesTheEnemysBlow()
    {
        using var run = StartBattle();

        // One UpArrow from the first command picks escape (see EscapingEndsTheBattle), two pick
        // guard.
        run.Press(KeyCode.UpArrow, KeyCode.UpArrow, KeyCode.X);

        Assert.True(run.WaitFor("アリスは身を守っている。"), GameRun.Screen);
        // 28 is 30 less 2, half of the usual blow of 4.
        Assert.True(run.WaitUntil(() => run.Character.Status[StatusType.HP].Value == 28));
    }

    [Fact]
    public void AnAbilityAndAnItemWorkInBattle()
    {
        using var run = StartBattle();

        run.Press(KeyCode.DownArrow, KeyCode.X);
        Assert.True(run.WaitFor("ファイア"), GameRun.Screen);
        // One DownArrow passes the heal to reach fire; the second X picks the slime.
        run.Press(KeyCode.DownArrow, KeyCode.X, KeyCode.X);
        Assert.True(run.WaitFor("アリスのファイア!スライムに12のダメージ"), GameRun.Screen);
        Assert.True(run.WaitUntil(() => UnitController.UnitComp.IsBattleTurn), GameRun.Screen);
        var slime = (UnitComponent)UnitController.UnitComp.FieldComp.GetElementById(run.Server.World.Fields[1].Elements.OfType<ElementView.Enemy>().Single().Id);
        Assert.True(slime.EffectsStock.ContainsKey(EffectType.BURN));

        run.Press(KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.X);
        Assert.True(run.WaitFor("やくそう"), GameRun.Screen);
        run.Press(KeyCode.X, KeyCode.X);
        Assert.True(run.WaitFor("アリスはやくそうを使った。"), GameRun.Screen);
        // The herb stack falls from 3 to 2.
        Assert.True(run.WaitUntil(() => UnitController.UnitComp.Inventory.Items.Single(i => i.TypeId == 1).Count == 2));
        Assert.True(run.WaitUntil(() => !slime.EffectsStock.ContainsKey(EffectType.BURN)));
    }

    [Fact]
    public void WinningEndsTheBattleCountsTheEnemyAndCompletesItsQuest()
    {
        using var run = StartBattle();
        // Marking quest 1 accepted lets the slime's defeat complete it.
        run.Character.Quests[1] = new GameServer.QuestProgress { Status = QuestStatus.ACCEPTED };

        // Attacks of 8 against 20 HP leave 12, then 4, and the third attack finishes the slime.
        // Each round waits for the player's turn first.
        for (int i = 0; i < 3; i++)
        {
            Assert.True(run.WaitUntil(() => UnitController.UnitComp.IsBattleTurn), GameRun.Screen);
            run.Press(KeyCode.X, KeyCode.X);
        }

        Assert.True(run.WaitFor("スライムをたおした!"), GameRun.Screen);
        Assert.True(run.WaitFor("クエスト「スライム退治」を達成した"), GameRun.Screen);
        Assert.Equal((QuestStatus.COMPLETED, "1/1"), (run.Character.Quests[1].Status, run.Character.Quests[1].Process));
        Assert.True(run.WaitUntil(() => StateManagerComponent.Instance.GameStateComp.BattleUI == null));
        Assert.Equal(1, StaticParams.EnemyHistory.Single(h => h.TypeId == (int)EnemyClassType.SLIME).DefeatedCount);
        run.Walk(KeyCode.LeftArrow);
        // With the slime gone, the left step that only turned at the start now moves.
        Assert.True(run.WaitUntil(() => run.Character.Position == UnitController.UnitComp.FieldComp.Field.GetPosition(2, 3)));
    }

    [Fact]
    public void EscapingEndsTheBattle()
    {
        using var run = StartBattle();

        run.Press(KeyCode.UpArrow, KeyCode.X);

        Assert.True(run.WaitFor("アリスは逃げ出した。"), GameRun.Screen);
        Assert.True(run.WaitUntil(() => StateManagerComponent.Instance.GameStateComp.BattleUI == null));
        // The command list has left the screen along with the battle UI.
        Assert.DoesNotContain("こうげき", GameRun.Screen);
        run.Walk(KeyCode.UpArrow);
        Assert.True(run.WaitUntil(() => run.Character.Position == UnitController.UnitComp.FieldComp.Field.GetPosition(3, 4)));
    }
}
