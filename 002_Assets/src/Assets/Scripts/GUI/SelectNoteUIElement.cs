using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary> 図鑑要素 </summary>
public class SelectNoteUIElement : SelectUIElement<DetailNote.Note>, NoteElement {
	private Text m_mainText;                                        // テキスト
	public override string PrefabPath {                             // prefab 読み込み先アクセサ
		get { return GUIPrefabPath.TEXT_LIST_ELEMENT; }
	}

    //======================================================================
    // 初期化
    //======================================================================
    /// <summary> コンストラクタ </summary>
    /// <param name="note">データとして持つ図鑑</param>
    /// <param name="selectCallback">決定時に実行する処理</param>
	public SelectNoteUIElement(DetailNote.Note note, System.Action<DetailNote.Note> selectCallback = null) : base(note, selectCallback) {
	}

	/// <summary> 初期化 </summary>
	protected override void OnInitialize() {
        // The note is read directly in Refresh, so the note passed in must be non-null.
        m_mainText = m_gameObject.GetComponentInNamedChild<Text>("ElementText");
    }

	//======================================================================
	// 処理、その他関数
	//======================================================================
	/// <summary> 更新 </summary>
	public override void Refresh(){
        // Only the name is listed; GetNote exposes the whole note to callers.
        m_mainText.text = m_data.Name;
    }

	/// <summary> 選択状態時の処理 </summary>
	public override void Activate() {
		m_mainText.color = Color.yellow;
	}

	/// <summary> 非選択状態時の処理 </summary>
	public override void Deactivate() {
		m_mainText.color = Color.white;
	}

    /// <summary> 選択中詳細ノートデータ取得 </summary>
    public DetailNote.Note GetNote() {
        return m_data;
    }
}
