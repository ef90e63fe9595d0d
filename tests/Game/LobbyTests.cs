/*
 * Drives the character lobby through GameRun, which starts the client against an in-process
 * server, logs in with an account that holds the named characters and waits for the lobby screen.
 * Each test presses keys as a user would. It then checks the rendered screen text, the server's
 * account, or both, so that a pass needs the client's view and the server's record to agree.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The character lobby's jobs (J5-J9), run from the program's start against the stand-in server.
/// </summary>
public class LobbyTests
{
    [Fact]
    public void TheLobbyListsTheCharactersInTheirSlots()
    {
        using var run = new GameRun().LogIn("アリス", "ボブ");

        Assert.Equal(new[] { "> アリス", "ボブ", "（空き）" }, GameRun.Screen.Split('\n').Skip(1).Take(3));
        run.Press(KeyCode.DownArrow, KeyCode.X);
        Assert.True(run.WaitFor("キャラクター削除"), GameRun.Screen);
        run.Press(KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.X);
        Assert.True(run.WaitFor("キャラクターロビー"), GameRun.Screen);
        run.Press(KeyCode.DownArrow, KeyCode.X);
        Assert.True(run.WaitFor("キャラクター登録"), GameRun.Screen);
    }

    [Fact]
    public void ACharacterIsCreatedWithWhatWasChosen()
    {
        using var run = new GameRun().LogIn();

        run.Press(KeyCode.X);
        Assert.True(run.WaitFor("クラス「 ファイター 」"), GameRun.Screen);
        run.Press(KeyCode.X);
        run.Type("ゆうしゃ");
        // Five DownArrow-and-X pairs step down the form and act on each row. The assertions below
        // tie these presses to the stored result: class MAGICIAN and 1 for sex, hair number, hair
        // colour and face.
        for (int i = 0; i < 5; i++)
        {
            run.Press(KeyCode.DownArrow, KeyCode.X);
        }
        Assert.Contains("クラス「 マジシャン 」", GameRun.Screen);
        run.Press(KeyCode.DownArrow, KeyCode.X);
        Assert.True(run.WaitFor("キャラクター登録に成功しました。"), GameRun.Screen);
        run.Press(KeyCode.X);
        Assert.True(run.WaitUntil(() => GameRun.Screen.StartsWith("キャラクターロビー\n> ゆうしゃ")), GameRun.Screen);

        var character = run.Account.Characters.Single();
        Assert.Equal((PlayerClassType.MAGICIAN, 1, 1, 1, 1),
            (character.ClassType, character.Sex, character.HairNumber, character.HairColor, character.FaceNumber));
    }

    [Fact]
    public void AnEmptyNameOrOneInUseIsRefused()
    {
        using var run = new GameRun().LogIn("アリス");

        run.Press(KeyCode.DownArrow, KeyCode.X);
        Assert.True(run.WaitFor("登録する"), GameRun.Screen);
        // Six DownArrow presses move from the name field to the register entry, which is then
        // pressed with the name still empty.
        for (int i = 0; i < 6; i++)
        {
            run.Press(KeyCode.DownArrow);
        }
        run.Press(KeyCode.X);
        Assert.True(run.WaitFor("名前を入力してください。"), GameRun.Screen);
        run.Press(KeyCode.X);

        // Six UpArrow presses return to the name field. The name typed is the one アリス already
        // holds, so the server refuses it and the account keeps its single character.
        run.Press(KeyCode.UpArrow, KeyCode.UpArrow, KeyCode.UpArrow, KeyCode.UpArrow, KeyCode.UpArrow, KeyCode.UpArrow, KeyCode.X);
        run.Type("アリス");
        for (int i = 0; i < 6; i++)
        {
            run.Press(KeyCode.DownArrow);
        }
        run.Press(KeyCode.X);
        Assert.True(run.WaitFor("キャラクター登録に失敗しました。"), GameRun.Screen);
        Assert.Single(run.Account.Characters);
    }

    [Fact]
    public void ACharacterIsDeletedAfterBothConfirmations()
    {
        using var run = new GameRun().LogIn("アリス");

        run.Press(KeyCode.X);
        run.Press(KeyCode.DownArrow, KeyCode.X);
        Assert.True(run.WaitFor("アリスを削除しますか?"), GameRun.Screen);
        run.Press(KeyCode.X);
        Assert.True(run.WaitFor("削除すると復旧できません。"), GameRun.Screen);
        run.Press(KeyCode.X);
        Assert.True(run.WaitFor("削除が完了しました。"), GameRun.Screen);
        run.Press(KeyCode.X);

        // With the only character deleted, the first slot is the empty one.
        Assert.True(run.WaitUntil(() => GameRun.Screen.StartsWith("キャラクターロビー\n> （空き）")), GameRun.Screen);
        Assert.Empty(run.Account.Characters);
    }

    [Fact]
    public void ACharacterEntersTheGame()
    {
        using var run = new GameRun().LogIn("アリス");

        run.Press(KeyCode.X, KeyCode.X);

        Assert.True(run.WaitUntil(() => StateManagerComponent.Instance.GameStateComp != null), GameRun.Screen);
        Assert.Equal("アリス", run.Server.Sessions.Single().Character.Name);
    }

    [Fact]
    public void LoggingOutReturnsToTheTitle()
    {
        using var run = new GameRun().LogIn();

        run.Press(KeyCode.UpArrow, KeyCode.X);

        Assert.True(run.WaitUntil(() => StateManagerComponent.Instance.TitleStateComp != null), GameRun.Screen);
        Assert.True(run.WaitFor("冒険をはじめる"), GameRun.Screen);
    }
}
