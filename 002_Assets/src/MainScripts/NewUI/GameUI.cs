/*
 * Base for game menu screens: it adds a shared status window showing the player's class, and it
 * has a nested helper that shows one item's details in its own window.
 */
using UnityEngine;
using UnityEngine.UI;

namespace NewUI
{
	public abstract class GameUI : BaseUI
	{
		ItemDetailWindow itemDetailWindow;

		/// <summary>
		/// Opens a top-right window titled with the unit name. The class line shows the full class
		/// name followed by the short form in brackets, and it expects the unit's view to be a
		/// player view.
		/// </summary>
		protected void AddStatusWindow()
		{
			var window = AddWindow(Unit.Name, Window.Position.TOP_RIGHT, new NormalWindow());
			var gameObject = window.CreateContents("prefabs/NewUI/Contents/GameMainMenu/StatusContents");

			var classType = (Unit.View as ElementView.Player).PlayerClassType;
			var classText = gameObject.GetComponentInNamedChild<Text>("ClassText");
			classText.text = ConversionTypeUtils.ClassToDisplay(classType) + "[" + ConversionTypeUtils.ClassToShortDisplay(classType) + "]";
		}
		#region bonus
		public class ItemDetailWindow
		{
			Window.Position position;
			NormalWindow window;

			public ItemDetailWindow(Window.Position position)
			{
				this.position = position;
			}

			/// <summary>
			/// Must run before UpdateDetails, because UpdateDetails reads the window that is set
			/// here.
			/// </summary>
			public void Create(GameUI gameUI)
			{
				window = gameUI.AddWindow("", position, new NormalWindow());
				window.CreateContents("prefabs/NewUI/Contents/InventoryDetailsContents");
			}

			/// <summary>
			/// titleDeco is put in front of the item name. A null item shows the unselected title
			/// and empty text.
			/// </summary>
			public void UpdateDetails(ItemView itemView, string titleDeco = "")
			{
				var text = window.Contents.GetComponentInNamedChild<Text>("DetailsText");

				if (itemView != null)
				{
					window.SetTitle(titleDeco + itemView.Name);

					var detailNote = DetailNoteList.Instance.GetByType(DetailNoteType.ITEM).GetById(itemView.TypeId);
					text.text = ConversionUtils.ToDisplay(detailNote, itemView);
				}
				else
				{
					window.SetTitle("未選択");
					text.text = "";
				}
			}
		}
		#endregion bonus
	}
}
