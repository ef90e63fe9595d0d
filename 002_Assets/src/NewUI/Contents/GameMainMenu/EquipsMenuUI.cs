/*
 * Shows the unit's equipment slots with a details panel and a status window. The selector built
 * from the EquipsContents prefab drives both callbacks. Moving the highlight calls OnChangeIndex,
 * which reads the slot from the element's EquipComponent and shows the equipped item's note.
 * Choosing a slot calls OnSelectItem, which maps the element Id to an EquipPosition and stacks a
 * SelectEquipMenuUI for that slot.
 */
using UnityEngine;
using UnityEngine.UI;

namespace NewUI
{
    public class EquipsMenuUI : GameUI
    {
        private ListWindow selectWindow;
        private NormalWindow detailsWindow;

        protected override void OnCreate()
        {
            var equipsWindow = AddWindow(
                "そうび",
                Window.Position.TOP_LEFT,
                new NormalWindow());
            equipsWindow.CreateContents("prefabs/NewUI/Contents/GameMainMenu/EquipsContents");

            detailsWindow = AddWindow(
                "",
                Window.Position.BOTTOM_LEFT,
                new NormalWindow());
            detailsWindow.CreateContents("prefabs/NewUI/Contents/InventoryDetailsContents");

            RegisterSelector(
                equipsWindow.AddItemSelector(OnSelectItem, OnChangeIndex));

            AddStatusWindow();
        }

        void OnSelectItem(SelectElementComponent selectElem)
        {
            // Element Ids 1 to 8 map to slots; any other Id leaves this null, and nothing opens.
            EquipPosition? targetPosition = null;
            switch (selectElem.Id)
            {
                case 1:
                    targetPosition = EquipPosition.WEAPON;
                    break;
                case 2:
                    targetPosition = EquipPosition.SHIELD;
                    break;
                case 3:
                    targetPosition = EquipPosition.HEAD;
                    break;
                case 4:
                    targetPosition = EquipPosition.ARMOR;
                    break;
                case 5:
                    targetPosition = EquipPosition.SHOES;
                    break;
                case 6:
                    targetPosition = EquipPosition.ARM;
                    break;
                case 7:
                    targetPosition = EquipPosition.ACCESSORY;
                    break;
                case 8:
                    targetPosition = EquipPosition.ACCESSORY2;
                    break;
            }
            // For example, Id 3 sets HEAD, so the picker opens for the head slot.
            if (targetPosition.HasValue)
            {
                UIManager.Instance.CreateStackUI<SelectEquipMenuUI>(new SelectEquipMenuUI(targetPosition.Value));
            }
        }

        void OnChangeIndex(SelectElementComponent selectElem)
        {
            var detailsText = detailsWindow.Contents.GetComponentInNamedChild<Text>("DetailsText", false);
            // Here the slot comes from the element's EquipComponent, not from its Id as in
            // OnSelectItem.
            var equipPosition = selectElem.GetComponentInChildren<EquipComponent>().Position;
            var equipItemId = Unit.GetEquipId(equipPosition);
            // An equip id of -1 is treated as no item in the slot and clears the panel. Otherwise
            // the item is fetched from the inventory, and its note is formatted together with the
            // item by ConversionUtils.ToDisplay.
            if (equipItemId != -1)
            {
                var item = Unit.Inventory.GetItem(equipItemId);

                detailsWindow.SetTitle(item.Name);

                var note = DetailNoteList.Instance.GetByType(DetailNoteType.ITEM).GetById(item.TypeId);
                detailsText.text = ConversionUtils.ToDisplay(note, item);
            }
            else
            {
                detailsWindow.SetTitle("未装備");
                detailsText.text = "";
            }
        }

        protected override void OnReturn()
        {
        }
    }
}
