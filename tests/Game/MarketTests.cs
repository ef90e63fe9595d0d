/*
 * Tests the market NPC end to end. TalkToMarket enters the game, then runs an optional set-up
 * against the server's world before walking to the market at (8, 5) and waiting for its menu.
 * Set-up that the client must reflect, such as GP, is pushed as a command, while listings added to
 * the world exist before the market is opened. Money reads the client's copy of the character's
 * GP.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The market (J35): search and buy, put up for sale, the own listings, run from the program's start.
/// </summary>
public class MarketTests
{
    /// <summary>Enters the game and talks to the market at (8, 5).</summary>
    private static GameRun TalkToMarket(System.Action<GameRun> setUp = null)
    {
        var run = new GameRun().EnterGame();
        setUp?.Invoke(run);
        run.TalkTo(8, KeyCode.DownArrow);
        Assert.True(run.WaitFor("出品中一覧"), GameRun.Screen);
        return run;
    }

    private static int Money => UnitController.UnitComp.UnitStatus.Status[StatusType.MONEY].Value;

    [Theory]
    [InlineData(500, "アイテムを購入しました。")]
    [InlineData(50, "GPが不足しています。")]
    public void AListingIsFoundAndBoughtIfTheGpAllows(int money, string message)
    {
        using var run = TalkToMarket(r =>
        {
            // The server's GP is replaced and then pushed, because Money reads the client's own
            // copy of the status.
            r.Character.Status[StatusType.MONEY].Initialize(money, 999999);
            r.Push(new Server.UpdateStatusCommand(r.Character.ElementId, StatusType.MONEY, r.Character.Status[StatusType.MONEY]));
        });

        run.Press(KeyCode.X);
        Assert.True(run.WaitFor("武器(1)"), GameRun.Screen);
        run.Press(KeyCode.X);
        Assert.True(run.WaitFor("1 個 80 GP"), GameRun.Screen);
        run.Press(KeyCode.X);
        // The listing costs 80 GP. With 500 the purchase asks for confirmation; with 50 the
        // shortage message comes without a confirm step.
        if (money >= 80)
        {
            Assert.True(run.WaitFor("購入を確定する"), GameRun.Screen);
            run.Press(KeyCode.DownArrow, KeyCode.X);
        }

        Assert.True(run.WaitFor(message), GameRun.Screen);
        bool isBought = money >= 80;
        // In the 50 GP case the one-second wait is expected to time out with GP unchanged; with
        // 500 it ends at 420.
        Assert.Equal(isBought, run.WaitUntil(() => Money == money - 80, 1));
        // A bought listing turns PAYMENT on the server, ready for the seller to collect; an
        // unbought one stays SALE.
        Assert.Equal(isBought ? UserShopItemStatus.PAYMENT : UserShopItemStatus.SALE, run.Server.World.Listings.Single().Status);
    }

    [Fact]
    public void EmptyListsGetTheClientsOwnMessages()
    {
        using var run = TalkToMarket();

        run.Press(KeyCode.X);
        Assert.True(run.WaitFor("武器(1)"), GameRun.Screen);
        run.Press(KeyCode.DownArrow, KeyCode.X);
        Assert.True(run.WaitFor("アイテムが見つかりませんでした。"), GameRun.Screen);
        // X closes the message, Z backs out to the market menu, and two DownArrow presses reach
        // the own-listings entry, which is empty too.
        run.Press(KeyCode.X, KeyCode.Z, KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.X);
        Assert.True(run.WaitFor("出品中アイテムが見つかりませんでした。"), GameRun.Screen);
    }

    [Fact]
    public void AnItemIsPutUpForSale()
    {
        using var run = TalkToMarket();

        run.Press(KeyCode.DownArrow, KeyCode.X);
        Assert.True(run.WaitFor("アイテム販売"), GameRun.Screen);
        run.Press(KeyCode.X);
        Assert.True(run.WaitFor("販売アイテム選択"), GameRun.Screen);
        run.Press(KeyCode.DownArrow, KeyCode.X);
        Assert.True(run.WaitUntil(() => !GameRun.Screen.Contains("販売アイテム選択")), GameRun.Screen);
        run.Press(KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.X);
        Assert.True(run.WaitFor("価格(1～99999999)"), GameRun.Screen);
        run.Press(KeyCode.X);
        run.Type("150");
        run.Press(KeyCode.DownArrow, KeyCode.X);
        run.Press(KeyCode.DownArrow, KeyCode.X);

        Assert.True(run.WaitFor("かわのよろいを150GPで出品しました。"), GameRun.Screen);
        Assert.True(run.WaitUntil(() => UnitController.UnitComp.Inventory.GetItemByTypeId(3) == null), GameRun.Screen);
        Assert.Contains(run.Server.World.Listings, l => l.SellerId == run.Character.Id && l.Item.TypeId == 3 && l.Price == 150);
    }

    [Fact]
    public void TheOwnListingsAreCancelledOrPaid()
    {
        using var run = TalkToMarket(r =>
        {
            r.Server.World.AddListing(r.Character, r.Server.World.NewItem(4), 30);
            // The second listing is already paid, so the list shows it marked as sold, while the
            // first, きのみ for 30 GP, is still on sale.
            r.Server.World.AddListing(r.Character, r.Server.World.NewItem(1), 40).Status = UserShopItemStatus.PAYMENT;
        });

        run.Press(KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.X);
        Assert.True(run.WaitFor("【売却済】やくそう"), GameRun.Screen);
        Assert.Contains("きのみ\n1 個 30 GP", GameRun.Screen);
        run.Press(KeyCode.X);
        Assert.True(run.WaitFor("出品キャンセル"), GameRun.Screen);
        run.Press(KeyCode.DownArrow, KeyCode.X);
        // Cancelling returns the listed item to the bag. The count becomes 4, so 3 were held
        // before.
        Assert.True(run.WaitUntil(() => UnitController.UnitComp.Inventory.GetItemByTypeId(4).Count == 4), GameRun.Screen);

        run.Press(KeyCode.X);
        Assert.True(run.WaitFor("【売却済】やくそう"), GameRun.Screen);
        run.Press(KeyCode.X);
        Assert.True(run.WaitFor("売り上げを受け取る"), GameRun.Screen);
        run.Press(KeyCode.DownArrow, KeyCode.X);

        // Collecting the paid listing adds its 40 GP to the starting 500, giving 540, and removes
        // the seller's last listing from the server.
        Assert.True(run.WaitUntil(() => Money == 540), GameRun.Screen);
        Assert.DoesNotContain(run.Server.World.Listings, l => l.SellerId == run.Character.Id);
    }
}
