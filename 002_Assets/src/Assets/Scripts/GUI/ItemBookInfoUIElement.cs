using UnityEngine;
using UnityEngine.UI;

/// <summary> 図鑑詳細情報UI要素 </summary>
public class ItemBookInfoUIElement : UnselectUIElement {
	public override string PrefabPath {				// prefab 読み込み先アクセサ
		get { return GUIPrefabPath.ITEM_BOOK_INFO_ELEMENT; }
	}

	private Text m_countText;

	/// <summary> コンストラクタ </summary>
	public ItemBookInfoUIElement() {
	}

	/// <summary> 初期化 </summary>
	protected override void OnInitialize() {
		m_countText = m_gameObject.GetComponentInNamedChild<Text>("CountText");
	}

	//======================================================================
	// 処理、その他関数
	//======================================================================
	/// <summary> 更新 </summary>
	public override void Refresh() {
		// Shows the entry count of StaticParams.ItemBook, read again on each refresh.
		m_countText.text = StaticParams.ItemBook.Count.ToString();
	}
}
