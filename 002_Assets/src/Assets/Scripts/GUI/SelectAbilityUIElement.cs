/*
 * A two-text list entry for an ability: the main text shows its name and the sub text its AP cost.
 * Choosing it passes the stored AbilityView to the callback given at construction. A null callback
 * leaves the entry unselectable, because the base class decides CanSelect from the callbacks.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary> 技要素 </summary>
public class SelectAbilityUIElement : SelectUIElement<AbilityView> {
	private Text m_mainText                                            // テキスト
		, m_subText;												// サブテキスト
	public override string PrefabPath {								// prefab 読み込み先アクセサ
		get { return GUIPrefabPath.PAIR_UI_ELEMENT; }
	}

	//======================================================================
	// 初期化
	//======================================================================
	/// <summary> コンストラクタ </summary>
	/// <param name="abilityView">データとして持つ技</param>
	/// <param name="selectCallback">決定時に実行する処理</param>
	public SelectAbilityUIElement(AbilityView abilityView,  System.Action<AbilityView> selectCallback) : base(abilityView, selectCallback) {
	}

	/// <summary> 初期化 </summary>
	protected override void OnInitialize() {
		m_mainText = m_gameObject.GetComponentInNamedChild<Text>("ElementText");
		m_subText = m_gameObject.GetComponentInNamedChild<Text>("SubText");
	}

	//======================================================================
	// 処理、その他関数
	//======================================================================
	/// <summary> 更新 </summary>
	public override void Refresh() {
		m_mainText.text = m_data.Name;
		// For example, NeedAp 12 is shown as "12 AP".
		m_subText.text = m_data.NeedAp + " AP";
	}

	/// <summary> 選択状態時の処理 </summary>
	public override void Activate() {
		// Only the name changes color; the AP text keeps its prefab color in both states.
		m_mainText.color = Color.yellow;
	}

	/// <summary> 非選択状態時の処理 </summary>
	public override void Deactivate() {
		m_mainText.color = Color.white;
	}
}
