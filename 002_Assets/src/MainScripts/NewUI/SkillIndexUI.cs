/*
 * Shows a three-entry skill category menu in which each index opens SkillsUI with the matching
 * category. A details pane lists the skill caps and the player's current total.
 */
using UnityEngine;
using UnityEngine.UI;

namespace NewUI
{
	public class SkillIndexUI : TextMenuUI
	{
		private static readonly string[] MENU = {
			"武器スキル",
			"鍛冶屋スキル",
			"戦闘スキル"
		};
		NormalWindow detailsWindow;

		public SkillIndexUI() : base("スキル")
		{
			Initialize(MENU);
		}

		protected override void OnCreate()
		{
			base.OnCreate();

			detailsWindow = AddWindow("", Window.Position.BOTTOM_LEFT, new NormalWindow());
			detailsWindow.CreateContents("prefabs/NewUI/Contents/InventoryDetailsContents");

			var text = detailsWindow.Contents.GetComponentInNamedChild<Text>("DetailsText");
			// The per-skill cap of 100 and the total cap of 300 are literals here and are not read
			// from any data.
			text.text = ("スキル値はそれぞれ最大で " + 100f.ToString("F0") + "、\n");
			text.text += ("すべての合計が " + 300f.ToString("F0") + "まで上昇させることができます。\n\n");
			// Stored values are in tenths, so the sum is scaled by 0.1. For example, a sum of 1234
			// prints as 123.4 against 300.
			text.text += ("現在: " + (GetSum() * 0.1f).ToString("F1") +
			"/" + 300f.ToString("f0"));
		}

		protected override void OnSelect(int selectIndex)
		{
			switch (selectIndex)
			{
				case 0:
					UIManager.Instance.CreateStackUI(new SkillsUI(SkillsUI.SkillCategory.WEAPON));
					break;
				case 1:
					UIManager.Instance.CreateStackUI(new SkillsUI(SkillsUI.SkillCategory.BLACKSMITH));
					break;
				case 2:
					UIManager.Instance.CreateStackUI(new SkillsUI(SkillsUI.SkillCategory.BATTLE));
					break;
			}
		}

		/// <summary>
		/// Sums Value over every entry in StaticParams.Skills, including skills that no category
		/// list shows; an empty dictionary gives 0.
		/// </summary>
		int GetSum()
		{
			int total = 0;
			foreach (var skill in StaticParams.Skills)
			{
				total += skill.Value.Value;
			}
			return total;
		}
	}

}
