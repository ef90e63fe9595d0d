/*
 * Builds the menu shown for another player. It finds that player by character id and returns if
 * none is found. Otherwise it opens one list window in a stacked group, with a timeline request, a
 * friend request offered only to non-friends, and a close entry. Each entry's action runs later,
 * when it is chosen, and either sends a network command or moves the window group back.
 */
namespace CommandFunction
{
    using System.Linq;
    using Client;
    using Server;
    using ElementView;

    /// <summary>
    /// プレイヤーメニューを開く.
    /// </summary>
    public class OpenPlayerMenuFunction : GameCommandFunction<OpenPlayerMenuCommand>
    {
        /// <summary>
        /// 実行.
        /// </summary>
        protected override void OnExecute(OpenPlayerMenuCommand command)
        {
            //キャラクターIDで相手を検索.
            var unit = this.FieldComp.GetPlayerByCharaId(command.CharaId);
            if (unit == null)
            {
                return;
            }

            var unitView = (ElementView.Player)unit.View;

            var group = new StackWindowGroup(true);
            var window = new ListWindow(unit.Name, 240, 100, int.MaxValue);
            window.SetPosition(5, 5);

            //つぶやきを見るボタン
            window.Add(new SimpleSelectUIElement("つぶやきを見る", () =>
            {
                NetworkComponent.Instance.SendCommand(new GetTimeLineCommand(command.CharaId));
            }));

            // The friend entry appears only when no friend in the static list has this character
            // id; zero matches means the player is not yet a friend.
            if (StaticParams.Friends.Count(f => f.CharaId == unitView.CharaId) <= 0)
            {
                //フレンド登録. 登録済みだった場合は非表示
                window.Add(new SimpleSelectUIElement("フレンド登録", () =>
                {
                    // The group is hidden, not closed, during the yes/no dialog so that choosing
                    // no can show it again, while yes sends the request and steps the group back.
                    group.Hide();
                    YesNoMessageDialogComponent.Create(
                        "フレンド申請",
                        unitView.Name + "にフレンド申請を送りますか?",
                       (result) =>
                       {
                           if (result)
                           {
                               //フレンド申請のリクエストを送る.
                               NetworkComponent.Instance.SendCommand(new RequestFriendCommand(unitView.CharaId));
                               group.Back();
                           }
                           else
                           {
                               group.Show();
                           }
                       });
                }));
            }

            window.Add(new SimpleSelectUIElement("閉じる", () =>
            {
                group.Back();
            }));

            group.Add(window);
            UIFactory.Instance.Create(group);
        }
    }
}
