/*
 * Single-option menu for one friend: after a yes/no confirmation it sends RemoveFriendCommand,
 * closes itself and reports true to the caller's callback.
 */
using System;

namespace NewUI
{
    public class FriendInfoUI : TextMenuUI
    {
        static readonly string[] MENU =
        {
            "フレンド解除",
        };

        readonly private FriendData friend;
        readonly private Action<bool> callback;

        public FriendInfoUI(FriendData friend, Action<bool> callback) : base(friend.Name)
        {
            this.friend = friend;
            this.callback = callback;

            Initialize(MENU);
        }

        protected override void OnSelect(int selectIndex)
        {
            // Locks input on this menu before stacking the confirmation dialog.
            LockSelector();
            switch (selectIndex)
            {
                case (0):
                    UIManager.Instance.CreateStackUI(
                        new YesNoMessageUI(
                            "フレンド解除",
                            friend.Name + "とのフレンドを解除しますか?",
                            () =>
                            {
                                // Inside the confirmation callback, the command is sent with
                                // SendCommand. Back then closes this menu, and callback(true) lets
                                // FriendListUI close as well.
                                NetworkComponent.Instance.SendCommand(
                                    new Client.RemoveFriendCommand(friend.CharaId));
                                Back();
                                callback(true);
                            }));
                    break;
            }
        }
    }
}
