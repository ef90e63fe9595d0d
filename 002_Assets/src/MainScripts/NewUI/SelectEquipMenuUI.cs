/*
 * Lists inventory equipment that fits one equip position, leaving out the item currently worn
 * there. Two detail panes sit beside the list: the highlighted candidate at bottom-left and the
 * equipped item at bottom-right. OnCreate builds the windows and fills showItemView, then passes
 * the list count and three callbacks to the ListWindow. Those callbacks index into showItemView,
 * so it must be filled before InitializeList runs. Picking an entry opens InventorySelectUI, and
 * OnReturn rebuilds the list and refreshes the window so that any equipment change shows on
 * return.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace NewUI
{
	public class SelectEquipMenuUI : GameUI
	{
		ListWindow selectItemWindow;
		ItemDetailWindow selectedDetailsWindow;
		ItemDetailWindow currentDetailsWindow;

		EquipPosition equipPos;
		List<ItemView> showItemView = new List<ItemView>();
		public SelectEquipMenuUI(EquipPosition equipPos)
		{
			this.equipPos = equipPos;
		}

		protected override void OnCreate()
		{
			selectItemWindow = AddWindow("装備変更 - " + equipPos.ToDisplayName(), Window.Position.TOP_LEFT, new ListWindow(this, 10));
			selectItemWindow.CreateContents("prefabs/NewUI/Contents/GameMainMenu/InventoryContents");

			selectedDetailsWindow = new ItemDetailWindow(Window.Position.BOTTOM_LEFT);
			selectedDetailsWindow.Create(this);

			currentDetailsWindow = new ItemDetailWindow(Window.Position.BOTTOM_RIGHT);
			currentDetailsWindow.Create(this);

			// The right-hand pane is filled once here with the item whose id GetEquipId returns
			// for this position.
			currentDetailsWindow.UpdateDetails(UnitController.UnitComp.Inventory.GetItem(UnitController.UnitComp.GetEquipId(equipPos)), "【装備中】");

			AddStatusWindow();

			InitializeShowItemViews();

			selectItemWindow.InitializeList(selectItemWindow.Contents.transform,
				"prefabs/NewUI/Contents/SelectListItems/InventorySelect",
				showItemView.Count,
				OnChangeIndex,
				OnSelectItem,
				OnRefresh
			);
		}

		void InitializeShowItemViews()
		{
			showItemView.Clear();

			foreach (var item in UnitController.UnitComp.Inventory.Items)
			{
				if (item.ItemCategory != ItemView.Category.EQUIP) continue;
				if (item.EquipPosition != equipPos) continue;
				// The item already equipped at this position is shown in the right-hand pane, so
				// it is not offered again as a choice.
				if (UnitController.UnitComp.GetEquipId(equipPos) == item.Id) continue;

				showItemView.Add(item);
			}

			// Sorted by TypeId only; List.Sort is unstable, so items with equal TypeId keep no
			// fixed order between rebuilds.
			showItemView.Sort(SortId);
		}

		void OnSelectItem(int selectIndex)
		{
			var itemView = showItemView[selectIndex];
			UIManager.Instance.CreateStackUI(new InventorySelectUI(
				itemView,
				() => { Back(); }
			));
		}

		void OnRefresh(int index, GameObject elemObj)
		{
			// Rows with no backing item get their name and count text set to empty strings.
			if (index >= showItemView.Count)
			{
				var text = elemObj.GetComponent<Text>();
				text.text = "";

				var countText = elemObj.GetComponentInNamedChild<Text>("CountText");
				countText.text = "";

				return;
			}

			var itemView = showItemView[index];
			{

				var text = elemObj.GetComponent<Text>();
				text.text = itemView.Name;
			}

			// Non-equipment shows its count with a unit suffix; equipment shows a marker only when
			// IsEquip reports it as worn.
			if (itemView.ItemCategory != ItemView.Category.EQUIP)
			{
				var countText = elemObj.GetComponentInNamedChild<Text>("CountText");
				countText.text = itemView.Count.ToString() + " 個";
			}
			else
			{
				var countText = elemObj.GetComponentInNamedChild<Text>("CountText");
				bool isEquip = UnitController.UnitComp.IsEquip(itemView.Id);
				countText.text = isEquip ? "装備中" : "";
			}

		}

		void OnChangeIndex(int index)
		{
			// An index outside the list, such as -1 or any index into an empty list, passes null
			// to UpdateDetails.
			var itemView = (index >= 0 && index < showItemView.Count) ? showItemView[index] : null;
			selectedDetailsWindow.UpdateDetails(itemView, "");
		}
		protected override void OnReturn()
		{
			InitializeShowItemViews();
			selectItemWindow.UpdateTotalCount(showItemView.Count);
			selectItemWindow.RequestRefresh();
		}
		private static int SortId(ItemView a, ItemView b)
			=> a.TypeId.CompareTo(b.TypeId);
	}
}
