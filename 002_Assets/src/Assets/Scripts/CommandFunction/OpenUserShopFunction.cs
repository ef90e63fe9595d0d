/*
 * Runs the market menu. Opening it sets the log-menu flag, keeps the per-category item counts from
 * the command, and shows search, listing and my-listings entries. Search shows one entry per
 * category with its count, and choosing one asks the server for that category's items; my-listings
 * asks the server for the player's own listings. Listing goes through a nested window object that
 * collects an item, a quantity and a price before sending the registration. Backing out of the
 * root group clears the flag and asks for the next NPC action.
 */
using System.Collections.Generic;

namespace CommandFunction
{
    using Client;
    using Server;

    /// <summary>
    /// マーケットを開く.
    /// </summary>
    public class OpenUserShopFunction : GameCommandFunction<OpenUserShopCommand>
    {
        /// <summary>
        /// Per-category listing counts from the last open command; the search window reads them to
        /// label each category.
        /// </summary>
        private Dictionary<UserShopCategory, int> m_categoryDict;

        /// <summary>
        /// 実行.
        /// </summary>
        protected override void OnExecute(OpenUserShopCommand command)
        {
            GameEnvironment.IsLogMenu = true;
            this.m_categoryDict = command.ShopItemCountDict;
            var group = new StackWindowGroup(true);
            // Runs when the player backs out of the market's root group, undoing the flag set at
            // open and letting the NPC action sequence continue.
            group.RegisterBackObservers(() =>
            {
                GameEnvironment.IsLogMenu = false;
                this.SendCommand(new ExecuteNextNpcActionCommand());
            });
            var window = new ListWindow("マーケット", 200, 105, int.MaxValue);
            window.Add(new SimpleSelectUIElement("アイテム検索", this.ShowSearchWindow));
            window.Add(new SimpleSelectUIElement("アイテム出品", this.ShowRegisterWindow));
            window.Add(new SimpleSelectUIElement("出品中一覧", this.ShowMyStoreWindow));
            group.Add(window);
            UIFactory.Instance.Create(group);
        }

        /// <summary>
        /// アイテム数取得.
        /// </summary>
        private int GetCount(UserShopCategory category)
        {
            LogService.LogWarning("m_categoryDict:" + this.m_categoryDict);
            int count;
            // TryGetValue leaves count at zero when the category is missing, so a category with no
            // entry shows as, for example, 武器(0).
            this.m_categoryDict.TryGetValue(category, out count);
            return count;
        }

        /// <summary>
        /// 検索画面.
        /// </summary>
        private void ShowSearchWindow()
        {
            // Labels are built once, when this window opens, from the dictionary kept at the last
            // open command.
            var group = new StackWindowGroup(true);
            var window = new ListWindow("アイテム検索", 200, 185, int.MaxValue);
            window.Add(new SimpleSelectUIElement(
                      "武器(" + GetCount(UserShopCategory.WEAPON) + ")", () => { this.ClickSearchCategory(UserShopCategory.WEAPON); }));
            window.Add(new SimpleSelectUIElement(
                      "盾(" + GetCount(UserShopCategory.SHIELD) + ")", () => { this.ClickSearchCategory(UserShopCategory.SHIELD); }));
            window.Add(new SimpleSelectUIElement(
                      "防具(" + GetCount(UserShopCategory.ARMOR) + ")", () => { this.ClickSearchCategory(UserShopCategory.ARMOR); }));
            window.Add(new SimpleSelectUIElement(
                      "靴(" + GetCount(UserShopCategory.SHOES) + ")", () => { this.ClickSearchCategory(UserShopCategory.SHOES); }));
            window.Add(new SimpleSelectUIElement(
                      "頭(" + GetCount(UserShopCategory.HEAD) + ")", () => { this.ClickSearchCategory(UserShopCategory.HEAD); }));
            window.Add(new SimpleSelectUIElement(
                      "装飾(" + GetCount(UserShopCategory.ACCESSORY) + ")", () => { this.ClickSearchCategory(UserShopCategory.ACCESSORY); }));
            window.Add(new SimpleSelectUIElement(
                      "消耗品(" + GetCount(UserShopCategory.ITEM) + ")", () => { this.ClickSearchCategory(UserShopCategory.ITEM); }));
            group.Add(window);
            UIFactory.Instance.Create(group);
        }

