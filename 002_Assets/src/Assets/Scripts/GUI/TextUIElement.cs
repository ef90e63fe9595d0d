using UnityEngine;
using UnityEngine.UI;

/// <summary> テキスト専用の要素 </summary>
public class TextUIElement : UnselectUIElement {
	private string m_text = "";						// テキスト
    private readonly string m_prefabPath = "";      // prefab 読み込み先
	public override string PrefabPath {				// prefab 読み込み先アクセサ
		get { return m_prefabPath; }
	}

	private Text m_textComp;

	//======================================================================
	// 初期化
	//======================================================================
	/// <summary> コンストラクタ </summary>
	/// <param name="text">テキスト</param>
	/// <param name="prefabPath">prefab 読み込み先（空の場合は標準のテキスト要素）</param>
	public TextUIElement(string text, string prefabPath = "") {
		m_text = text;
		// Only an empty string selects the standard text prefab; any other value, null included,
		// is stored as given.
		m_prefabPath = prefabPath == "" ? GUIPrefabPath.TEXT_LIST_ELEMENT : prefabPath;
	}

	/// <summary> 初期化 </summary>
	protected override void OnInitialize(){
		m_textComp = m_gameObject.GetComponentInNamedChild<Text>("ElementText");
	}
	
	//======================================================================
	// 処理、その他関数
	//======================================================================
	/// <summary> 更新 </summary>
	public override void Refresh() {
		m_textComp.text = m_text;
	}

	/// <summary> 更新 </summary>
	/// <param name="text">更新テキスト</param>
	public void Refresh(string text) {
		// Stores the text so that later plain Refresh calls keep showing it.
		m_text = text;
		Refresh();
	}
}
