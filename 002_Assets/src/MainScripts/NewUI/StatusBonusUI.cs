/*
 * Lets the player spread status bonus points across nine stats before sending them. Picks are kept
 * locally in selectBonus and usePoint. The remaining count is the unit's bonus points minus
 * usePoint, and each pick or clear redraws every label. Apply sends the picks, and once the update
 * result comes back it clears them and unlocks the selector.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace NewUI
{
	public class StatusBonusUI : GameUI
	{
		NormalWindow selectWindow;
		/// <summary>
		/// Pending picks per stat. Stats that were never picked have no entry and read as zero.
		/// </summary>
		Dictionary<StatusBonusType, int> selectBonus = new Dictionary<StatusBonusType, int>();
		int usePoint = 0;

		protected override void OnCreate()
		{
			selectWindow = AddWindow("ステータス分配", Window.Position.TOP_LEFT, new NormalWindow());
			selectWindow.CreateContents("prefabs/NewUI/Contents/GameMainMenu/StatusBonusContents");

			RegisterSelector(selectWindow.AddItemSelector(OnSelectItem, OnChangeIndex));

			AddStatusWindow();

			Clear();
		}

		void OnSelectItem(SelectElementComponent selectElem)
		{
			// Ids 1 to 9 each add one point to a stat, id 10 discards the picks and id 11 sends
			// them.
			if (selectElem.Id >= 1 && selectElem.Id <= 9)
			{
				if (GetRemainPoint() <= 0) return;

				switch (selectElem.Id)
				{
					case 1: AddSelectedBonus(StatusBonusType.HP); break;
					case 2: AddSelectedBonus(StatusBonusType.AP); break;
					case 3: AddSelectedBonus(StatusBonusType.ATK); break;
					case 4: AddSelectedBonus(StatusBonusType.DEF); break;
					case 5: AddSelectedBonus(StatusBonusType.MATK); break;
					case 6: AddSelectedBonus(StatusBonusType.MDEF); break;
					case 7: AddSelectedBonus(StatusBonusType.LUK); break;
					case 8: AddSelectedBonus(StatusBonusType.HIT); break;
					case 9: AddSelectedBonus(StatusBonusType.FREE); break;
				}

				RefreshAll();
				return;
			}

			switch (selectElem.Id)
			{
				case 10: Clear(); break;
				case 11: Apply(); break;
			}
		}
		void OnChangeIndex(SelectElementComponent selectElem)
		{
		}
		protected override void OnReturn()
		{

		}
		void Apply()
		{
			// With no picks, nothing is sent and the selector stays unlocked.
			if (usePoint > 0)
			{
				LockSelector();
				NetworkComponent.Instance.RegisterWaitResultCallback(WaitResultType.UPDATE_STATUS_BONUS, () =>
				{
					Clear();
					UnlockSelector();
				});
				NetworkComponent.Instance.SendCommand(new Client.SelectStatusBonusCommand(selectBonus));
			}
		}

		void RefreshAll()
		{
			var text = selectWindow.Contents.GetComponentInNamedChild<Text>("BonusText");
			text.text = GetRemainPoint().ToString();

			RefreshElement(StatusBonusType.HP, "HpText");
			RefreshElement(StatusBonusType.AP, "ApText");
			RefreshElement(StatusBonusType.ATK, "AtkText");
			RefreshElement(StatusBonusType.DEF, "DefText");
			RefreshElement(StatusBonusType.MATK, "MAtkText");
			RefreshElement(StatusBonusType.MDEF, "MDefText");
			RefreshElement(StatusBonusType.LUK, "LukText");
			RefreshElement(StatusBonusType.HIT, "HitText");
			RefreshElement(StatusBonusType.FREE, "FreeText");
		}

		/// <summary>
		/// Example: with 5 bonus points and two picks, this returns 3.
		/// </summary>
		int GetRemainPoint()
			=> Unit.SubStatus[SubStatusType.STATUS_BONUS_POINT] - usePoint;

		void RefreshElement(StatusBonusType type, string textName)
		{
			var text = selectWindow.Contents.GetComponentInNamedChild<Text>(textName);
			// Shows the current bonus plus the pending picks, for example "4 + 2" after two picks
			// on a stat that is at 4.
			text.text = Unit.GetStatusBonus(type).ToString() + " + " + GetSelectedBonus(type);
		}

		void Clear()
		{
			usePoint = 0;
			selectBonus.Clear();
			RefreshAll();
		}

		int GetSelectedBonus(StatusBonusType type)
		{
			var count = 0;
			selectBonus.TryGetValue(type, out count);
			return count;
		}
		void AddSelectedBonus(StatusBonusType type)
		{
			// Checks again so that usePoint never goes above the available points.
			if (GetRemainPoint() <= 0) return;
			var count = 0;
			selectBonus.TryGetValue(type, out count);
			selectBonus[type] = count + 1;
			usePoint++;
		}
	}
}
