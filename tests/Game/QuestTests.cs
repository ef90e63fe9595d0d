/*
 * Tests seed the character's quest records directly, then reach the quest counter through TalkTo
 * or the quest list through menu 4. Each dialog step is an X press followed by a wait on screen
 * text. OpenFirstQuest is the shared way to the first rank-E quest. Which prompt it ends on
 * depends on that quest's status: accept for a new quest, cancel for an accepted one, reward for a
 * completed one.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The quest counter (J28) and the accepted quests (J29), run from the program's start.
/// </summary>
public class QuestTests
{
    /// <summary>Opens the first quest of rank E at the counter.</summary>
    private static void OpenFirstQuest(GameRun run)
    {
        run.TalkTo(10);
        Assert.True(run.WaitFor("通常クエスト RANK:E"), GameRun.Screen);
        // The contribution line pins the starting value at 0 for a fresh character.
        Assert.Contains("貴方の貢献度は 【0】です。", GameRun.Screen);
        run.Press(KeyCode.X);
        Assert.True(run.WaitFor("きのみ集め"), GameRun.Screen);
        run.Press(KeyCode.X);
    }

    [Fact]
    public void AQuestIsAcceptedAndCancelledAtTheCounter()
    {
        using var run = new GameRun().EnterGame();

        OpenFirstQuest(run);
        Assert.True(run.WaitFor("このクエストを受けますか?"), GameRun.Screen);
        Assert.Contains("【条件】スライムを1匹たおす", GameRun.Screen);
        run.Press(KeyCode.X);
        // Quest 1 is the one the helper opens; accepting it is checked on the character record,
        // not on the screen.
        Assert.True(run.WaitUntil(() => run.Character.Quests[1].Status == QuestStatus.ACCEPTED), GameRun.Screen);

        // Opening the now-accepted quest again leads to the cancel prompt, and confirming it
        // returns the status to NORMAL.
        OpenFirstQuest(run);
        Assert.True(run.WaitFor("クエストを破棄しますか?"), GameRun.Screen);
        run.Press(KeyCode.X);
        Assert.True(run.WaitUntil(() => run.Character.Quests[1].Status == QuestStatus.NORMAL), GameRun.Screen);
    }

    [Fact]
    public void TheCounterPaysAFinishedQuest()
    {
        using var run = new GameRun().EnterGame();
        // Setting COMPLETED directly skips playing the quest, so the counter goes straight to the
        // reward.
        run.Character.Quests[1] = new GameServer.QuestProgress { Status = QuestStatus.COMPLETED };

        OpenFirstQuest(run);
        Assert.True(run.WaitFor("報酬を受け取りますか?"), GameRun.Screen);
        run.Press(KeyCode.X);

        Assert.True(run.WaitUntil(() => UnitController.UnitComp.UnitStatus.Status[StatusType.MONEY].Value == 600), GameRun.Screen);
        // Taking the reward must count the completion exactly once.
        Assert.Equal(1, run.Character.Quests[1].CompletedCount);
    }

    [Fact]
    public void NoRanksGiveTheClientsOwnMessage()
    {
        using var run = new GameRun().EnterGame();
        // With every quest removed there are no ranks, so the text checked is the client's own
        // empty message, not a server list.
        run.Server.World.Quests.Clear();

        run.TalkTo(10);

        Assert.True(run.WaitFor("受けられるクエストはありません。"), GameRun.Screen);
    }

    [Fact]
    public void TheAcceptedQuestsShowTheirStatusAndStaySelectable()
    {
        using var run = new GameRun().EnterGame();
        run.Character.Quests[1] = new GameServer.QuestProgress { Status = QuestStatus.ACCEPTED };
        // Quest 1 has no Process and is expected to show 0/1, while quest 2 shows the server's
        // "2/3" text as given.
        run.Character.Quests[2] = new GameServer.QuestProgress { Status = QuestStatus.ACCEPTED, Process = "2/3" };

        run.OpenMenu(4);
        Assert.True(run.WaitFor("【進行】0/1"), GameRun.Screen);
        run.Press(KeyCode.X);
        Assert.True(run.WaitFor("OK"), GameRun.Screen);
        run.Press(KeyCode.X);
        // The confirmation must be closed before the cursor moves, otherwise the down press would
        // not reach the list.
        Assert.True(run.WaitUntil(() => !GameRun.Screen.Contains("OK")), GameRun.Screen);

        run.Press(KeyCode.DownArrow);

        Assert.True(run.WaitFor("【進行】2/3"), GameRun.Screen);
    }
}
