using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary> ヘルプ要素 </summary>
public class SelectHelpUIElement : SelectUIElement<string> {
	/// <summary>
	/// selectCallback is required here; passing null makes the element unselectable through the
	/// base CanSelect.
	/// </summary>
	private Text m_mainText;                                            // テキスト
	public override string PrefabPath {								// prefab 読み込み先アクセサ
		get { return GUIPrefabPath.TEXT_LIST_ELEMENT; }
	}

	//======================================================================
	// 初期化
	//======================================================================
	/// <summary> コンストラクタ </summary>
	/// <param name="title">ヘルプのタイトル</param>
	/// <param name="selectCallback">決定時に実行する処理</param>
	public SelectHelpUIElement(string title,  System.Action<string> selectCallback) : base(title, selectCallback) {
	}

	/// <summary> 初期化 </summary>
	protected override void OnInitialize() {
		m_mainText = m_gameObject.GetComponentInNamedChild<Text>("ElementText");
	}

	//======================================================================
	// 処理、その他関数
	//======================================================================
	/// <summary> 更新 </summary>
	public override void Refresh() {
		// The title is shown as given, and the same string is passed to the select callback.
		m_mainText.text = m_data;
	}

	/// <summary> 選択状態時の処理 </summary>
	public override void Activate() {
		m_mainText.color = Color.yellow;
	}

	/// <summary> 非選択状態時の処理 </summary>
	public override void Deactivate() {
		m_mainText.color = Color.white;
	}
}
