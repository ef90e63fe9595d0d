/*
 * Displays one inventory item as a list row with its name, an "[E]" prefix when equipped, and its
 * count.
 */
using UnityEngine;
using Client;
using UnityEngine.UI;

public class SelectItemComponent : SelectElementComponent<ItemView>
{
    Text m_countText;
    protected override void OnAwake()
    {
        // Replaces the base lookup instead of calling base.OnAwake.
        MainText = this.gameObject.GetComponentInNamedChild<Text>("NameText");
        m_countText = this.gameObject.GetComponentInNamedChild<Text>("CountText");
    }

    public override void UpdateView(ItemView elem)
    {
        var isEquip = UnitController.UnitComp.IsEquip(elem.Id);

        MainText.text = (isEquip ? "[E]" : "") + elem.Name;
        m_countText.text = elem.Count.ToString() + "個";
    }
}
