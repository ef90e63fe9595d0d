using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary> ギフト選択UI </summary>
public class SelectGiftUIElement : SelectUIElement<GiftView> {
	private Text m_mainText;                                        // テキストコンポーネント
	public override string PrefabPath {								// prefab 読み込み先アクセサ
		get { return GUIPrefabPath.TEXT_LIST_ELEMENT; }
    }

	//======================================================================
	// 初期化
	//======================================================================
	/// <summary> コンストラクタ </summary>
	/// <param name="gift">データとして持つギフト</param>
	/// <param name="selectCallback">決定時に実行する処理</param>
	public SelectGiftUIElement(GiftView gift, System.Action<GiftView> selectCallback) : base(gift, selectCallback) {
	}

	/// <summary> 初期化 </summary>
	protected override void OnInitialize() {
        m_mainText = m_gameObject.GetComponentInNamedChild<Text>("ElementText");
    }

	//======================================================================
	// 処理、その他関数
	//======================================================================
	/// <summary> 更新 </summary>
	public override void Refresh(){
		// The "/" in this format is the current culture's date separator, so the bracketed date
		// can differ by locale; the message follows it.
		string text = "【" + m_data.CreatedDate.ToString("yyyy/MM/dd") + "】" + m_data.Message;
        m_mainText.text = text;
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
