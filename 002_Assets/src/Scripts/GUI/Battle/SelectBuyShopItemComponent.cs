/*
 * Displays one shop item as a list row with its name and price.
 */
using UnityEngine;
using Client;
using UnityEngine.UI;

public class SelectBuyShopItemComponent : SelectElementComponent<ShopItemView>
{
    Text m_priceText;
    protected override void OnAwake()
    {
        // Does not call base.OnAwake, so MainText comes only from the child named "NameText".
        MainText = this.gameObject.GetComponentInNamedChild<Text>("NameText");
        m_priceText = this.gameObject.GetComponentInNamedChild<Text>("PriceText");
    }

    public override void UpdateView(ShopItemView elem)
    {

        var isEquip = UnitController.UnitComp.IsEquip(elem.Id);

        // The name gets an "[E]" prefix when IsEquip reports this item's Id.
        MainText.text = (isEquip ? "[E]" : "") + elem.Name;
        m_priceText.text = elem.OriginalPrice.ToString() + "GP";
    }
}
