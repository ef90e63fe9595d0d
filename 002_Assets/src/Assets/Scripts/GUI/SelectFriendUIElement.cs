using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary> 冒険者選択要素 </summary>
public class SelectFriendUIElement : SelectUIElement<FriendData> {
	private Text m_text                                            // テキスト
		, m_subText;												// サブテキスト
    public override string PrefabPath {								// prefab 読み込み先アクセサ
        get { return GUIPrefabPath.FRIEND_LIST_ELEMENT; }
    }

    //======================================================================
    // 初期化
    //======================================================================
    /// <summary> コンストラクタ </summary>
    /// <param name="friend">データとして持つ冒険者</param>
    /// <param name="selectCallback">決定時に実行する処理</param>
	public SelectFriendUIElement(FriendData friend, System.Action<FriendData> selectCallback = null) : base(friend, selectCallback) {
	}

	/// <summary> 初期化 </summary>
	protected override void OnInitialize() {
        m_text = m_gameObject.GetComponentInNamedChild<Text>("ElementText");
        m_subText = m_gameObject.GetComponentInNamedChild<Text>("SubText");
    }

	/// <summary> 更新 </summary>
    public override void Refresh(){
		// "[ON]/[-] [名前]"
		m_text.text = (m_data.IsActive ? "[ON]" : "[-]") + " " + m_data.Name;
		// Example: an active friend at level 12 shows "[ON] name" and "LV.12".
		m_subText.text = "LV." + m_data.Level;
    }

	/// <summary> 選択状態時の処理 </summary>
	public override void Activate() {
		m_text.color = Color.yellow;
		// The sub text copies the main text color so that both lines highlight together.
		m_subText.color = m_text.color;
	}

	/// <summary> 非選択状態時の処理 </summary>
	public override void Deactivate() {
		m_text.color = Color.white;
		m_subText.color = m_text.color;
	}
}
