/*
 * Shows one category of skills with each skill's value and mode, and cycles a skill's mode when it
 * is selected. OnCreate fills shownSkills from the static array for the category, builds the list
 * and a legend pane, and then wires up the list callbacks. OnSelectItem updates the shared
 * StaticParams.Skills entry locally, sends a ChangeSkillModeCommand and redraws the list. A skill
 * missing from the dictionary is displayed as UP with value 0.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace NewUI
{
	public class SkillsUI : BaseUI
	{
		/// <summary>
		/// The order of entries in these arrays is the row order in the list.
		/// </summary>
		private static SkillType[] WEAPON_SKILLS = {
			SkillType.USE_FINE_SWORD
			, SkillType.USE_FINE_SPEAR
			, SkillType.USE_FINE_AX
			, SkillType.USE_FINE_MACE
			, SkillType.USE_FINE_BOW
			, SkillType.USE_SPECIAL_SWORD
			, SkillType.USE_SPECIAL_SPEAR
			, SkillType.USE_SPECIAL_AX
			, SkillType.USE_SPECIAL_MACE
			, SkillType.USE_SPECIAL_BOW
		};
		private static SkillType[] BLACKSMITH_SKILLS = {
		SkillType.USE_WOOD
		, SkillType.USE_LEATHER
		, SkillType.USE_METAL
		, SkillType.USE_STONE
		, SkillType.USE_MAGIC
		, SkillType.PLAYER_RESOURCE
		, SkillType.RESOURCE_HARDNESS_100
		, SkillType.RESOURCE_HARDNESS_050
		, SkillType.RESOURCE_WET_050
		, SkillType.RESOURCE_PERIOD_100
		, SkillType.RESOURCE_PERIOD_050
		, SkillType.RESOURCE_PERIOD_020
		, SkillType.RESOURCE_TIME_24
		, SkillType.RESOURCE_TIME_12
		};

		private static SkillType[] BATTLE_SKILLS = {
			SkillType.USE_HEAL
		};

		public enum SkillCategory
		{
			WEAPON,
			BLACKSMITH,
			BATTLE
		}
		ListWindow selectWindow;
		NormalWindow detailsWindow;


		SkillCategory category;
		List<SkillType> shownSkills = new List<SkillType>();

		public SkillsUI(SkillCategory category)
		{
			this.category = category;
		}

		protected override void OnCreate()
		{
			string name = "";

			// A category not matched here leaves name and shownSkills empty, which gives a list
			// with zero rows.
			if (category == SkillCategory.WEAPON)
			{
				name = "武器スキル";
				shownSkills.AddRange(WEAPON_SKILLS);
			}
			else if (category == SkillCategory.BLACKSMITH)
			{
				name = "鍛冶屋スキル";
				shownSkills.AddRange(BLACKSMITH_SKILLS);
			}
			else if (category == SkillCategory.BATTLE)
			{
				name = "戦闘スキル";
				shownSkills.AddRange(BATTLE_SKILLS);
			}

			
			selectWindow = AddWindow(name, Window.Position.TOP_LEFT, new ListWindow(this, 10));
			selectWindow.CreateContents("prefabs/NewUI/Contents/GameMainMenu/InventoryContents");

			detailsWindow = AddWindow("", Window.Position.BOTTOM_LEFT, new NormalWindow());
			detailsWindow.CreateContents("prefabs/NewUI/Contents/InventoryDetailsContents");

			var text = detailsWindow.Contents.GetComponentInNamedChild<Text>("DetailsText");
			text.text = "選択することでスキルモードを変更できます。\n";
			text.text += (UIUtils.SetTextColor(ConversionTypeUtils.SkillModeToDisplay(SkillMode.UP), Color.green) + " スキル値が上がります。\n");
			text.text += (UIUtils.SetTextColor(ConversionTypeUtils.SkillModeToDisplay(SkillMode.DOWN), Color.red) + " スキル値が下がります。\n");
			text.text += (UIUtils.SetTextColor(ConversionTypeUtils.SkillModeToDisplay(SkillMode.LOCK), Color.gray) + " スキル値が固定されます。");

			selectWindow.InitializeList(selectWindow.Contents.transform,
				"prefabs/NewUI/Contents/SelectListItems/InventorySelect",
				shownSkills.Count,
				OnChangeIndex,
				OnSelectItem,
				OnRefresh
			);
		}

		void OnSelectItem(int selectIndex)
		{
			var skill = shownSkills[selectIndex];
			SkillData skillData = null;
			// Unlike OnRefresh, this inserts a missing skill into the shared dictionary with mode
			// UP, so the toggle below has an entry to update.
			if (!StaticParams.Skills.TryGetValue(skill, out skillData))
			{
				StaticParams.Skills[skill] = new SkillData()
				{
					SkillMode = SkillMode.UP,
					Value = 0
				};
			}

			SkillMode nextSkillMode = StaticParams.Skills[skill].SkillMode;

			// Modes cycle UP to LOCK to DOWN and back to UP. For example, a skill absent from the
			// dictionary starts as UP and becomes LOCK on its first selection. Any other mode
			// value is written back unchanged.
			if (nextSkillMode == SkillMode.UP)
			{
				nextSkillMode = SkillMode.LOCK;
			}
			else if (nextSkillMode == SkillMode.DOWN)
			{
				nextSkillMode = SkillMode.UP;
			}
			else if (nextSkillMode == SkillMode.LOCK)
			{
				nextSkillMode = SkillMode.DOWN;
			}

			// The local dictionary changes before the command is sent, so the redraw below already
			// shows the new mode.
			StaticParams.Skills[skill].SkillMode = nextSkillMode;

			NetworkComponent.Instance.SendCommand(new Client.ChangeSkillModeCommand(skill, nextSkillMode));

			selectWindow.RequestRefresh();
		}

		void OnRefresh(int index, GameObject elemObj)
		{
			if (index >= shownSkills.Count) return;

			var skill = shownSkills[index];
			SkillData skillData = null;
			// A missing entry gets a temporary default for display only; nothing is written to
			// StaticParams.Skills.
			if (!StaticParams.Skills.TryGetValue(skill, out skillData))
			{
				skillData = new SkillData()
				{
					SkillMode = SkillMode.UP,
					Value = 0
				};
			}

			Color color;
			switch (skillData.SkillMode)
			{
				case SkillMode.UP:
					color = Color.green;
					break;
				case SkillMode.DOWN:
					color = Color.red;
					break;
				case SkillMode.LOCK:
					color = Color.gray;
					break;
				default:
					color = Color.white;
					break;
			}

			var text = elemObj.GetComponent<Text>();
			text.text = ConversionTypeUtils.SkillToString(skill);

			var countText = elemObj.GetComponentInNamedChild<Text>("CountText");
			// Value is in tenths, so 456 displays as 45.6, followed by the mode label in the
			// colour chosen above.
			countText.text = (skillData.Value * 0.1f).ToString("F1") + " " + UIUtils.SetTextColor(ConversionTypeUtils.SkillModeToDisplay(skillData.SkillMode), color);
		}

		/// <summary>
		/// Neither a highlight change nor a return updates anything; the legend pane stays fixed.
		/// </summary>
		void OnChangeIndex(int index)
		{
		}
		protected override void OnReturn()
		{
		}
	}
}
