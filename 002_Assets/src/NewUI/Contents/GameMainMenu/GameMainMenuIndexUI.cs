/*
 * Top-level game menu with a status window. Each of the six entries stacks its submenu, except the
 * quest entry, which only sends GetAcceptedQuestListCommand and opens nothing here. Closing the
 * menu runs the closeCallback given at construction, after the base close logic.
 */
using System;
using UnityEngine;

namespace NewUI
{
    public class GameMainMenuIndexUI : TextMenuUI
    {
        static readonly string[] MENU =
        {
            "ステータス",
            "アビリティ",
            "かばん",
            "フレンド",
            "クエスト",
            "その他",
        };

        private Action closeCallback;

        public GameMainMenuIndexUI(Action closeCallback) : base("メニュー")
        {
            this.closeCallback = closeCallback;

            Initialize(MENU);
        }

        protected override void OnCreate()
        {
            // The base setup builds the text menu first, and the status window is added after it.
            base.OnCreate();

            AddStatusWindow();
        }

        protected override void OnSelect(int selectIndex)
        {
            // Input on this menu is locked before a submenu or request starts.
            LockSelector();
            switch (selectIndex)
            {
                case (0):
                    UIManager.Instance.CreateStackUI(new StatusIndexMenuUI());
                    break;
                case (1):
                    UIManager.Instance.CreateStackUI(new AbilityMenuUI());
                    break;
                case (2):
                    UIManager.Instance.CreateStackUI(new InventoryIndexMenuUI());
                    break;
                case (3):
                    UIManager.Instance.CreateStackUI(new FriendMenuUI());
                    break;
                case (4):
                    NetworkComponent.Instance.SendCommand(
                        new Client.GetAcceptedQuestListCommand());
                    break;
                case (5):
                    UIManager.Instance.CreateStackUI(new OtherMenuUI());
                    break;
            }
        }

        protected override void OnClose()
        {
            // closeCallback runs after base.OnClose, so the caller is notified once this menu's
            // own close has finished.
            base.OnClose();
            closeCallback();
        }
    }
}
