/*
 * Tests the NPC row at y = 7. TalkTo enters the game and walks to the NPC at a given x, and
 * WalkOnTo lets one test visit several NPCs by closing the open dialogs with Z before walking
 * along y = 6. Most tests read the result twice, on the client's unit and on the server's
 * character. The money checks start from 500 GP, the amount the character holds when the inn is
 * declined.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The NPC services (J18-J21, J23-J26), each reached by talking to its NPC, run from the program's start.
/// </summary>
public class NpcTests
{
    /// <summary>Enters the game and talks to the NPC standing at (x, 7): the row of services.</summary>
    private static GameRun TalkTo(int x)
    {
        return new GameRun().EnterGame().TalkTo(x);
    }

    /// <summary>Closes the windows of an NPC and walks along the row y = 6 to the NPC at (x, 7) and talks to it.</summary>
    private static void WalkOnTo(GameRun run, int fromX, int x)
    {
        // Z closes one window at a time, so the loop repeats until GameEnvironment reports no
        // dialog shown.
        while (GameEnvironment.IsShowedDialog)
        {
            run.Press(KeyCode.Z);
        }
        run.WalkAlongAndTalk(fromX, x);
    }

    private static int Money => UnitController.UnitComp.UnitStatus.Status[StatusType.MONEY].Value;

    [Fact]
    public void TheAbilityTeacherExplainsAndLevelsUpAnAbility()
    {
        using var run = TalkTo(2);
        Assert.True(run.WaitFor("アビリティの事なら私に聞いてくれ。"), GameRun.Screen);

        run.Press(KeyCode.X);
        Assert.True(run.WaitFor("アビリティはクラスごとに"), GameRun.Screen);
        // Z leaves the explanation, DownArrow and X open the ability list, and X levels the first
        // ability, ヒール.
        run.Press(KeyCode.Z, KeyCode.DownArrow, KeyCode.X);
        Assert.True(run.WaitFor("アビリティ選択"), GameRun.Screen);
        run.Press(KeyCode.X);

        Assert.True(run.WaitUntil(() => UnitController.UnitComp.Abilities[0].Name == "ヒール+1"), GameRun.Screen);
        Assert.True(run.WaitUntil(() => UnitController.UnitComp.UnitStatus.Status[StatusType.SP].Value == 2));
    }

    [Fact]
    public void TheShopSellsSeveralAndBuysBack()
    {
        using var run = TalkTo(3);
        Assert.True(run.WaitFor("アイテムショップ"), GameRun.Screen);

        run.Press(KeyCode.X);
        Assert.True(run.WaitFor("アイテム購入"), GameRun.Screen);
        run.Press(KeyCode.X);
        // The count field accepts 1 to 100, so typing 999 shows as [100].
        Assert.True(run.WaitFor("個数(1～100)"), GameRun.Screen);
        run.Press(KeyCode.X);
        run.Type("999");
        Assert.Contains("[100]", GameRun.Screen);
        // X reopens the field and 3 replaces the shown value. Three items cost 15 GP, so 500
        // becomes 485 and the bag's 3 become 6.
        run.Press(KeyCode.X);
        run.Type("3");
        run.Press(KeyCode.DownArrow, KeyCode.X);
        Assert.True(run.WaitFor("3個の購入ですね。"), GameRun.Screen);
        run.Press(KeyCode.X);
        Assert.True(run.WaitUntil(() => Money == 485), GameRun.Screen);
        Assert.True(run.WaitUntil(() => UnitController.UnitComp.Inventory.GetItemByTypeId(1).Count == 6), GameRun.Screen);

        // Selling one brings back 5 GP, giving 490, and leaves 5 items on the server.
        run.Press(KeyCode.Z, KeyCode.DownArrow, KeyCode.X);
        Assert.True(run.WaitFor("アイテム売却"), GameRun.Screen);
        run.Press(KeyCode.X, KeyCode.X);
        run.Type("1");
        run.Press(KeyCode.DownArrow, KeyCode.X);
        Assert.True(run.WaitFor("1個の売却ですね。"), GameRun.Screen);
        run.Press(KeyCode.X);
        Assert.True(run.WaitUntil(() => Money == 490), GameRun.Screen);
        Assert.Equal(5, run.Character.Items.Single(i => i.TypeId == 1).Count);
    }

    [Theory]
    [InlineData(true, 480)]
    [InlineData(false, 500)]
    public void TheInnRestoresForItsPriceOrGoesOn(bool stays, int money)
    {
        using var run = TalkTo(4);
        Assert.True(run.WaitFor("宿を利用しますか?"), GameRun.Screen);

        // Staying costs 20 GP, taking 500 to 480. Declining is DownArrow then X and leaves 500, on
        // the client and on the server alike.
        run.Press(stays ? KeyCode.X : KeyCode.DownArrow);
        if (!stays)
        {
            run.Press(KeyCode.X);
        }

        Assert.True(run.WaitFor("またどうぞ。"), GameRun.Screen);
        Assert.Equal(money, Money);
        Assert.Equal(money, run.Character.Status[StatusType.MONEY].Value);
    }

    [Fact]
    public void StorageKeepsAndReturnsAnItem()
    {
        using var run = TalkTo(5);
        Assert.True(run.WaitFor("預ける"), GameRun.Screen);

        // Depositing 2 of the 3 items of type 1 leaves 1 in the bag.
        run.Press(KeyCode.DownArrow, KeyCode.X);
        Assert.True(run.WaitFor("倉庫に預ける"), GameRun.Screen);
        run.Press(KeyCode.X);
        Assert.True(run.WaitFor("いくつ預けますか?"), GameRun.Screen);
        run.Press(KeyCode.X);
        run.Type("2");
        run.Press(KeyCode.DownArrow, KeyCode.X);
        Assert.True(run.WaitUntil(() => run.Character.Storage.Any(i => i.TypeId == 1 && i.Count == 2)), GameRun.Screen);
        Assert.Equal(1, UnitController.UnitComp.Inventory.GetItemByTypeId(1).Count);

        run.Press(KeyCode.Z, KeyCode.UpArrow, KeyCode.X);
        Assert.True(run.WaitFor("倉庫から引き出す"), GameRun.Screen);
        run.Press(KeyCode.X);
        Assert.True(run.WaitFor("いくつ引き出しますか?"), GameRun.Screen);
        // Withdrawal is confirmed without typing, and the whole stored count of 2 comes back,
        // giving 3 and an empty storage.
        run.Press(KeyCode.DownArrow, KeyCode.X);

        Assert.True(run.WaitUntil(() => UnitController.UnitComp.Inventory.GetItemByTypeId(1).Count == 3), GameRun.Screen);
        Assert.Empty(run.Character.Storage);
    }

    [Theory]
    [InlineData(500, true)]
    [InlineData(50, false)]
    public void TheStatusBonusResetChecksTheGp(int money, bool isReset)
    {
        using var run = new GameRun().EnterGame();
        // These server-side values stand for one earlier allocation of 2 points into HP: max HP 32
        // and 3 points left. Only the bonus list and GP are pushed, and the wait makes sure the
        // client holds the bonus before the talk.
        run.Character.BonusDict[StatusBonusType.HP] = 2;
        run.Character.Status[StatusType.HP].Initialize(32);
        run.Character.SubStatus[SubStatusType.STATUS_BONUS_POINT] = 3;
        run.Push(new Server.StatusBonusListCommand(run.Character.BonusDict));
        Assert.True(run.WaitUntil(() => UnitController.UnitComp.GetStatusBonus(StatusBonusType.HP) == 2));
        run.Character.Status[StatusType.MONEY].Initialize(money, 999999);
        run.Push(new Server.UpdateStatusCommand(run.Character.ElementId, StatusType.MONEY, run.Character.Status[StatusType.MONEY]));
        run.TalkTo(6);
        // The reset costs 100 GP. With 500, GP goes to 400, the HP bonus returns to 0, max HP to
        // 30 and the points to 5. With 50, the NPC names the price and the bonus stays 2.
        Assert.True(run.WaitFor("1回目のリセットだね。"), GameRun.Screen);

        run.Press(KeyCode.X);

        if (isReset)
        {
            Assert.True(run.WaitUntil(() => UnitController.UnitComp.UnitStatus.Status[StatusType.MONEY].Value == 400), GameRun.Screen);
            Assert.True(run.WaitUntil(() => UnitController.UnitComp.GetStatusBonus(StatusBonusType.HP) == 0), GameRun.Screen);
            Assert.True(run.WaitUntil(() => UnitController.UnitComp.UnitStatus.Status[StatusType.HP].Max == 30), GameRun.Screen);
            Assert.Equal(5, run.Character.SubStatus[SubStatusType.STATUS_BONUS_POINT]);
        }
        else
        {
            Assert.True(run.WaitFor("リセットには100GP必要だよ。"), GameRun.Screen);
            Assert.Equal(2, run.Character.BonusDict[StatusBonusType.HP]);
        }
    }

    [Fact]
    public void AClassChangeNeedsTheProofFromTheGiftBoxAndABlacksmithSeesTheSmithingSkills()
    {
        using var run = TalkTo(7);
        // Before the proof is held, choosing blacksmith in the class list is refused.
        Assert.True(run.WaitFor("転職したい"), GameRun.Screen);
        run.Press(KeyCode.DownArrow, KeyCode.X);
        Assert.True(run.WaitFor("しょうめいしょ"), GameRun.Screen);
        run.Press(KeyCode.Z, KeyCode.DownArrow, KeyCode.X);
        Assert.True(run.WaitFor("鍛冶屋"), GameRun.Screen);
        run.Press(KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.X);
        Assert.True(run.WaitFor("条件を満たしていません。"), GameRun.Screen);
        run.Press(KeyCode.X);

        // The gift box at x = 1 hands over item type 6, after which the same class choice leads to
        // a confirmation.
        WalkOnTo(run, 7, 1);
        Assert.True(run.WaitFor("ようこそ!転職に使ってね"), GameRun.Screen);
        run.Press(KeyCode.X, KeyCode.X);
        Assert.True(run.WaitUntil(() => UnitController.UnitComp.Inventory.GetItemByTypeId(6) != null), GameRun.Screen);
        WalkOnTo(run, 1, 7);
        Assert.True(run.WaitFor("転職したい"), GameRun.Screen);
        run.Press(KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.X);
        Assert.True(run.WaitFor("鍛冶屋"), GameRun.Screen);
        run.Press(KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.X);
        Assert.True(run.WaitFor("鍛冶屋に転職しますか?"), GameRun.Screen);
        run.Press(KeyCode.X);
        // The change is checked on the client's view of the unit and then on the server's
        // character.
        Assert.True(run.WaitUntil(() => ((ElementView.Player)UnitController.UnitComp.View).PlayerClassType == PlayerClassType.BlackSmith), GameRun.Screen);
        Assert.Equal(PlayerClassType.BlackSmith, run.Character.ClassType);

        // As a blacksmith, the character sees the smithing skills, つるはし among them, in the
        // workshop's skill check; the next test shows a fighter refused there.
        WalkOnTo(run, 7, 8);
        Assert.True(run.WaitFor("スキル確認"), GameRun.Screen);
        run.Press(KeyCode.DownArrow, KeyCode.X);
        Assert.True(run.WaitFor("つるはし"), GameRun.Screen);
    }

    [Fact]
    public void TheWorkshopEnhancesOnceAndThenFails()
    {
        using var run = TalkTo(8);
        Assert.True(run.WaitFor("作業台"), GameRun.Screen);

        for (int i = 0; i < 2; i++)
        {
            run.Press(KeyCode.X);
            Assert.True(run.WaitFor("強化アイテム選択"), GameRun.Screen);
            run.Press(KeyCode.X);
            Assert.True(run.WaitFor("強化を行う"), GameRun.Screen);
            // Five DownArrow presses reach the confirm entry. The first attempt succeeds and the
            // second fails, so the item of type 2 ends with a bonus of 1, and the two attempts
            // together cost 100 of the 500 GP.
            run.Press(KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.X);
            Assert.True(run.WaitFor(i == 0 ? "強化に成功しました!!" : "強化に失敗しました..."), GameRun.Screen);
            run.Press(KeyCode.X, KeyCode.Z);
        }

        Assert.Equal(1, UnitController.UnitComp.Inventory.GetItemByTypeId(2).CombineBonusValue);
        Assert.Equal(400, run.Character.Status[StatusType.MONEY].Value);
    }

    [Fact]
    public void AnotherClassIsToldTheSmithingSkillsAreTheBlacksmiths()
    {
        using var run = TalkTo(8);
        Assert.True(run.WaitFor("スキル確認"), GameRun.Screen);

        run.Press(KeyCode.DownArrow, KeyCode.X);

        Assert.True(run.WaitFor("生産スキルは鍛冶屋のみ利用できます。"), GameRun.Screen);
    }

    [Fact]
    public void CookingMakesTheRecipe()
    {
        using var run = TalkTo(9);
        Assert.True(run.WaitFor("やききのみ"), GameRun.Screen);
        // The recipe needs 2 きのみ and 3 are held. Making it once leaves 1 and adds the item of type
        // 5.
        Assert.Contains("きのみ(3/2)", GameRun.Screen);

        run.Press(KeyCode.X);
        Assert.True(run.WaitFor("合成する"), GameRun.Screen);
        run.Press(KeyCode.X);

        Assert.True(run.WaitFor("きのみ(1/2)"), GameRun.Screen);
        Assert.NotNull(UnitController.UnitComp.Inventory.GetItemByTypeId(5));
    }
}
