/*
 * Shows the player's listed store items. OnExecute builds a list window, an item detail window
 * that receives that list and a money window, all inside m_mainGroup. ClickShopItem opens a second
 * group for one listing with its quantity, its price and an action chosen by status. Either action
 * sends its command and then backs out of both groups, so the main list closes instead of being
 * refreshed.
 */
using UnityEngine;
using Client;
using Server;
using UnityEngine.UI;

namespace CommandFunction
{
    /// <summary>
    /// 出品中の物の確認のコマンド機能
    /// </summary>
    public class OpenMyStoreItemFunction : GameCommandFunction<OpenMyStoreItemCommand>
    {
        /// <summary>
        /// Kept so the actions in ClickShopItem can close the main list; it is replaced on every
        /// execution.
        /// </summary>
        private StackWindowGroup m_mainGroup;

        /// <summary>
        /// 出品中の物の確認のコマンド機能が実行された時の挙動
        /// </summary>
        /// <param name="command">出品中の物の確認のコマンド</param>
        protected override void OnExecute(OpenMyStoreItemCommand command)
        {
            if (command.Views == null)
            {
                UIFactory.ShowSimplePopup("出品中一覧", "出品中アイテムが見つかりませんでした。", () =>
                {
                });

                return;
            }

            m_mainGroup = new StackWindowGroup();

            // The title shows the listed count over capacity, for example 3 views with MystoreSize
            // 10 give 出品中一覧(3/10).
            var window = new ListWindow("出品中一覧(" + command.Views.Length + "/" + command.MystoreSize + ")", 380, 400, 18);
            window.SetPosition(5, 5);

            foreach (var shopItem in command.Views)
            {
                window.Add(new SelectUserShopItemUIElement(shopItem, ClickShopItem));
            }

            m_mainGroup.Add(window);

            // The detail window is placed at x 390, y 75 and is given the list window.
            var itemDetailWindow = UIFactory.CreateItemDetailUI(390, 75, window);
            m_mainGroup.Add(itemDetailWindow);
            m_mainGroup.Add(UIFactory.CreateMoneyWindow());


            UIFactory.Instance.Create(m_mainGroup);
        }

        /// <summary>
        /// ショップアイテムをクリックした時の挙動
        /// </summary>
        /// <param name="shopItem">ショップアイテム</param>
        private void ClickShopItem(UserShopItemView shopItem)
        {
            var group = new StackWindowGroup();

            var window = new ListWindow(UIUtils.UserStoreItemStatusToDisplay(shopItem.Status) + shopItem.Item.Name, 240, 125);
            window.SetPosition(5, 5);
            window.Add(new SelectPairUIElement("個数", shopItem.Item.Count.ToString(), null));
            window.Add(new SelectPairUIElement("価格", shopItem.Price.ToString(), null));

            window.Add(new SimpleSelectUIElement("一覧へ戻る", () =>
            {
                group.Back();
            }));

            // SALE and SOLD offer cancelling the listing, PAYMENT offers collecting the proceeds,
            // and any other status gets only the back option.
            switch (shopItem.Status)
            {
                case UserShopItemStatus.SALE:
                case UserShopItemStatus.SOLD:
                    window.Add(new SimpleSelectUIElement("出品キャンセル", () =>
                    {
                        SendCommand(new UserShopItemCancelCommand(shopItem.Id));
                        // Back is called on the item group first, then on m_mainGroup, which
                        // closes both after the request is sent.
                        group.Back();
                        m_mainGroup.Back();
                    }));
                    break;

                case UserShopItemStatus.PAYMENT:
                    window.Add(new SimpleSelectUIElement("売り上げを受け取る", () =>
                    {
                        SendCommand(new UserShopAcceptPriceCommand(shopItem.Id));
                        group.Back();
                        m_mainGroup.Back();
                    }));
                    break;
            }

            group.Add(window);

            // Placed at y 135, just below the 125-high status window that starts at y 5.
            var detailWindow = new SimpleWindow("アイテム詳細", 240, 180);
            detailWindow.SetPosition(5, 135);
            detailWindow.Add(new ItemDetailUIElement(shopItem.Item));

            group.Add(detailWindow);

            UIFactory.Instance.Create(group);
        }
    }
}