        /// <summary>
        /// カテゴリ検索.
        /// </summary>
        private void ClickSearchCategory(UserShopCategory category)
        {
            this.SendCommand(new GetUserStoreItemCommand(category));
        }

        /// <summary>
        /// 自分の出品一覧
        /// </summary>
        private void ShowMyStoreWindow()
        {
            this.SendCommand(new GetMyStoreItemCommand());
        }

        private void ShowRegisterWindow()
        {
            // A fresh RegisterWindow is made each time, so quantity and price start again at 1 and
            // no item is selected.
            new RegisterWindow().Create(this);
        }

        // インナークラス.
        private class RegisterWindow
        {
            /// <summary>
            /// Quantity and price default to 1, which is also the lower bound of both count
            /// pickers, and they stay at 1 until the player changes them.
            /// </summary>
            private int m_count = 1;

            private int m_price = 1;

            /// <summary>
            /// Null until an item is chosen; while it is null, the quantity entry and the sell
            /// button do nothing.
            /// </summary>
            private ItemView m_selectItem = null;

            /*--------------------------
             * 公開関数.
             --------------------------*/

            public void Create(OpenUserShopFunction func)
            {
                var group = new StackWindowGroup(true);
                var window = new ListWindow("アイテム販売", 300, 125, int.MaxValue);

                window.Add(
                    new SelectPairUIElement(
                         "アイテム選択", "未選択", (elem) =>
                    {
                        UIFactory.CreateItemSelectWindow("販売アイテム選択", (item) =>
                            {
                                this.m_selectItem = item;
                                elem.Refresh("アイテム選択", this.m_selectItem.Name);
                            }, true, true);
                    }));
                window.Add(
                    new SelectPairUIElement(
                         "個数設定", "1", (elem) =>
                    {
                        if (this.m_selectItem != null)
                        {
                            GameEnvironment.IsLogMenu = false;
                            // The quantity picker runs from 1 to the selected item's count, so a
                            // stack of 5 allows 1 to 5; the log-menu flag is cleared while the
                            // picker is open and set again once a value is chosen.
                            UIFactory.CreateCountSelectWindow(
                                "販売数設定", "個数", 1, this.m_selectItem.Count, (count) =>
                                {
                                    this.m_count = count;
                                    elem.Refresh("個数設定", this.m_count.ToString());
                                    GameEnvironment.IsLogMenu = true;
                                });
                        }
                    }));
                window.Add(
                    new SelectPairUIElement(
                         "価格設定", "1", (elem) =>
                    {
                        GameEnvironment.IsLogMenu = false;
                        // The price range is 1 to 99999999; the log-menu flag is toggled around
                        // this picker the same way as for quantity.
                        UIFactory.CreateCountSelectWindow(
                          "価格設定", "価格", 1, 99999999, (price) =>
                          {
                              this.m_price = price;
                              elem.Refresh("価格設定", this.m_price.ToString());
                              GameEnvironment.IsLogMenu = true;
                          });
                    }));
                window.Add(
                    new SimpleSelectUIElement(
                           "販売開始", () =>
                {
                    if (this.m_selectItem != null)
                    {
                        // The group steps back before the command is sent, closing the form; the
                        // values sent are whatever m_count and m_price hold, including the
                        // defaults of 1.
                        group.Back();
                        var command = new RegisterUserShopItemCommand(this.m_selectItem.Id, this.m_count, this.m_price);
                        func.SendCommand(command);
                    }
                }));

                group.Add(window);
                UIFactory.Instance.Create(group);

            }
        }
    }
}
