/*
 * Menu for one incoming friend request, titled with the requester's name. Either choice registers
 * a callback for the FRIEND_REQUEST_RESPONSE result and then sends FriendRequestResponseCommand,
 * with true to accept or false to decline. When that result arrives, the menu backs out and runs
 * closeCallback, so the request list closes too.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace NewUI
{
    public class FriendRequestUI : TextMenuUI
    {
        static readonly string[] MENU =
        {
            "フレンド結成",
            "拒否(通知されません)",
        };

        readonly private FriendRequestData request;
        readonly private Action closeCallback;

        public FriendRequestUI(FriendRequestData request, Action closeCallback) : base(request.Name + "とフレンドになりますか?")
        {
            this.request = request;
            this.closeCallback = closeCallback;

            Initialize(MENU);
        }

        protected override void OnSelect(int selectIndex)
        {
            // Input stays locked while the response is pending.
            LockSelector();
            switch (selectIndex)
            {
                case (0):
                    // The wait callback is registered first, so it is in place before any result
                    // can come back from the command.
                    NetworkComponent.Instance.RegisterWaitResultCallback(
                        WaitResultType.FRIEND_REQUEST_RESPONSE,
                        () =>
                        {
                            Back();
                            closeCallback();
                        });
                    NetworkComponent.Instance.SendCommand(new Client.FriendRequestResponseCommand(request.CharaId, true));
                    break;
                case (1):
                    NetworkComponent.Instance.RegisterWaitResultCallback(
                        WaitResultType.FRIEND_REQUEST_RESPONSE,
                        () =>
                        {
                            Back();
                            closeCallback();
                        });
                    NetworkComponent.Instance.SendCommand(new Client.FriendRequestResponseCommand(request.CharaId, false));
                    break;
            }
        }
    }
}
