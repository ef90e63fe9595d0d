/*
 * Shop screen that first offers a buy-or-sell menu, then switches to the main menu with one shared
 * BuyShopListComponent set up for the chosen mode. Choosing a row locks the list and runs two
 * dialogs, a quantity input and a yes/no confirmation, before sending a buy or sell command over
 * the network. Every exit from the dialogs resets CanEnter and IsLock so the list accepts input
 * again.
 */
using UI;
using System.Collections.Generic;
using Client;
using UnityEngine;
using System.Linq;

public class ShopComponent : StackUI
{
    private List<ShopItemView> m_shopItemView;
    public void Initialize(ShopItemView[] buyItemArrays, ShopItemView[] sellItemArrays)
    {
        var selectObj = this.gameObject.FindChild("BuyOrSellMenu");
        var mainObj = this.gameObject.FindChild("MainMenu");

        selectObj.SetActive(true);
        mainObj.SetActive(false);

        selectObj.GetComponentInChildren<TextListComponent>()
            .CreateByDefault((index) =>
            {
                // Row 0 opens buying and any other row opens selling; a null array for the chosen
                // mode leaves the menu in place.
                if (index == 0)
                {
                    if (buyItemArrays != null)
                    {
                        selectObj.SetActive(false);
                        mainObj.SetActive(true);
                        InitializeBuyShop(buyItemArrays.ToList());
                    }
                }
                else
                {
                    if (sellItemArrays != null)
                    {
                        selectObj.SetActive(false);
                        mainObj.SetActive(true);

                        InitializeSellShop(sellItemArrays.ToList());
                    }
                }
            });
    }

    private void InitializeBuyShop(List<ShopItemView> shopItemView)
    {
        m_shopItemView = shopItemView;

        var selectComp = this.gameObject.GetComponentInChildren<BuyShopListComponent>();
        selectComp.IsSell = false;
        selectComp.InitializeDetailsArea(this.gameObject.FindChild("DetailsPanel"));
        selectComp.Create(m_shopItemView, (index) =>
        {
            var selectItem = m_shopItemView[index];
            // Locks the list while the dialogs are open.
            selectComp.IsLock = true;

            // Integer division of money by the real buy price; for example, 1000 GP at 300 each
            // allows 3.
            var maxBuyNum = UnitController.UnitComp.UnitStatus.Status[StatusType.MONEY].Value / selectItem.GetRealBuyPrice();
            InputNumberDialogComponent.Create("購入確認", "購入数を入力してください。", "数量", maxBuyNum
                , (yes, num) =>
                {
                    if (yes && num > 0)
                    {
                        // The total uses GetRealBuyPrice, the same price as the limit above.
                        var message = num + "個の購入ですね。\n" + "合計" + selectItem.GetRealBuyPrice() * num + "GPです。購入しますか?";

                        YesNoMessageDialogComponent.Create("購入確認", message,
                            (confirm) =>
                            {
                                if (confirm)
                                {
                                    // Buying sends the item's TypeId, not the view's Id.
                                    NetworkComponent.Instance.SendCommand(new BuyItemCommand(selectItem.TypeId, num));
                                }
                                // Runs whether or not the purchase was confirmed.
                                selectComp.CanEnter = false;
                                selectComp.IsLock = false;
                            });
                    }
                    else
                    {
                        selectComp.CanEnter = false;
                        selectComp.IsLock = false;

                    }
                });
        });
    }

    private void InitializeSellShop(List<ShopItemView> sellItemView)
    {
        m_shopItemView = sellItemView;

        var selectComp = this.gameObject.GetComponentInChildren<BuyShopListComponent>();
        selectComp.IsSell = true;
        selectComp.InitializeDetailsArea(this.gameObject.FindChild("DetailsPanel"));
        selectComp.Create(m_shopItemView, (index) =>
        {
            // The index is applied to the owned subset, the same filter
            // BuyShopListComponent.Update uses when it rebuilds rows in sell mode.
            var ownedShopItemViews = m_shopItemView.Where(sellItem => UnitController.UnitComp.Inventory.GetItem(sellItem.Id) != null).ToList();

            // With nothing left to sell, the list is unlocked and no dialog opens.
            if (ownedShopItemViews.Count <= 0)
            {
                selectComp.CanEnter = false;
                selectComp.IsLock = false;
                return;
            }
            var selectItem = ownedShopItemViews[index];
            selectComp.IsLock = true;
            // The owned count of this exact instance is the upper bound passed to the dialog.
            var maxSellNum = UnitController.UnitComp.Inventory.GetItem(selectItem.Id).Count;
            InputNumberDialogComponent.Create("売却確認", "売却数を入力してください。", "数量", 1, maxSellNum
                , (yes, num) =>
                {
                    if (yes && num > 0)
                    {
                        // The sell total uses OriginalPrice rather than the real buy price.
                        var message = num + "個の売却ですね。\n" + "合計" + selectItem.OriginalPrice * num + "GPです。売却しますか?";

                        YesNoMessageDialogComponent.Create("売却確認", message,
                            (confirm) =>
                            {
                                if (confirm)
                                {
                                    // Selling sends the instance Id, unlike buying, which sends
                                    // the TypeId.
                                    NetworkComponent.Instance.SendCommand(new SellItemCommand(selectItem.Id, num));
                                }
                                selectComp.CanEnter = false;
                                selectComp.IsLock = false;
                            });
                    }
                    else
                    {
                        selectComp.CanEnter = false;
                        selectComp.IsLock = false;

                    }
                });
        });
    }
}
