/*
 * Bag submenu with a status window. Its four entries each open InventoryMenuUI filtered by a
 * different InventoryMenuCategory: use items, equipment, other items or everything.
 */
using UnityEngine;

namespace NewUI
{
    public class InventoryIndexMenuUI : TextMenuUI
    {
        static readonly string[] MENU =
        {
            "どうぐ",
            "そうび",
            "その他",
            "すべてみる",
        };

        public InventoryIndexMenuUI() : base("かばん")
        {
            Initialize(MENU);
        }

        protected override void OnCreate()
        {
            // The base text-menu setup runs before the status window is added.
            base.OnCreate();

            AddStatusWindow();
        }

        protected override void OnSelect(int selectIndex)
        {
            // Indices follow MENU order, so reordering MENU needs the same change to these cases.
            switch (selectIndex)
            {
                case (0):
                    UIManager.Instance.CreateStackUI(new InventoryMenuUI(InventoryMenuCategory.ITEM));
                    break;
                case (1):
                    UIManager.Instance.CreateStackUI(new InventoryMenuUI(InventoryMenuCategory.EQUIP));
                    break;
                case (2):
                    UIManager.Instance.CreateStackUI(new InventoryMenuUI(InventoryMenuCategory.OTHER));
                    break;
                case (3):
                    UIManager.Instance.CreateStackUI(new InventoryMenuUI(InventoryMenuCategory.ALL));
                    break;
            }
        }
    }
}
