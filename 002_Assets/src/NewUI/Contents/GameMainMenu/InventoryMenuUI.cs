/*
 * Shows the unit's inventory filtered to one category and sorted by type, with item details,
 * status and equipment windows beside the list. showItemView holds the filtered list that every
 * list callback indexes into. It is built in OnCreate before the list is sized, and rebuilt in
 * OnReturn, where the total is updated before the redraw. Choosing an item stacks
 * InventorySelectUI, and this screen closes as well if the inventory's entry count changed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static UnitController;

namespace NewUI
{
    public class InventoryMenuUI : GameUI
    {
        private ListWindow selectItemWindow;
        private NormalWindow detailsWindow;
        private ItemDetailWindow itemDetailWindow;

        /// <summary>
        /// Fixed at construction; it decides both the window title and which items
        /// InitializeShowItemViews keeps.
        /// </summary>
        InventoryMenuCategory category;

        /// <summary>
        /// Filtered and sorted view of UnitComp.Inventory.Items; list indices refer to this list,
        /// not to the inventory.
        /// </summary>
        List<ItemView> showItemView = new List<ItemView>();

        public InventoryMenuUI(InventoryMenuCategory category)
        {
            this.category = category;
        }

        protected override void OnCreate()
        {
            // A category with no matching case leaves the title empty.
            string title = "";
            switch (category)
            {
                case (InventoryMenuCategory.ITEM):
                    title = "どうぐ";
                    break;
                case (InventoryMenuCategory.EQUIP):
                    title = "そうび";
                    break;
                case (InventoryMenuCategory.OTHER):
                    title = "その他";
                    break;
                case (InventoryMenuCategory.ALL):
                    title = "ぜんぶ";
                    break;

            }
            selectItemWindow = AddWindow(
                title,
                Window.Position.TOP_LEFT,
                new ListWindow(
                    this,
                    10));

            selectItemWindow.CreateContents("prefabs/NewUI/Contents/GameMainMenu/InventoryContents");

            itemDetailWindow = new ItemDetailWindow(Window.Position.BOTTOM_LEFT);
            itemDetailWindow.Create(this);

            AddStatusWindow();

            var equipsWindow = AddWindow(
                "そうび",
                Window.Position.BOTTOM_RIGHT,
                new NormalWindow());
            equipsWindow.CreateContents("prefabs/NewUI/Contents/GameMainMenu/EquipsContents");

            // Must run before InitializeList, which takes showItemView.Count as its row count.
            InitializeShowItemViews();

            selectItemWindow.InitializeList(
                selectItemWindow.Contents.transform,
                "prefabs/NewUI/Contents/SelectListItems/InventorySelect",
                showItemView.Count,
                OnChangeIndex,
                OnSelectItem,
                OnRefresh);
        }

        void InitializeShowItemViews()
        {
            // Cleared first, so a rebuild from OnReturn does not duplicate entries.
            showItemView.Clear();
            foreach (var v in UnitComp.Inventory.Items)
            {
                bool isTargetCategory = false;
                // ITEM keeps USE items, EQUIP keeps EQUIP items, OTHER keeps OTHER items and ALL
                // keeps every item.
                if (category == InventoryMenuCategory.ITEM)
                {
                    if (v.ItemCategory == ItemView.Category.USE)
                    {
                        isTargetCategory = true;
                    }
                }
                else if (category == InventoryMenuCategory.EQUIP)
                {
                    if (v.ItemCategory == ItemView.Category.EQUIP)
                    {
                        isTargetCategory = true;
                    }
                }
                else if (category == InventoryMenuCategory.OTHER)
                {
                    if (v.ItemCategory == ItemView.Category.OTHER)
                    {
                        isTargetCategory = true;
                    }
                }
                else if (category == InventoryMenuCategory.ALL)
                {
                    isTargetCategory = true;
                }

                if (isTargetCategory)
                {
                    showItemView.Add(v);
                }
            }
            showItemView.Sort(SortId);
        }

        void OnSelectItem(int selectIndex)
        {
            var item = showItemView[selectIndex];

            // Captured before the submenu opens. The callback compares against it, so a change in
            // the number of inventory entries closes this list too, while an unchanged count keeps
            // it open.
            var beforeCount = Unit.Inventory.Items.Count;

            UIManager.Instance.CreateStackUI(new InventorySelectUI(item, () =>
            {
                // 使ったして、数が減ったら戻る
                if (beforeCount != Unit.Inventory.Items.Count)
                {
                    Back();
                }
            }));
        }

        void OnRefresh(int index, GameObject elemObj)
        {
            // Rows past the filtered list get both texts blanked.
            if (index >= showItemView.Count)
            {
                elemObj.GetComponent<Text>().text = "";
                elemObj.GetComponentInNamedChild<Text>("CountText", false).text = "";
                return;
            }
            var item = showItemView[index];
            elemObj.GetComponent<Text>().text = item.Name;
            // Non-equipment shows its count, so a count of 3 gives '3 個'. Equipment shows the
            // equipped label only when UnitComp.IsEquip reports its Id.
            if (item.ItemCategory != ItemView.Category.EQUIP)
            {
                elemObj.GetComponentInNamedChild<Text>("CountText", false).text = item.Count.ToString() + " 個";
            }
            else
            {
                var isEquip = UnitComp.IsEquip(item.Id);
                elemObj.GetComponentInNamedChild<Text>("CountText", false).text = isEquip ? "装備中" : "";
            }
        }

        void OnChangeIndex(int index)
        {
            // A negative or out-of-range index passes null, which clears the detail window.
            itemDetailWindow.UpdateDetails(index < showItemView.Count && index >= 0 ? showItemView[index] : null, "");
        }

        protected override void OnReturn()
        {
            // Rebuild, then update the total, then redraw, so the rows are drawn against the new
            // count.
            InitializeShowItemViews();
            selectItemWindow.UpdateTotalCount(showItemView.Count);
            selectItemWindow.RequestRefresh();
        }

        /// <summary>
        /// Sorts ascending by TypeId, so type 2 comes before type 7.
        /// </summary>
        static int SortId(ItemView a, ItemView b)
        {
            return a.TypeId.CompareTo(b.TypeId);
        }
    }
}
