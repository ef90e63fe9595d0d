using UnityEngine;
using UnityEngine.UI;

/// <summary> 仕切りUI要素 </summary>
public class BorderUIElement : UnselectUIElement {
	/// <summary>
	/// Reuses the text list element prefab. Refresh only writes a fixed dashed line into its
	/// ElementText child.
	/// </summary>
	public override string PrefabPath {				// prefab 読み込み先アクセサ
		get { return GUIPrefabPath.TEXT_LIST_ELEMENT; }
	}

	private Text m_textComp;

	/// <summary> コンストラクタ </summary>
	public BorderUIElement() {
	}

	/// <summary> 初期化 </summary>
	protected override void OnInitialize() {
		m_textComp = m_gameObject.GetComponentInNamedChild<Text>("ElementText");
	}

	//======================================================================
	// 処理、その他関数
	//======================================================================
	/// <summary> 更新 </summary>
	public override void Refresh() {
		m_textComp.text = "――――――――――――――――";
	}
}
