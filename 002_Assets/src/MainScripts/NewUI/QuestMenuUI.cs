/*
 * Lists quests in a three-row selectable window and shows the highlighted quest's condition,
 * prize, progress and clear count in a window below it. Choosing a quest locks the selector and
 * sends a status request for that quest's id. The constructor copies the array into its own list,
 * so a null array gives an empty menu.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace NewUI
{
	public class QuestMenuUI : BaseUI
	{
		private readonly List<QuestStatusView> quests;
		ListWindow selectQuestWindow;
		NormalWindow detailsWindow;
		public QuestMenuUI(QuestStatusView[] quests)
		{
			this.quests = new List<QuestStatusView>();
			if (quests != null)
			{
				this.quests.AddRange(quests);
			}
		}

		protected override void OnCreate()
		{
			selectQuestWindow = AddWindow("クエスト", Window.Position.TOP_LEFT, new ListWindow(this, 3));
			selectQuestWindow.CreateContents("prefabs/NewUI/Contents/GameMainMenu/FriendListContents");

			detailsWindow = AddWindow("", Window.Position.BOTTOM_LEFT, new NormalWindow());
			detailsWindow.CreateContents("prefabs/NewUI/Contents/InventoryDetailsContents");

			// The row count comes from the quest list. The three callbacks handle highlighting,
			// choosing and filling rows.
			selectQuestWindow.InitializeList(selectQuestWindow.Contents.transform,
				"prefabs/NewUI/Contents/SelectListItems/TextSelect",
				quests.Count,
				OnChangeIndex,
				OnSelectItem,
				OnRefresh
			);
		}

		void OnSelectItem(int selectIndex)
		{
			LockSelector();
			var q = quests[selectIndex];

			NetworkComponent.Instance.SendCommand(
				new Client.GetQuestStatusCommand(q.Id)
			);
		}

		void OnRefresh(int index, GameObject elemObj)
		{
			// Rows past the end of the quest list are left untouched.
			if (index >= quests.Count) return;

			var q = quests[index];

			var text = elemObj.GetComponent<Text>();
			text.text = q.Title;
		}

		protected override void OnReturn()
		{

		}
		void OnChangeIndex(int index)
		{

			var text = detailsWindow.Contents.GetComponentInNamedChild<Text>("DetailsText");
			// A negative index clears the details text and shows the unselected title.
			if (index >= 0)
			{
				var q = quests[index];
				detailsWindow.SetTitle(q.Title);

				text.text = "【条件】" + q.ClearCondition + "\n";
				text.text += "【報酬】" + q.Prize + "\n";
				text.text += "【進行】" + q.Process + "\n";
				text.text += "【クリア回数】" + q.CompletedCount + "\n";

			}
			else
			{
				detailsWindow.SetTitle("未選択");
				text.text = "";
			}

		}
	}

}
