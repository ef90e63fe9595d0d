/*
 * Tests set up social data in run.Server.World (friend links, friend requests, tweets), drive menu
 * 3 or the player menu with key presses, and mostly check the outcome back on the server world. In
 * the theories, one test body covers both branches: accepting or refusing a request, and already
 * being friends or not. Tuples in FriendRequests read as (sender, receiver), as the two request
 * tests together show.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Friends, friend requests, the player menu, timelines and gifts (J30-J34), with the stand-in server's second
/// character ボブ, run from the program's start.
/// </summary>
public class SocialTests
{
    [Fact]
    public void AFriendIsListedWithDetailsAndRemoved()
    {
        using var run = new GameRun().EnterGame();
        var bob = run.Server.World.Bob;
        // Bob is made a friend before the list opens, so the list header counts 1 of 50.
        run.Server.World.SetFriends(bob.Id, run.Character.Id, true);

        run.OpenMenu(3, 1);
        Assert.True(run.WaitFor("フレンド一覧 (1/50)"), GameRun.Screen);
        Assert.Contains("クレリック　LV.1 3時間前", GameRun.Screen);
        run.Press(KeyCode.X);
        Assert.True(run.WaitFor("フレンド解除"), GameRun.Screen);
        run.Press(KeyCode.X);
        Assert.True(run.WaitFor("ボブとのフレンドを解除しますか?"), GameRun.Screen);
        run.Press(KeyCode.X);

        // Removal is checked on the server side, not on the list.
        Assert.True(run.WaitUntil(() => !run.Server.World.AreFriends(bob.Id, run.Character.Id)));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void AFriendRequestIsAcceptedOrRefused(bool isAccept)
    {
        using var run = new GameRun().EnterGame();
        var bob = run.Server.World.Bob;
        // Bob is the sender and the player the receiver.
        run.Server.World.FriendRequests.Add((bob.Id, run.Character.Id));

        run.OpenMenu(3, 2);
        Assert.True(run.WaitFor("ボブ"), GameRun.Screen);
        run.Press(KeyCode.X);
        Assert.True(run.WaitFor("ボブとフレンドになりますか?"), GameRun.Screen);
        if (!isAccept)
        {
            // Down moves to the second choice, refusal; without it, X accepts.
            run.Press(KeyCode.DownArrow);
        }
        run.Press(KeyCode.X);

        // Either answer uses up the request; only accepting makes the two friends.
        Assert.True(run.WaitUntil(() => run.Server.World.FriendRequests.Count == 0), GameRun.Screen);
        Assert.Equal(isAccept, run.Server.World.AreFriends(bob.Id, run.Character.Id));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void ThePlayerMenuShowsATimelineAndAsksForFriendship(bool areFriends)
    {
        using var run = new GameRun().EnterGame();
        var bob = run.Server.World.Bob;
        run.Server.World.SetFriends(bob.Id, run.Character.Id, areFriends);

        // Walking down and then right brings the player to Bob, where X opens his player menu.
        run.Walk(KeyCode.DownArrow, KeyCode.RightArrow);
        run.Press(KeyCode.X);
        Assert.True(run.WaitFor("つぶやきを見る"), GameRun.Screen);
        // The friend-request entry must appear only when the two are not friends yet.
        Assert.Equal(!areFriends, GameRun.Screen.Contains("フレンド登録"));
        run.Press(KeyCode.X);
        Assert.True(run.WaitFor("今日は森でスライムをたおした!"), GameRun.Screen);
        run.Press(KeyCode.Z);
        Assert.True(run.WaitUntil(() => !GameEnvironment.IsShowedDialog), GameRun.Screen);

        if (!areFriends)
        {
            run.Press(KeyCode.X);
            Assert.True(run.WaitFor("フレンド登録"), GameRun.Screen);
            // Down then X picks the second entry; the first is the timeline.
            run.Press(KeyCode.DownArrow, KeyCode.X);
            Assert.True(run.WaitFor("ボブにフレンド申請を送りますか?"), GameRun.Screen);
            run.Press(KeyCode.X);
            // The new request runs from the player to Bob, the reverse of the one seeded in the
            // accept test.
            Assert.True(run.WaitUntil(() => run.Server.World.FriendRequests.Contains((run.Character.Id, bob.Id))), GameRun.Screen);
        }
    }

    [Fact]
    public void TheOwnTimelineShows()
    {
        using var run = new GameRun().EnterGame();
        // Tweets are keyed by character id, and the own timeline reads the player's own entry.
        run.Server.World.Tweets[run.Character.Id] = new System.Collections.Generic.List<Tweet> { new Tweet("アリス", "はじめまして!", "はじまりの村 9:00") };

        run.OpenMenu(3, 0);

        Assert.True(run.WaitFor("アリスのつぶやき"), GameRun.Screen);
        Assert.Contains("はじめまして!", GameRun.Screen);
    }

    [Fact]
    public void GiftsAreReceivedOrThereAreNone()
    {
        using var run = new GameRun().EnterGame();
        run.TalkTo(1);
        // The gift date is formatted as yyyy/MM/dd for today, so the gift must carry the day the
        // test runs.
        Assert.True(run.WaitFor("【" + DateTime.Today.ToString("yyyy/MM/dd") + "】ようこそ!転職に使ってね"), GameRun.Screen);
        run.Press(KeyCode.X);
        Assert.True(run.WaitFor("[アイテム] しょうめいしょ x 1"), GameRun.Screen);
        run.Press(KeyCode.X);
        // Receiving the item gift is checked by an item of type id 6 appearing in the inventory.
        Assert.True(run.WaitUntil(() => UnitController.UnitComp.Inventory.GetItemByTypeId(6) != null), GameRun.Screen);
        run.Press(KeyCode.X);
        Assert.True(run.WaitFor("[GP] 300"), GameRun.Screen);
        run.Press(KeyCode.X);
        // After the 300 GP gift, the money must read exactly 800.
        Assert.True(run.WaitUntil(() => UnitController.UnitComp.UnitStatus.Status[StatusType.MONEY].Value == 800), GameRun.Screen);
        run.Press(KeyCode.Z);
        Assert.True(run.WaitUntil(() => !GameEnvironment.IsShowedDialog), GameRun.Screen);

        // Talking again after both gifts were taken must show the empty message.
        run.Press(KeyCode.X);
        Assert.True(run.WaitFor("ギフトはありません。"), GameRun.Screen);
    }
}
