/*
 * A list entry for an item offered in a user's shop. It shows a status prefix with the item name,
 * and the stack count and price below them. It also exposes the item through GetItem.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SelectUserShopItemUIElement : SelectUIElement<UserShopItemView>, ItemElement
{
    private readonly UserShopItemView m_shopItem;
    private Text m_mainText = null;
    private Text m_subText = null;
    public override string PrefabPath { get { return GUIPrefabPath.PAIR_UI_ELEMENT; } }

    public SelectUserShopItemUIElement(UserShopItemView shopItem,  Action<UserShopItemView> selectCallback) : base(shopItem, selectCallback)
    {
        m_shopItem = shopItem;
    }

    protected override void OnInitialize()
    {
        m_mainText = m_gameObject.GetComponentInNamedChild<Text>("ElementText");
        m_subText = m_gameObject.GetComponentInNamedChild<Text>("SubText");
    }

    public override void Refresh()
    {
        // The status comes from the shopItem given to the constructor, while the name, count and
        // price are read from m_data.
        m_mainText.text = UIUtils.UserStoreItemStatusToDisplay(m_shopItem.Status) + m_data.Item.Name;
        // A stack of 3 priced at 100 shows 3 個 100 GP.
        m_subText.text = m_data.Item.Count + " 個 " + m_data.Price + " GP";
    }

    public override void Activate()
    {
        m_mainText.color = Color.yellow;
    }

    public override void Deactivate()
    {
        m_mainText.color = Color.white;
    }

    public ItemView GetItem()
    {
        return m_data.Item;
    }
}
