/*
 * A list entry tied to one equipment slot. Initialization passes the slot to the prefab's
 * EquipComponent. GetItem looks up whatever the unit has equipped in that slot through the
 * inventory at call time, so the result follows later equipment changes without refreshing this
 * element.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary> 装備要素 </summary>
public class EquipSelectUIElement : SimpleSelectUIElement, ItemElement {
	private readonly EquipPosition m_position;						// 装備位置
	public override string PrefabPath {								// prefab 読み込み先アクセサ
		get { return GUIPrefabPath.EQUIP_LIST_ELEMENT; }
	}

	/// <summary> コンストラクタ </summary>
	public EquipSelectUIElement(string text, EquipPosition pos, System.Action selectCallback = null) : base(text, selectCallback){
		m_position = pos;
	}

	/// <summary> 初期化 </summary>
	protected override void OnInitialize(){
		base.OnInitialize();
		m_gameObject.GetComponentInChildren<EquipComponent>().SetEquipPosition(m_position);
	}

	/// <summary> 選択中アイテム取得 </summary>
	public ItemView GetItem() {
		// The equip id is read fresh on each call and then resolved through the unit's inventory.
		long equipId = UnitController.UnitComp.GetEquipId(m_position);
		return UnitController.UnitComp.Inventory.GetItem(equipId);
	}
}
