/*
 * Lets the player pick a target for an ability from units within DISTANCE of the player's own
 * unit, sorted nearest first. The constructor computes the target list once from the ability's
 * TargetType. OnCreate shows that list in a ListWindow next to a pane holding the ability's
 * description note. Selecting a target locks the selector, starts a USE_ABILITY_WAIT load and
 * registers an ABILITY_RESULT callback that ends that load, then sends a BattleActionCommand. The
 * load's completion callback refreshes the list and unlocks the selector.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace NewUI
{
	public class SelectTargetUI : GameUI
	{
		const int DISTANCE = 2;

		readonly AbilityView ability;
		List<UnitComponent> targets;
		ListWindow selectTargetWindow;
		NormalWindow detailsWindow;

		public SelectTargetUI(AbilityView ability)
		{
			this.ability = ability;
			// Targets are gathered only here, so units that move into or out of range later are
			// neither added nor removed; OnReturn only redraws the existing rows.
			targets = GetUnits(this.ability.TargetType);
		}

		protected override void OnCreate()
		{
			selectTargetWindow = AddWindow(ability.Name + "の対象選択", Window.Position.TOP_LEFT, new ListWindow(this, 10));
			selectTargetWindow.CreateContents("prefabs/NewUI/Contents/GameMainMenu/TargetUnitSelectContents");

			detailsWindow = AddWindow("", Window.Position.BOTTOM_LEFT, new NormalWindow());
			detailsWindow.CreateContents("prefabs/NewUI/Contents/InventoryDetailsContents");

			UpdateDetails();
			AddStatusWindow();

			selectTargetWindow.InitializeList(selectTargetWindow.Contents.transform,
				"prefabs/NewUI/Contents/SelectListItems/TargetUnitSelect",
				targets.Count,
				null,
				OnSelectItem,
				OnRefresh
			);
		}

		void OnSelectItem(int selectIndex)
		{
			LockSelector();
			var unit = targets[selectIndex];

			// The load wait and the result callback are both registered before SendCommand, so
			// both are in place when the command goes out.
			LoadingComponent.Instance.BeginLoad(LoadType.USE_ABILITY_WAIT, () =>
			{
				selectTargetWindow.RequestRefresh();
				UnlockSelector();
			});

			NetworkComponent.Instance.RegisterWaitResultCallback(WaitResultType.ABILITY_RESULT, () =>
			{
				LoadingComponent.Instance.EndLoad(LoadType.USE_ABILITY_WAIT);
			});

			NetworkComponent.Instance.SendCommand(
				new Client.BattleActionCommand(unit.ElementId, BattleActionType.ABILITY)
				{
					AbilityId = ability.Id
				}
			);
		}

		void OnRefresh(int index, GameObject elemObj)
		{
			// Rows past the end of the target list are left untouched.
			if (index >= targets.Count) return;

			var unit = targets[index];

			var nameText = elemObj.GetComponent<Text>();
			nameText.text = unit.Name;

			var simpleStText = elemObj.GetComponentInNamedChild<Text>("CountText");
			simpleStText.text = "HP " + unit.SimpleHp + "/" + unit.SimpleMaxHp;

			var gaugeComp = elemObj.GetComponentInChildren<StatusGaugeComponent>();
			gaugeComp.SetOwner(unit);
		}
		void UpdateDetails()
		{
			var text = detailsWindow.Contents.GetComponentInNamedChild<Text>("DetailsText");
			detailsWindow.SetTitle(ability.Name);

			var detailNote = DetailNoteList.Instance.GetByType(DetailNoteType.ABILITY).GetById(ability.Id);
			text.text = detailNote.Details;
		}
		protected override void OnReturn()
		{
			selectTargetWindow.RequestRefresh();
		}

		List<UnitComponent> GetUnits(TargetUnitType targetType)
		{
			var list = new List<UnitComponent>();
			switch (targetType)
			{
				case TargetUnitType.SELF:
					list.Add(UnitController.UnitComp);
					break;

				case TargetUnitType.ENEMY:

					var units = UnitController.UnitComp.GetAreaUnits(UnitType.ENEMY, DISTANCE);
					foreach (var u in units)
					{
						// Enemies that already have IsBattleMode set are left out.
						if (u.IsBattleMode) continue;

						list.Add(u);
					}
					break;
				// The three select-type cases share one list of nearby players. Any other
				// TargetType produces an empty list, which gives a menu with zero rows.
				case TargetUnitType.SELECT:
				case TargetUnitType.ONLY_SELECT:
				case TargetUnitType.SELECT_OTHER:
					list.AddRange(UnitController.UnitComp.GetAreaUnits(UnitType.PLAYER, DISTANCE));
					break;
			}

			list.Sort(SortDistance);
			return list;
		}

		/// <summary>
		/// Each comparison recomputes both units' distances to the player's own unit; nothing is
		/// cached.
		/// </summary>
		static int SortDistance(UnitComponent a, UnitComponent b)
			=> a.GetDistance(UnitController.UnitComp).CompareTo(b.GetDistance(UnitController.UnitComp));
	}
}
