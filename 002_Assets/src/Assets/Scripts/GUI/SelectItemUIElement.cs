/*
 * A two-text list entry for an inventory item: the name, with an optional [E] mark when equipped,
 * and the count. OnInitialize attaches an UpdateComponent bound to this element, and Update just
 * reruns Refresh, so the equipped mark and count are rebuilt from current data whenever Update is
 * called.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary> アイテム選択要素 </summary>
public class SelectItemUIElement : SelectUIElement<ItemView>, ItemElement, HasUpdate {
	private Text m_mainText;                                        // 主テキスト
	private Text m_subText;                                         // サブテキスト
	private bool m_showEquipMark;									// 装備中の場合、マークを表示するかどうか
	public override string PrefabPath {                             // prefab 読み込み先アクセサ
		get { return GUIPrefabPath.PAIR_UI_ELEMENT; }
	}

    //======================================================================
    // 初期化
    //======================================================================
    /// <summary> コンストラクタ </summary>
    /// <param name="itemView">データとして持つアイテム</param>
    /// <param name="selectCallback">決定時に実行する処理</param>
    /// <param name="showEquipMark">装備中の場合、マークを表示するかどうか</param>
	public SelectItemUIElement(ItemView itemView, System.Action<ItemView> selectCallback, bool showEquipMark) : base(itemView, selectCallback) {
		m_showEquipMark = showEquipMark;
	}

	/// <summary> 初期化 </summary>
	protected override void OnInitialize() {
		m_mainText = m_gameObject.GetComponentInNamedChild<Text>("ElementText");
		m_subText = m_gameObject.GetComponentInNamedChild<Text>("SubText");

		// A new UpdateComponent is added to the element object and handed this element, giving a
		// way for Update to be called.
		m_gameObject.AddComponent<UpdateComponent>().Initialize(this);
	}

    /// <summary> 更新 </summary>
    public override void Refresh() {
		// The equipment lookup runs only when the mark is enabled. For example, an equipped item
		// named Sword with count 3 shows "[E]Sword" and "3個".
		bool isEquip = m_showEquipMark ? UnitController.UnitComp.IsEquip(m_data.Id): false;
		m_mainText.text = (isEquip ? "[E]" : "") + m_data.Name;
		m_subText.text = m_data.Count + "個";
    }

	/// <summary> 選択状態時の処理 </summary>
	public override void Activate() {
		m_mainText.color = Color.yellow;
	}

	/// <summary> 非選択状態時の処理 </summary>
	public override void Deactivate() {
		m_mainText.color = Color.white;
	}

    /// <summary> 選択中アイテム取得 </summary>
    public ItemView GetItem() {
        return m_data;
    }

    /// <summary> 更新処理 </summary>
    public void Update() {
        // Rebuilds the texts through Refresh, so any change to the item's name, count or equipped
        // state appears on the next call.
        Refresh();
    }
}
