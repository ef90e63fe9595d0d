/*
 * Shows market search results and handles buying. With no results it shows a not-found popup;
 * otherwise it shows a list of listings with a detail pane and the player's GP. Choosing a listing
 * checks the player's money, then opens a confirm window. Confirming sends the buy command and
 * closes both the confirm group and the result list, which is why the list group is kept in a
 * field.
 */
namespace CommandFunction
{
    using Client;
    using Server;

    /// <summary>
    /// マーケット用アイテム選択.
    /// </summary>
    public class OpenUserShopItemFunction : GameCommandFunction<OpenUserShopItemCommand>
    {
        /// <summary>
        /// Set on every open and used by the purchase confirm to close the result list; it holds
        /// the latest list group.
        /// </summary>
        private StackWindowGroup m_mainGroup = null;

        /// <summary>
        /// 実行.
        /// </summary>
        protected override void OnExecute(OpenUserShopItemCommand command)
        {
            if (command.Views == null)
            {
                UIFactory.ShowSimplePopup("マーケット", "アイテムが見つかりませんでした。", () => { });
                return;
            }
            var player = UnitController.UnitComp;

            this.m_mainGroup = new StackWindowGroup(true);

            var itemList = new ListWindow("マーケット", 380, 400, 18);
            itemList.SetPosition(5, 5);
            foreach (var item in command.Views)
            {
                itemList.Add(new SelectUserShopItemUIElement(item, this.ClickShopItem));
            }

            this.m_mainGroup.Add(itemList);

            var detailWindow = UIFactory.CreateItemDetailUI(390, 75, itemList);
            this.m_mainGroup.Add(detailWindow);


            var statusList = new ListWindow("所持品情報", 240, 65, 9);
            statusList.SetPosition(390, 5);
            // The GP shown is the value read when this window is built.
            statusList.Add(
                new SelectPairUIElement(
                    "所持GP", player.UnitStatus.Status[StatusType.MONEY].Value.ToString()));
            this.m_mainGroup.Add(statusList);

            UIFactory.Instance.Create(this.m_mainGroup);
        }

        /// <summary>
        /// ショップアイテムを購入.
        /// </summary>
        /// <param name="shopItem">Shop item.</param>
        private void ClickShopItem(UserShopItemView shopItem)
        {
            // A listing priced above the player's current GP, for example price 500 with 300 GP,
            // stops with a shortage popup and no confirm window.
            var player = UnitController.UnitComp;

            //手持ちゴールドが不足しているかどうか.
            if (player.UnitStatus.Status[StatusType.MONEY].Value < shopItem.Price)
            {
                UIFactory.ShowSimplePopup(shopItem.Item.Name, "GPが不足しています。", () => { });
                return;
            }

            var group = new StackWindowGroup(true);

            var detailWindow = new ListWindow(shopItem.Item.Name, 380, 400, 18);
            detailWindow.SetPosition(5, 5);
            detailWindow.Add(new SelectPairUIElement("個数", shopItem.Item.Count.ToString()));
            detailWindow.Add(new SelectPairUIElement("価格", shopItem.Price.ToString()));
            detailWindow.Add(
                new SimpleSelectUIElement(
                "一覧へ戻る", () =>
            {
                group.Back();
            }));
            detailWindow.Add(
                new SimpleSelectUIElement(
                        "購入を確定する", () =>
            {
                // Both groups step back after sending, so the player returns past the result list
                // rather than to it.
                this.SendCommand(new BuyUserShopItemCommand(shopItem.Id));
                group.Back();
                this.m_mainGroup.Back();
            }));
            group.Add(detailWindow);

            var statusList = new ListWindow("所持品情報", 240, 65, 9);
            statusList.SetPosition(390, 5);
            statusList.Add(
                new SelectPairUIElement(
                    "所持GP", player.UnitStatus.Status[StatusType.MONEY].Value.ToString()));
            group.Add(statusList);

            UIFactory.Instance.Create(group);
        }
    }
}
