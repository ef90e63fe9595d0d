/*
 * Tests build a GameRun and, where a case needs it, change the server or write save data before
 * Start. Then they drive the title menu with key presses and text input. The results are read from
 * Communicator.IsVerified, the SaveData.dat file, whether the lobby state exists, and screen
 * messages. Unlike the game tests, these call Start instead of EnterGame, so they stay on the
 * title screen.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The title screen's jobs (J0-J3, J43, J44, J48), run from the program's start against the stand-in server.
/// </summary>
public class TitleTests
{
    [Fact]
    public void TheVersionCheckVerifiesTheConnectionAndTheTitlePlaysItsMusic()
    {
        using var run = new GameRun().Start();

        Assert.True(run.WaitUntil(() => NetworkComponent.Instance.Communicator.IsVerified));
        Assert.True(SoundManager.Instance.IsCurrentBGM(Sound.BGM.TITLE));
    }

    [Fact]
    public void AnotherVersionIsRefused()
    {
        using var run = new GameRun();
        // A server version one above the client's constant must be refused, leaving the connection
        // unverified.
        run.Server.Version = Communicator.VERSION + 1;
        run.Start();

        Assert.True(run.WaitFor("バージョンが異なります"), GameRun.Screen);
        Assert.False(NetworkComponent.Instance.Communicator.IsVerified);
    }

    [Fact]
    public void ANewAccountIsSavedAndLogsIn()
    {
        using var run = new GameRun().Start();

        Assert.Contains("新しく冒険の書を作成する", GameRun.Screen);
        run.Press(KeyCode.X);
        Assert.True(run.WaitFor("新しい冒険の書を作成しますか?"), GameRun.Screen);
        run.Press(KeyCode.X);
        Assert.True(run.WaitFor("登録が完了しました!!"), GameRun.Screen);
        // The id of the account the server created last must be the one saved to SaveData.dat.
        Assert.Equal(run.Server.World.Accounts.Last().Id, FileUtils.LoadFile<LoginData>("SaveData.dat").AccountId);

        run.Press(KeyCode.X);
        // The lobby state existing is the sign that the login went through.
        Assert.True(run.WaitUntil(() => StateManagerComponent.Instance.LobbyStateComp != null), GameRun.Screen);
    }

    [Fact]
    public void TheSaveDataLogsIn()
    {
        using var run = new GameRun();
        // Writing the save data before Start makes the title offer to continue with that account.
        run.WriteSaveData(run.Server.World.CreateAccount().LoginData());
        run.Start();

        Assert.Contains("冒険をはじめる", GameRun.Screen);
        run.Press(KeyCode.X);
        Assert.True(run.WaitUntil(() => StateManagerComponent.Instance.LobbyStateComp != null), GameRun.Screen);
    }

    [Fact]
    public void ALoginTheServerRefusesSaysSo()
    {
        using var run = new GameRun();
        run.WriteSaveData(new LoginData { AccountId = 99, LoginCode = "unknown" });
        run.Start();

        run.Press(KeyCode.X);
        Assert.True(run.WaitFor("ゲームへのログインに失敗しました。"), GameRun.Screen);
        // A refused login must leave the lobby state null.
        Assert.Null(StateManagerComponent.Instance.LobbyStateComp);
    }

    [Theory]
    [InlineData("hero01", "secret1", "データの引継ぎに成功しました。")]
    [InlineData("hero01", "wrong", "存在しないアカウントです。")]
    public void DataMigrationTakesOverAnAssociatedAccount(string id, string password, string message)
    {
        using var run = new GameRun();
        var account = run.Server.World.CreateAccount();
        account.AssociationId = "hero01";
        account.Password = "secret1";
        run.Start();

        // Down then X picks the second title entry, which leads to the data migration.
        run.Press(KeyCode.DownArrow, KeyCode.X);
        Assert.True(run.WaitFor("引継ぎを行う"), GameRun.Screen);
        run.Press(KeyCode.X);
        run.Type(id);
        run.Press(KeyCode.DownArrow, KeyCode.X);
        run.Type(password);
        run.Press(KeyCode.DownArrow, KeyCode.X);
        Assert.True(run.WaitFor("データの引継ぎを行いますか?"), GameRun.Screen);
        run.Press(KeyCode.X);
        Assert.True(run.WaitFor(message), GameRun.Screen);

        // Both cases use the same id, so the password alone decides success. On failure, no save
        // file may be written.
        bool isSuccess = password == account.Password;
        Assert.Equal(isSuccess, File.Exists("SaveData.dat"));
        if (isSuccess)
        {
            Assert.Equal(account.Id, FileUtils.LoadFile<LoginData>("SaveData.dat").AccountId);
            run.Press(KeyCode.X);
            Assert.True(run.WaitFor("冒険をはじめる"), GameRun.Screen);
        }
    }

    [Fact]
    public void F12WritesAScreenshot()
    {
        using var run = new GameRun().Start();
        var folder = Path.Combine(Application.dataPath, "..", "ScreenShots");
        // Files that were already there are recorded so that only the new screenshot counts; a
        // missing folder counts as empty.
        var before = Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0];

        run.Press(KeyCode.F12);

        var written = Directory.GetFiles(folder).Except(before).ToArray();
        // Exactly one new file must appear, and it is deleted so it does not pile up.
        Assert.Single(written);
        File.Delete(written[0]);
    }

    [Fact]
    public void TheDisconnectScreenShowsWhenTheServerGoesAway()
    {
        using var run = new GameRun().Start();
        Assert.True(run.WaitUntil(() => NetworkComponent.Instance.Communicator.IsVerified));

        // The server is stopped only after verification, so the disconnect happens on a live
        // connection.
        run.StopServer();

        Assert.True(run.WaitFor("サーバーとの接続が切れました。"), GameRun.Screen);
    }
}
