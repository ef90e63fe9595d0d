/*
 * Opens the gift box. It copies the command's gift views into m_gifts and lists them in
 * m_mainWindow. Picking a gift asks for confirmation, then sends GetGiftCommand, drops the gift
 * locally and rebuilds the list. Closing the window, or receiving a null gift list, sends
 * ExecuteNextNpcActionCommand. Both fields belong to the latest opened box and are overwritten on
 * each execution.
 */
using System.Collections.Generic;
using UnityEngine;
using Client;
using Server;
using System.Linq;

namespace CommandFunction
{
    /// <summary>
    /// ギフトメニューのコマンド機能
    /// </summary>
    public class OpenGiftBoxFunction : GameCommandFunction<OpenGiftBoxCommand>
    {
        private List<GiftView> m_gifts;
        private ListWindow m_mainWindow;

        /// <summary>
        /// ギフトメニューが実行された時の挙動
        /// </summary>
        /// <param name="command">ギフトメニューのコマンド</param>
        protected override void OnExecute(OpenGiftBoxCommand command)
        {
            if (command.GiftViews == null)
            {
                MessageDialogComponent.Create("ギフトボックス", "ギフトはありません。", () =>
                {
                });

                SendCommand(new ExecuteNextNpcActionCommand());
                return;
            }

            // ToList makes a separate list, so claimed gifts can be removed without touching
            // command.GiftViews.
            m_gifts = command.GiftViews.ToList();

            var window = new StackWindowGroup();
            window.RegisterBackObservers(() =>
            {
                SendCommand(new ExecuteNextNpcActionCommand());
            });

            m_mainWindow = new ListWindow("ギフトボックス", 400, 245, 10);
            CreateGiftElements();

            window.Add(m_mainWindow);

            UIFactory.Instance.Create(window);
        }

        /// <summary>
        /// ギフト選択時の挙動
        /// </summary>
        /// <param name="gift">GiftView</param>
        private void SelectGift(GiftView gift)
        {
            string text = "";

            // The item part is left out when ItemTypeId is -1. A gift with both an item and GP
            // joins the two parts with no separator, for example [アイテム] X x 2[GP] 100.
            if (gift.ItemTypeId != -1)
            {
                text += "[アイテム] " + gift.ItemName + " x " + gift.ItemCount;
            }

            if (gift.Gp > 0)
            {
                text += "[GP] " + gift.Gp;
            }

            UIFactory.ConfirmPopup("このギフトを受け取りますか?", text, () =>
            {
                SendCommand(new GetGiftCommand(gift.Id));
                // The gift is removed locally right after the request is sent, without waiting for
                // a server reply.
                m_gifts.Remove(gift);

                // The list is emptied and refilled from the remaining gifts, not edited one
                // element at a time.
                m_mainWindow.Clear();
                CreateGiftElements();
                m_mainWindow.Recreate();
            },
            () =>
            {
            });
        }

        /// <summary>
        /// ギフト要素の作成
        /// </summary>
        private void CreateGiftElements()
        {
            foreach (var gift in m_gifts)
            {
                m_mainWindow.Add(new SelectGiftUIElement(gift, SelectGift));
            }
        }
    }
}
