using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary> シンプルな選択要素 </summary>
public class SimpleSelectUIElement : SelectUIElement<string> {
	/// <summary>
	/// With the default null callback this element is not selectable, unless a subclass overrides
	/// CanSelect, as InputUIElement does.
	/// </summary>
	private Text m_text;                                            // テキスト
    public override string PrefabPath {                             // prefab 読み込み先アクセサ
        get { return GUIPrefabPath.TEXT_LIST_ELEMENT; }
    }

    //======================================================================
    // 初期化
    //======================================================================
    /// <summary> コンストラクタ </summary>
    /// <param name="text">テキスト</param>
    /// <param name="selectCallback">決定時に実行する処理</param>
	public SimpleSelectUIElement(string text, System.Action selectCallback = null) : base(text, selectCallback) {
	}

	/// <summary> 初期化 </summary>
	protected override void OnInitialize() {
        m_text = m_gameObject.GetComponentInNamedChild<Text>("ElementText");
    }

	//======================================================================
	// 処理、その他関数
	//======================================================================
	/// <summary> 更新 </summary>
	public override void Refresh(){
		// Shows the data string itself; the same string is what Data returns.
		m_text.text = m_data;
    }

	/// <summary> 選択状態時の処理 </summary>
	public override void Activate() {
		m_text.color = Color.yellow;
	}

	/// <summary> 非選択状態時の処理 </summary>
	public override void Deactivate() {
		m_text.color = Color.white;
	}
}
