/*
 * A detail panel for one note that reuses the item detail prefab. RefreshData stores the note and
 * writes its name and details, or hands the two Text fields to a caller-supplied callback for
 * custom formatting. Refresh redraws the stored note, which stays null until RefreshData receives
 * a non-null one.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary> 詳細ノートUI要素 </summary>
public class NoteUIElement : UnselectUIElement {
	public override string PrefabPath {				// prefab 読み込み先アクセサ
		get { return GUIPrefabPath.ITEM_DETAIL_ELEMENT; }
	}

	private Text m_nameText;
	private Text m_detailText;
	private DetailNote.Note m_currentNote;

	/// <summary> コンストラクタ </summary>
	public NoteUIElement() {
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
		RefreshData(m_currentNote);
	}

	/// <summary> データ更新 </summary>
	/// <param name="note">更新ノート</param>
	public void RefreshData(DetailNote.Note note, Action<DetailNote.Note, Text, Text> refreshCallback = null) {
		// A null note shows the placeholder but keeps the previously stored note, so a later
		// Refresh shows that note again.
		if(note == null) {
			m_nameText.text = "不明";
			m_detailText.text = "";
			return;
		}

		m_currentNote = note;
		// The callback is not stored, so a later Refresh falls back to the plain name and details.
		if(refreshCallback == null){
			m_nameText.text = m_currentNote.Name;
			m_detailText.text = m_currentNote.Details;
        } else{
			refreshCallback(note, m_nameText, m_detailText);
		}
	}
}
