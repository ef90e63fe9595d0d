/*
 * A two-text list entry for a shop item: the main text shows its name and the sub text its price,
 * and the name turns yellow while active. Choosing it calls the callback with the ShopItemView,
 * which is also exposed through GetShopItem for the HasShopItem interface.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary> 商品選択要素 </summary>
public class SelectItemShopUIElement : SelectUIElement<ShopItemView>, HasShopItem {
	private Text m_mainText                                            // テキスト
		, m_subText;												// サブテキスト
	public override string PrefabPath {								// prefab 読み込み先アクセサ
		get { return GUIPrefabPath.PAIR_UI_ELEMENT; }
	}

	/// <summary> コンストラクタ </summary>
	public SelectItemShopUIElement(ShopItemView shopItem,  System.Action<ShopItemView> selectCallback) : base(shopItem, selectCallback) {
	}

	/// <summary> 初期化 </summary>
	protected override void OnInitialize() {
		m_mainText = m_gameObject.GetComponentInNamedChild<Text>("ElementText");
		m_subText = m_gameObject.GetComponentInNamedChild<Text>("SubText");
	}

	/// <summary> 更新 </summary>
	public override void Refresh() {
		m_mainText.text = m_data.Name;
		// Only a positive discount price adds the arrow form. For example, 100 and 80 give "100 =>
		// 80 GP", while a discount of 0 gives "100 GP".
		if(m_data.DiscountPrice > 0) {
			m_subText.text = m_data.OriginalPrice + " => " + m_data.DiscountPrice + " GP";
		} else {
			m_subText.text = m_data.OriginalPrice + " GP";
		}
	}

	/// <summary> 選択状態時の処理 </summary>
	public override void Activate() {
		m_mainText.color = Color.yellow;
	}

	/// <summary> 非選択状態時の処理 </summary>
	public override void Deactivate() {
		m_mainText.color = Color.white;
	}
	
	/// <summary> 選択中ショップアイテム取得 </summary>
	public ShopItemView GetShopItem(){
		return m_data;
	}
}
