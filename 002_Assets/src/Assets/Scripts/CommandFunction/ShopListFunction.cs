/*
 * Opens the shop menu when the shop list arrives and drives the buy and sell screens from it. The
 * received command is kept in a field so that later menu choices can read its buy or sell list.
 * Choosing buy or sell builds a list window with a detail pane, and picking an item there opens a
 * confirmation that sends the trade request. Backing out of the top menu sends a command to run
 * the next NPC action.
 */
namespace CommandFunction
{
    using System;
    using Client;
    using Server;

    /// <summary>
    /// ショップアイテム一覧の取得応答.
    /// </summary>
    public class ShopListFunction : GameCommandFunction<ShopListCommand>
    {
        /// <summary>
        /// Set on each execute. SelectMenu reads it only after the user picks a menu entry, so it
        /// must already be set by the time any menu callback runs.
        /// </summary>
        private ShopListCommand m_command = null;

        /// <summary>
        /// 実行.
        /// </summary>
        protected override void OnExecute(ShopListCommand command)
        {
            this.m_command = command;
            SoundManager.Instance.PlaySE(Sound.SE.SE_U65);

            var group = new StackWindowGroup(true);
            // Backing out of the shop returns control to the NPC action sequence.
            group.RegisterBackObservers(() =>
            {
                this.SendCommand(new ExecuteNextNpcActionCommand());
            });
            // In the top menu, each entry passes a mode flag and the matching confirm handler to
            // SelectMenu.
            var window = new ListWindow("アイテムショップ", 200, 85, int.MaxValue);
            window.Add(new SimpleSelectUIElement("購入", () =>
            {
                this.SelectMenu(
                      true,
                      this.BuyConfirm);
            }));
            window.Add(new SimpleSelectUIElement("売却", () =>
            {
                this.SelectMenu(
                      false,
                      this.SellConfirm);
            }));
            group.Add(window);
            UIFactory.Instance.Create(group);
        }

        private void SelectMenu(bool isBuy, Action<ShopItemView> selectCallback)
        {
            var group = new StackWindowGroup(true);

            // True selects the purchasable list and false the sellable list, both taken from the
            // stored command.
            var shopItems = isBuy ? this.m_command.ShopItems : this.m_command.SellShopItems;

            //説明ウインドウ
            var detailWindow = new ListWindow("----", 320, 180, int.MaxValue);
            var countElement = new SelectPairUIElement("所持数", "");
            var infoElement = new TextUIElement("????", GUIPrefabPath.FULL_TEXT_LIST_ELEMENT);
            detailWindow.SetPosition(5, 250);
            detailWindow.Add(countElement);
            detailWindow.Add(infoElement);
            group.Add(detailWindow);

            //一覧ウインドウ
            var window = new ListWindow("アイテム" + (isBuy ? "購入" : "売却"), 320, 245, 10);
            window.SetPosition(5, 5);

            //ウインドウに一覧追加
            foreach (var shopItem in shopItems)
            {
                window.Add(new SelectItemShopUIElement(shopItem, selectCallback));
            }
            // Whenever the cursor moves, the detail pane's title, owned count and description are
            // refilled for the highlighted item.
            window.RegisterChangeIndexObserver((elem) =>
                {
                    var item = (elem as HasShopItem).GetShopItem();

                    //要素について
                    var itemName = "";
                    var itemCountText = "";
                    var itemInfo = "";
                    this.GetDetails(item, isBuy, out itemName, out itemCountText, out itemInfo);
                    detailWindow.UpdateTitle(itemName);
                    countElement.Refresh("所持数", itemCountText);
                    infoElement.Refresh(itemInfo);
                });

            // Polled on each update: when the inventory flag reports a change, the list is
            // rebuilt. In sell mode, entries no longer held are left out of the rebuild, while the
            // first fill above adds every entry.
            window.RegisterOnUpdateObserver(() => {
                if (this.UnitComp.Inventory.NeedUpdate)
                {
                    window.Clear();
                    foreach (var shopItem in shopItems)
                    {
                        if (!isBuy &&
                            this.UnitComp.Inventory.GetItem(shopItem.Id) == null)
                        {
                            continue;
                        }
                        window.Add(new SelectItemShopUIElement(shopItem, selectCallback));
                    }
                    window.Recreate();
                    // Re-running the index observers refreshes the detail pane for the rebuilt
                    // list. Clearing the flag afterwards stops a rebuild from happening on every
                    // update.
                    window.ExecuteChangeIndexObservers();
                    this.UnitComp.Inventory.NeedUpdate = false;
                }
            });
            group.Add(window);

            //所持GP表示
            group.Add(UIFactory.CreateMoneyWindow());

            UIFactory.Instance.Create(group);
        }

