/*
 * A detail panel for one item. RefreshData writes the item's name, then a body made of the ITEM
 * detail note text plus optional orange bonus lines. It also remembers the item, so a later
 * Refresh redraws the same one. The parameterless constructor leaves the item null, so its first
 * Refresh shows the unequipped placeholder.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary> アイテム詳細UI要素 </summary>
public class ItemDetailUIElement : UnselectUIElement {
	public override string PrefabPath {				// prefab 読み込み先アクセサ
		get { return GUIPrefabPath.ITEM_DETAIL_ELEMENT; }
	}

	private Text m_nameText;
	private Text m_detailText;
	private ItemView m_currentItem;

	/// <summary> コンストラクタ </summary>
	public ItemDetailUIElement() {
	}

	/// <summary> コンストラクタ </summary>
	/// <param name="itemview">データを初期化時に表示するアイテム</param>
	public ItemDetailUIElement(ItemView itemview) {
		m_currentItem = itemview;
	}

	/// <summary> 初期化 </summary>
	protected override void OnInitialize(){
		m_nameText = m_gameObject.GetComponentInNamedChild<Text>("ItemNameText");
		m_detailText = m_gameObject.GetComponentInNamedChild<Text>("DetailsText");
	}
	
	//======================================================================
	// 処理、その他関数
	//======================================================================
	/// <summary> 更新 </summary>
	public override void Refresh() {
		RefreshData(m_currentItem);
	}

	/// <summary> データ更新 </summary>
	/// <param name="item">更新アイテム</param>
	public void RefreshData(ItemView item) {
		// A null item also clears the remembered item, so later Refresh calls keep showing the
		// placeholder.
		if(item == null) {
			m_currentItem = null;
			m_nameText.text = "未装備";
			m_detailText.text = "";
			return;
		}

		m_currentItem = item;
		m_nameText.text = m_currentItem.Name;

		System.Text.StringBuilder text = new System.Text.StringBuilder();
		DetailNote itemNote = DetailNoteList.Instance.GetByType(DetailNoteType.ITEM);
		// The description is the ITEM-type note whose id matches the item's TypeId.
		text.AppendLine(itemNote.GetById(m_currentItem.TypeId).Details);

		// The unique line appears only when a bonus status is set, and the combine line only when
		// its value is above zero. An item with neither shows just the description; both use
		// rich-text color tags.
		if(item.UniqueBonusStatus.HasValue) {
			string unique = ConversionTypeUtils.SubStatusToString(m_currentItem.UniqueBonusStatus.Value) + " +" + m_currentItem.UniqueBonusValue;
			text.AppendLine("<color=orange>[★能力] " + unique + "</color>");
		}

		if(item.CombineBonusValue > 0) {
			string combine = ConversionTypeUtils.SubStatusToString(m_currentItem.CombineBonusType) + " +" + m_currentItem.CombineBonusValue;
			text.AppendLine("<color=orange>[強化補正] " + combine + "</color>");
		}
		
		m_detailText.text = text.ToString();
	}
}
