/*
 * Builds a six-entry text menu. OnSelect maps each selected index to a new UI and passes it to
 * UIManager.Instance.CreateStackUI. Index 4 opens a yes/no dialog: its yes action sends a
 * ReturnLobbyCommand and its no action does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace NewUI
{
	public class OtherMenuUI : TextMenuUI
	{
		/// <summary>
		/// OnSelect switches on each entry's position in this array, so reordering the entries
		/// changes which screen each one opens.
		/// </summary>
		private static readonly string[] MENU = {
			"旅の記録",
			"チャット履歴",
			"オプション",
			"ヘルプ",
			"ロビーへもどる",
			"アカウント登録"
		};

		public OtherMenuUI() : base("その他")
		{
			Initialize(MENU);
		}

		protected override void OnSelect(int selectIndex)
		{
			switch (selectIndex)
			{
				case 0:
					UIManager.Instance.CreateStackUI(new HistoryMenuUI());
					break;
				case 1:
					UIManager.Instance.CreateStackUI(new ChatLogUI());
					break;
				case 2:
					UIManager.Instance.CreateStackUI(new OptionUI());
					break;
				case 3:
					UIManager.Instance.CreateStackUI(new HelpUI());
					break;
				case 4:
					UIManager.Instance.CreateStackUI(
						new YesNoMessageUI(
							"ロビーへもどる",
							"ロビーへもどりますか?",
							() => { NetworkComponent.Instance.SendCommand(new Client.ReturnLobbyCommand()); },
							() => { }));
					break;
				case 5:
					UIManager.Instance.CreateStackUI(new RegisterAccountUI());
					break;
			}
		}
	}
}
