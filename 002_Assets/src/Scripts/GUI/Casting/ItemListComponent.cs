/*
 * Inventory item list that rebuilds itself from the unit's sorted items whenever the inventory's
 * NeedUpdate flag is set. Once a details area is set up, it also shows the selected item's name,
 * description and any rare bonus.
 */
using UnityEngine;
using UnityEngine.UI;
using Client;
using System.Linq;

public class ItemListComponent : SelectListComponent<ItemView, SelectItemComponent>
{
    protected override string DefaultElementPrefabPath
    {
        get
        {
            return "Prefabs/UI/Battle/ItemListElement";
        }
    }

    bool m_isUpdateDetailsArea;
    Text m_itemNameText;
    Text m_itemDetailsText;

    /// <summary>
    /// When true, only items with CanUseBattle are listed.
    /// </summary>
    public bool IsBattle { get; set; }
    protected override void OnCreatedElement(SelectItemComponent elemComp, ItemView elem)
    {
        elemComp.UpdateView(elem);
    }

    protected override void Update()
    {
        base.Update();

        if (UnitController.UnitComp.Inventory.NeedUpdate)
        {
            var itemViews = UnitController.UnitComp.Inventory.GetSortedItems()
                .Where(item => IsBattle == false || item.CanUseBattle).ToList();

            UpdateView(itemViews);
            UnityEngine.Debug.LogWarning("NeedUpdate=false");
            // The flag is shared with BuyShopListComponent, which reads and clears it the same
            // way, so one change is consumed by whichever runs first.
            UnitController.UnitComp.Inventory.NeedUpdate = false;
        }
    }

    public void InitializeDetailsArea(GameObject detailsParent)
    {
        m_isUpdateDetailsArea = true;
        m_itemNameText = detailsParent.GetComponentInNamedChild<Text>("ItemNameText");
        m_itemDetailsText = detailsParent.GetComponentInNamedChild<Text>("DetailsText");
    }

    protected override void OnChangeIndex(int index)
    {
        if (m_isUpdateDetailsArea == false) { return; }

        var elem = m_elems[index];
        m_itemNameText.text = elem.Name;
        // The description is looked up by TypeId, not by the instance Id.
        m_itemDetailsText.text = DetailNoteList.Instance.GetByType(DetailNoteType.ITEM).GetById(elem.TypeId).Details;

        // The bonus is appended in orange rich text after the description, labelled as a rare
        // ability.
        if (elem.UniqueBonusStatus != null)
        {
            var uniqueBonusText = elem.UniqueBonusStatus.Value.SubStatusToString() + " +" + elem.UniqueBonusValue;
            m_itemDetailsText.text += "<color=orange>";
            m_itemDetailsText.text += "[レア能力] " + uniqueBonusText;
            m_itemDetailsText.text += "</color>";
        }
    }
}
