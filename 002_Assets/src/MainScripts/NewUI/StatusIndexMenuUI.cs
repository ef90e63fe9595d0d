/*
 * Status top menu with the three entries from MENU. Stat allocation and equipment open their
 * screens directly. Skills first starts a load and requests all skills, and it opens the skill
 * screen in the load callback. The lower window shows a one-line description of the highlighted
 * entry.
 */
using UnityEngine;
using UnityEngine.UI;

namespace NewUI
{
	public class StatusIndexMenuUI : GameUI
	{
		/// <summary>
		/// Entry order must match the index cases in OnSelectItem and OnChangeIndex.
		/// </summary>
		private static readonly string[] MENU = {
			"ステータス配分",
			"そうび",
			"スキル",
		};
		ListWindow selectWindow;
		NormalWindow detailsWindow;

		protected override void OnCreate()
		{
			selectWindow = AddWindow("ステータス", Window.Position.TOP_LEFT, new ListWindow(this, MENU.Length));
			selectWindow.CreateContents("prefabs/NewUI/Contents/TextListContents");

			detailsWindow = AddWindow("", Window.Position.BOTTOM_LEFT, new NormalWindow());
			detailsWindow.CreateContents("prefabs/NewUI/Contents/InventoryDetailsContents");

			AddStatusWindow();

			selectWindow.InitializeList(selectWindow.Contents.transform,
				"prefabs/NewUI/Contents/SelectListItems/TextSelect",
				MENU.Length,
				OnChangeIndex,
				OnSelectItem,
				OnRefresh
			);
		}

		void OnSelectItem(int selectIndex)
		{
			switch (selectIndex)
			{
				case 0:
					UIManager.Instance.CreateStackUI(new StatusBonusUI());
					break;
				case 1:
					UIManager.Instance.CreateStackUI(new EquipsMenuUI());
					break;
				case 2:
					// Opening the skill screen waits for the load callback. The load begins before
					// the command is sent.
					LoadingComponent.Instance.BeginLoad(LoadType.GET_ALL_SKILL, () =>
					{
						UIManager.Instance.CreateStackUI(new SkillIndexUI());
					});
					NetworkComponent.Instance.SendCommand(
						new Client.GetAllSkillCommand()
					);
					break;
			}
		}

		void OnRefresh(int index, GameObject elemObj)
		{
			var text = elemObj.GetComponent<Text>();
			text.text = MENU[index];

		}

		void OnChangeIndex(int index)
		{
			// The title is blanked. Indexes outside 0 to 2 leave the text unchanged.
			detailsWindow.SetTitle("");
			var text = detailsWindow.Contents.GetComponentInNamedChild<Text>("DetailsText");
			switch (index)
			{
				case 0:
					text.text = "ステータスの配分。";
					break;
				case 1:
					text.text = "そうびの確認。";
					break;
				case 2:
					text.text = "スキルの確認。";
					break;
			}
		}
		protected override void OnReturn()
		{
		}
	}

}