        private void BuyConfirm(ShopItemView shopItem)
        {
            // A stackable purchase asks for a count from 1 up to what the current money covers;
            // for example, 1200 money at a real price of 300 allows up to 4. Other items go
            // straight to a one-unit confirmation.
            if (shopItem.CanMultiSelect)
            {
                //購入数取得(×10000で取得する必要なしなのでCastしていない)
                var buyCountMax = UnitController.UnitComp.UnitStatus.Status[StatusType.MONEY].Value / shopItem.GetRealBuyPrice();

                UIFactory.CreateCountSelectWindow("購入数", "個数", 1, buyCountMax, (count) =>
                {
                    UIFactory.ConfirmPopup(
                       shopItem.Name,
                       count + "個の購入ですね。\n合計で" + shopItem.GetRealBuyPrice() * count + "GPになります。購入しますか?",
                       () =>
                       {
                           // The order carries the item's type id and the chosen count.
                           NetworkComponent.Instance.SendCommand(new BuyItemCommand(shopItem.TypeId, count));
                       },
                       () => { },
                       false);
                });
            }
            else
            {
                UIFactory.ConfirmPopup(
                   shopItem.Name,
                   "1個の購入ですね。\n合計で" + shopItem.GetRealBuyPrice() + "GPになります。購入しますか?",
                   () =>
                   {
                       NetworkComponent.Instance.SendCommand(new BuyItemCommand(shopItem.TypeId, 1));
                   },
                   () => { },
                   false);
            }
        }

        private void SellConfirm(ShopItemView shopItem)
        {
            // This inventory entry supplies both the upper bound for the sell count and the id
            // sent with the sell order.
            var sellItem = UnitController.UnitComp.Inventory.GetItem(shopItem.Id);
            if (shopItem.CanMultiSelect)
            {
                UIFactory.CreateCountSelectWindow("売却数", "個数", 1, sellItem.Count, (count) =>
                {
                    // The total shown is the original price times the count; for example, a price
                    // of 50 and a count of 3 shows 150.
                    UIFactory.ConfirmPopup(
                       shopItem.Name,
                       count + "個の売却ですね。\n合計で" + shopItem.OriginalPrice * count + "GPになります。売却しますか?",
                       () =>
                       {
                           NetworkComponent.Instance.SendCommand(new SellItemCommand(sellItem.Id, count));
                       },
                       () => { },
                       false);
                });
            }
            else
            {
                UIFactory.ConfirmPopup(
                   shopItem.Name, 1 + "個の売却ですね。\n合計で" + shopItem.OriginalPrice + "GPになります。売却しますか?",
                   () =>
                   {
                       NetworkComponent.Instance.SendCommand(new SellItemCommand(sellItem.Id, 1));
                   },
                   () => { },
                   false);
            }
        }

        /// <summary>
        /// Builds the detail pane text: the item name, an owned-count label and the description,
        /// with bonus lines added in sell mode.
        /// </summary>
        private void GetDetails(ShopItemView shopItem, bool isBuy, out string name, out string countText, out string details)
        {
            name = shopItem.Name;

            var uniqueBonusInfo = "";
            // Buying matches owned items by type id, while selling looks up the item by its own
            // id.
            if (isBuy)
            {
                //購入.
                var inventoryItem = UnitComp.Inventory.GetItemByTypeId(shopItem.TypeId);
                if (inventoryItem == null)
                {
                    countText = "未所持";
                }
                else
                {
                    // Stackable items show their count with a unit suffix, and other items show
                    // only that one is owned.
                    countText = inventoryItem.IsOverlap ? inventoryItem.Count + "個" : "所持";
                }
            }
            else
            {
                //売却.
                var inventoryItem = this.UnitComp.Inventory.GetItem(shopItem.Id);
                // A missing item is shown as zero held.
                countText = (inventoryItem != null ? inventoryItem.Count : 0) + "個";

                if (inventoryItem != null)
                {
                    // Bonuses are appended as orange rich-text tags, and the combine bonus is
                    // added only when its value is above zero.
                    if (inventoryItem.UniqueBonusStatus.HasValue)
                    {
                        var value = inventoryItem.UniqueBonusStatus.Value.SubStatusToString() + " +" + inventoryItem.UniqueBonusValue;
                        uniqueBonusInfo += ("<color=orange>[★能力] " + value + "</color>");
                    }

                    if (inventoryItem.CombineBonusValue > 0)
                    {
                        var value = inventoryItem.CombineBonusType.SubStatusToString() + " +" + inventoryItem.CombineBonusValue;
                        uniqueBonusInfo += ("<color=orange>[強化補正] " + value + "</color>");
                    }
                }
            }

            // The description comes from the item detail notes keyed by type id, and any bonus
            // text is added at its end.
            var note = DetailNoteList.Instance.GetByType(DetailNoteType.ITEM);
            details = note.GetById(shopItem.TypeId).Details;

            //ユニークボーナス追記.
            details += uniqueBonusInfo;
        }
    }
}
