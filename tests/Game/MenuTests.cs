/*
 * Opens the in-game menus with Z through GameRun.OpenMenu, whose path gives the entry index to
 * choose at each level. Each screen is checked on the client and, where it matters, on the
 * server's character. Several tests change server state first and push a command, so the open
 * client reacts as it would when the server acts on its own. Two tests depend on state that must
 * outlast a screen: the volume across a restart, and the account record the server keeps.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The game menus (Z on the field): J4, J14, J16, J17, J22, J27, J36-J39, J41, J42, run from the program's start.
/// </summary>
public class MenuTests
{
    [Fact]
    public void TheBagShowsACategoryAndAnItemIsUsed()
    {
        using var run = new GameRun().EnterGame();
        run.OpenMenu(2);
        // Index 2 of the main menu is the bag. X opens its first category, which holds the three
        // healing items but no armour.
        run.Press(KeyCode.X);

        Assert.True(run.WaitFor("3 個"), GameRun.Screen);
        Assert.Contains("HPを20回復する。", GameRun.Screen);
        Assert.DoesNotContain("かわのよろい", GameRun.Screen);
        run.Press(KeyCode.X);
        Assert.True(run.WaitFor("つかう"), GameRun.Screen);
        run.Press(KeyCode.X);

        Assert.True(run.WaitFor("2 個"), GameRun.Screen);
        Assert.Equal(2, run.Character.Items.Single(i => i.TypeId == 1).Count);
    }

    [Fact]
    public void AnItemThatArrivesJoinsTheOpenBagOnReturn()
    {
        using var run = new GameRun().EnterGame();
        run.OpenMenu(2, 3);
        Assert.True(run.WaitFor("きのみ"), GameRun.Screen);
        // The item arrives while the bag is open. The test looks for it only after the item's
        // action window has been opened and closed with Z.
        run.Push(new Server.AddItemCommand(run.Server.World.NewItem(5, 2)));
        run.Press(KeyCode.X);
        Assert.True(run.WaitFor("つかう"), GameRun.Screen);
        run.Press(KeyCode.Z);

        Assert.True(run.WaitFor("やききのみ"), GameRun.Screen);
        run.Press(KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.DownArrow);
        Assert.True(run.WaitFor("> やききのみ"), GameRun.Screen);

        // scrolled to the end of a longer list, a change of count brings back its top
        for (int i = 0; i < 8; i++)
        {
            // Eight more items of type 2 make the list longer than the window, and X then Z lets
            // the bag take them in before the cursor is moved down twelve rows.
            run.Push(new Server.AddItemCommand(run.Server.World.NewItem(2)));
        }
        run.Press(KeyCode.X);
        Assert.True(run.WaitFor("地面におく"), GameRun.Screen);
        run.Press(KeyCode.Z);
        for (int i = 0; i < 12; i++)
        {
            run.Press(KeyCode.DownArrow);
        }
        run.Push(new Server.AddItemCommand(run.Server.World.NewItem(3)));
        run.Press(KeyCode.X);
        Assert.True(run.WaitFor("地面におく"), GameRun.Screen);
        run.Press(KeyCode.Z);
        // Adding the item of type 3 changes the count again. After returning, the cursor sits on
        // the first entry under the category name, not at the scrolled position.
        Assert.True(run.WaitFor("ぜんぶ\n> やくそう"), GameRun.Screen);
    }

    [Fact]
    public void EquipmentIsPutOnThroughTheEquipmentView()
    {
        using var run = new GameRun().EnterGame();
        run.OpenMenu(0);
        Assert.True(run.WaitFor("ステータス配分"), GameRun.Screen);
        // Index 0 leads to the status view. DownArrow and X open the equipment view, and three
        // rows further down is the armour slot.
        run.Press(KeyCode.DownArrow, KeyCode.X);
        Assert.True(run.WaitFor("防具"), GameRun.Screen);
        run.Press(KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.X);
        Assert.True(run.WaitFor("かわのよろい"), GameRun.Screen);
        run.Press(KeyCode.X);
        Assert.True(run.WaitFor("つかう"), GameRun.Screen);
        run.Press(KeyCode.X);

        // The client's armour id leaves -1 once equipped. The server's armour slot must then hold
        // the id of the leather armour item, type 3.
        Assert.True(run.WaitUntil(() => UnitController.UnitComp.GetEquipId(EquipPosition.ARMOR) != -1), GameRun.Screen);
        Assert.Equal(run.Character.Items.Single(i => i.TypeId == 3).Id, run.Character.Equips[EquipPosition.ARMOR]);
        Assert.True(run.WaitUntil(() => GameRun.Screen.Contains("防具\n> かわのよろい")), GameRun.Screen);

        // the arm slot, past the armour, opens its own list
        run.Press(KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.X);
        Assert.True(run.WaitFor("装備変更 - 腕"), GameRun.Screen);
    }

    [Fact]
    public void AnAbilityIsUsedOnATargetAndReordered()
    {
        using var run = new GameRun();
        // Bob's HP is lowered before EnterGame, so the client receives him already wounded and the
        // target list shows 5/30.
        run.Server.World.Bob.Status[StatusType.HP].Initialize(5, 30);
        run.EnterGame();
        run.OpenMenu(1);
        Assert.True(run.WaitFor("ヒール"), GameRun.Screen);

        run.Press(KeyCode.X);
        Assert.True(run.WaitFor("ヒールの対象選択"), GameRun.Screen);
        Assert.Contains("> アリス\n> HP 30/30\nボブ\nHP 5/30", GameRun.Screen);
        // Healing ボブ raises his HP from 5 to 25, 20 HP.
        run.Press(KeyCode.DownArrow, KeyCode.X);
        Assert.True(run.WaitFor("7/10"), GameRun.Screen);
        Assert.True(run.WaitFor("> ボブ\n> HP 25/30"), GameRun.Screen);
        run.Press(KeyCode.Z);

        Assert.True(run.WaitUntil(() => !GameRun.Screen.Contains("対象選択")), GameRun.Screen);
        // C puts the list into move mode. DownArrow and X move ヒール below the next ability, so ファイア
        // becomes first on the server.
        run.Press(KeyCode.C);
        Assert.True(run.WaitFor("[移動中]ヒール"), GameRun.Screen);
        run.Press(KeyCode.DownArrow, KeyCode.X);
        Assert.True(run.WaitUntil(() => run.Character.Abilities.First().Name == "ファイア"));
    }

    [Fact]
    public void AbilityTargetsAreListedNearestFirst()
    {
        using var run = new GameRun().EnterGame();
        var field = UnitController.UnitComp.FieldComp.Field;
        run.Push(new Server.AddElementsCommand(new ElementView.Element[]
        {
            new ElementView.Player { Id = 900, Name = "カール", Position = field.GetPosition(5, 3), PlayerClassType = PlayerClassType.FIGHTER },
            new ElementView.Player { Id = 901, Name = "ユイ", Position = field.GetPosition(3, 2), PlayerClassType = PlayerClassType.FIGHTER },
        }));
        // Waiting for the second pushed player to appear on the field keeps the target list from
        // being built before both have arrived.
        Assert.True(run.WaitUntil(() => UnitController.UnitComp.FieldComp.GetElementById(901) != null));

        run.OpenMenu(1);
        Assert.True(run.WaitFor("ヒール"), GameRun.Screen);
        run.Press(KeyCode.X);
        Assert.True(run.WaitFor("ヒールの対象選択"), GameRun.Screen);

        // ユイ is a step away, ボブ and カール two
        var screen = GameRun.Screen;
        Assert.True(screen.IndexOf("ユイ") < screen.IndexOf("ボブ") && screen.IndexOf("ユイ") < screen.IndexOf("カール"), screen);
    }

    [Fact]
    public void StatusBonusPointsAreAllocatedAndApplied()
    {
        using var run = new GameRun().EnterGame();
        run.OpenMenu(0);
        run.Press(KeyCode.X);
        Assert.True(run.WaitFor("のこりポイント"), GameRun.Screen);

        // Two X presses on the first row put 2 pending points into HP, shown as base plus pending.
        run.Press(KeyCode.X, KeyCode.X);
        Assert.Contains("0 + 2", GameRun.Screen);
        // Ten DownArrow presses reach the confirm entry. Once applied, the pending 2 moves to the
        // base and max HP goes from 30 to 32.
        for (int i = 0; i < 10; i++)
        {
            run.Press(KeyCode.DownArrow);
        }
        run.Press(KeyCode.X);

        Assert.True(run.WaitFor("2 + 0"), GameRun.Screen);
        Assert.True(run.WaitFor("32/32"), GameRun.Screen);
        Assert.Equal(2, run.Character.BonusDict[StatusBonusType.HP]);
        // The character started with 5 points, so spending 2 leaves 3.
        Assert.Equal(3, run.Character.SubStatus[SubStatusType.STATUS_BONUS_POINT]);
    }

    [Fact]
    public void ASkillsModeIsChanged()
    {
        using var run = new GameRun().EnterGame();
        run.OpenMenu(0);
        run.Press(KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.X);
        Assert.True(run.WaitFor("武器スキル"), GameRun.Screen);
        run.Press(KeyCode.X);
        // The weapon skill starts in raising mode. X toggles it to fixed, which the server stores
        // as LOCK for USE_FINE_SWORD.
        Assert.True(run.WaitFor("12.5 上昇"), GameRun.Screen);

        run.Press(KeyCode.X);

        Assert.True(run.WaitFor("12.5 固定"), GameRun.Screen);
        Assert.True(run.WaitUntil(() => run.Character.Skills[SkillType.USE_FINE_SWORD].SkillMode == SkillMode.LOCK));
    }

    [Fact]
    public void TheRecordsListEnemiesAndItems()
    {
        using var run = new GameRun().EnterGame();
        // The enemy record is pushed before the menu opens. Path 5, 0 reaches the records and
        // their enemy list.
        run.Push(new Server.UpdateEnemyHistoryCommand(new EnemyHistoryInfo { TypeId = (int)EnemyClassType.SLIME, DefeatedCount = 4 }));
        run.OpenMenu(5, 0);
        run.Press(KeyCode.X);
        Assert.True(run.WaitFor("討伐数: 4"), GameRun.Screen);
        run.Press(KeyCode.Z, KeyCode.DownArrow, KeyCode.X);
        Assert.True(run.WaitFor("かわのよろい"), GameRun.Screen);
    }

    [Fact]
    public void HelpOpensWithF1()
    {
        using var run = new GameRun().EnterGame();

        run.Press(KeyCode.F1);

        Assert.True(run.WaitFor("矢印キーで歩きます。"), GameRun.Screen);
        Assert.Contains("チャット", GameRun.Screen);
    }

    [Fact]
    public void AVolumeChangeIsKept()
    {
        using var run = new GameRun().EnterGame();
        run.OpenMenu(5, 2);
        Assert.True(run.WaitFor("全体の音量"), GameRun.Screen);

        // LeftArrow lowers the master volume one step, from 100 to 95.
        run.Press(KeyCode.LeftArrow);

        Assert.True(run.WaitFor("> 全体の音量\n> 95"), GameRun.Screen);
        // Start resets the host and builds the scene again in the same working folder, so the
        // volume read next is the one the game restores on start.
        run.Start();
        Assert.Equal(0.95f, SoundManager.Instance.MasterVolume, 3);
    }

    [Theory]
    [InlineData("hero01", false, "アカウント登録に成功しました。")]
    [InlineData("taken1", false, "既に使用されているIDです。")]
    [InlineData("ab", false, "IDとPASSWORDは4文字以上必要です。")]
    [InlineData("hero01", true, "既にアカウント登録済みです。")]
    public void AnAccountIsRegisteredForTheSaveData(string id, bool isRegistered, string message)
    {
        using var run = new GameRun();
        // Another account already holds taken1, so registering that id fails as a duplicate.
        run.Server.World.CreateAccount().AssociationId = "taken1";
        run.EnterGame();
        if (isRegistered)
        {
            // Set after EnterGame, this marks the own account as already registered before the
            // menu is opened.
            run.Account.AssociationId = "mine01";
        }
        run.OpenMenu(5, 5);
        Assert.True(run.WaitFor("登録する"), GameRun.Screen);

        run.Press(KeyCode.X);
        run.Type(id);
        run.Press(KeyCode.DownArrow, KeyCode.X);
        run.Type("secret1");
        run.Press(KeyCode.DownArrow, KeyCode.X);
        Assert.True(run.WaitFor("アカウント登録を行いますか?"), GameRun.Screen);
        run.Press(KeyCode.X);
        Assert.True(run.WaitFor(message), GameRun.Screen);
        run.Press(KeyCode.X);

        // The expected id afterwards is the typed id on success, mine01 when the account was
        // already registered, and none otherwise. The id ab fails the four-character minimum.
        bool isSuccess = id == "hero01" && !isRegistered;
        Assert.Equal(isSuccess ? id : isRegistered ? "mine01" : null, run.Account.AssociationId);
        if (isSuccess)
        {
            Assert.True(run.WaitUntil(() => !GameEnvironment.IsShowedDialog), GameRun.Screen);
        }
    }

    [Fact]
    public void ReturningToTheLobby()
    {
        using var run = new GameRun().EnterGame();
        run.OpenMenu(5, 4);
        Assert.True(run.WaitFor("ロビーへもどりますか?"), GameRun.Screen);

        run.Press(KeyCode.X);

        Assert.True(run.WaitFor("キャラクターロビー"), GameRun.Screen);
        // Back in the lobby, the session stays open but no longer has a character.
        Assert.Null(run.Server.Sessions.Single().Character);
    }
}
