/*
 * Friend submenu whose three entries each send a blocking network command. Only the friend-list
 * entry opens a screen here: it builds FriendListUI from StaticParams.Friends in the command's
 * completion callback. The timeline and request commands pass no callback here.
 */
using UnityEngine;
using UnityEngine.UI;

namespace NewUI
{
    public class FriendMenuUI : TextMenuUI
    {
        static readonly string[] MENU =
        {
            "つぶやき",
            "フレンド一覧",
            "フレンド申請",
        };

        private ListWindow selectWindow;
        private NormalWindow detailsWindow;

        public FriendMenuUI() : base("フレンド")
        {
            Initialize(MENU);
        }

        protected override void OnSelect(int selectIndex)
        {
            switch (selectIndex)
            {
                case (0):
                    // Requests the timeline for the player's own CharaId, taken from Unit.View as
                    // an ElementView.Player.
                    NetworkComponent.Instance.SendBlockingCommand(new Client.GetTimeLineCommand((Unit.View as ElementView.Player).CharaId), LoadType.GET_TIMELINE);
                    break;
                case (1):
                    NetworkComponent.Instance.SendBlockingCommand(
                        new Client.GetFriendCommand(),
                        LoadType.GET_FRIENDS,
                        () =>
                        {
                            // Runs as the blocking command's completion callback; ToArray hands
                            // FriendListUI its own array.
                            UIManager.Instance.CreateStackUI(new FriendListUI(StaticParams.Friends.ToArray()));
                        });
                    break;
                case (2):
                    NetworkComponent.Instance.SendBlockingCommand(new Client.GetFriendRequestCommand(), LoadType.GET_FRIEND_REQUESTS);
                    break;
            }
        }
    }
}
