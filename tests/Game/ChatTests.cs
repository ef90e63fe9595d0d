/*
 * Checks chat and server messages through the whole program. A typed line comes back as a speech
 * bubble and a log line, and a pushed server message reaches GameLog, but only an announcement
 * adds an AnnounceComponent under the root canvas.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Chat, the chat log and the server's messages (J40), run from the program's start against the stand-in server.
/// </summary>
public class ChatTests
{
    [Fact]
    public void AChatLineComesBackAsABubbleAndALogLine()
    {
        using var run = new GameRun().EnterGame();

        // The first Return opens chat input so that Type writes into the focused field; the second
        // Return sends the line.
        run.Press(KeyCode.Return);
        run.Type("こんにちは");
        run.Press(KeyCode.Return);

        Assert.True(run.WaitFor("アリス: こんにちは"), GameRun.Screen);
        var bubble = UnitController.UnitComp.GetComponentInChildren<ChatPopupComponent>();
        Assert.Equal("こんにちは", bubble.GetComponentInChildren<TextMesh>().text);

        run.Press(KeyCode.L);
        Assert.True(run.WaitFor("チャットログ"), GameRun.Screen);
    }

    [Theory]
    [InlineData(GameLogType.ANNOUNCE, true)]
    [InlineData(GameLogType.NORMAL_QUEST, false)]
    public void AnnouncementsAndSystemMessagesAreLogged(GameLogType logType, bool isAnnounce)
    {
        using var run = new GameRun().EnterGame();

        // A fresh Guid makes the text unique, so the log check cannot match an earlier entry.
        var text = "お知らせ " + System.Guid.NewGuid();
        run.Push(new Server.MessageCommand(text, logType));

        Assert.True(run.WaitUntil(() => GameLog.Instance.GetAll().Any(log => log.t1 == text)));
        Assert.Equal(isAnnounce, OldBaseUI.RootCanvas.GetComponentInChildren<AnnounceComponent>() != null);
    }
}
