/*
 * Shop list used for both buying and selling, with IsSell choosing the mode. Each frame it checks
 * the inventory's NeedUpdate flag. After a change in sell mode, it narrows the rows to items still
 * owned, then refreshes the details panel. The panel shows the item's name, description and owned
 * count, and adds the rare bonus line when selling.
 */
using UnityEngine;
using UnityEngine.UI;
using Client;
using System.Linq;

public class BuyShopListComponent : SelectListComponent<ShopItemView, SelectBuyShopItemComponent>
{
    protected override string DefaultElementPrefabPath
    {
        get
        {
            return GUIPrefabPath.BUY_ITEM_ELEMENT;
        }
    }

    bool m_isUpdateDetailsArea;
    Text m_itemNameText;
    Text m_currentItemCountText;
    Text m_itemDetailsText;
    public bool IsSell { get; set; }
    protected override void OnCreatedElement(SelectBuyShopItemComponent elemComp, ShopItemView elem)
    {
        elemComp.UpdateView(elem);
    }

    public void InitializeDetailsArea(GameObject detailsParent)
    {
        m_isUpdateDetailsArea = true;
        m_itemNameText = detailsParent.GetComponentInNamedChild<Text>("ItemNameText");
        m_currentItemCountText = detailsParent.GetComponentInNamedChild<Text>("CurrentCountText");
        m_itemDetailsText = detailsParent.GetComponentInNamedChild<Text>("DetailsText");
    }

    protected override void Update()
    {
        base.Update();

        if (UnitController.UnitComp.Inventory.NeedUpdate)
        {
            if (IsSell)
            {
                var ownedShopItemView = m_elems.Where(item => UnitController.UnitComp.Inventory.GetItem(item.Id) != null).ToList();
                UpdateView(ownedShopItemView);
            }

            // The index is clamped to the last row because selling can shrink the list; for
            // example, Index 4 with 3 rows left gives 2.
            OnChangeIndex(Mathf.Min(this.Index, m_elemComps.Count - 1));

            // Clearing the shared flag here consumes it, so one inventory change triggers one
            // refresh.
            UnitController.UnitComp.Inventory.NeedUpdate = false;
        }
    }

    protected override void OnChangeIndex(int index)
    {
        // An empty list, which can happen after selling everything, leaves the panel unchanged.
        if (m_isUpdateDetailsArea == false || m_elems.Count <= 0) { return; }

        var elem = m_elems[index];
        m_itemNameText.text = elem.Name;
        m_itemDetailsText.text = DetailNoteList.Instance.GetByType(DetailNoteType.ITEM).GetById(elem.TypeId).Details;

        if (IsSell)
        {
            // Sell mode counts the exact owned instance by Id, while buy mode below matches any
            // owned item with the same TypeId.
            var ownedItem = UnitController.UnitComp.Inventory.GetItem(elem.Id);
            m_currentItemCountText.text = (ownedItem == null ? 0 : ownedItem.Count) + "個";

            if (IsSell)
            {
                if (ownedItem != null && ownedItem.UniqueBonusStatus != null)
                {
                    var uniqueBonusText = ownedItem.UniqueBonusStatus.Value.SubStatusToString() + " +" + ownedItem.UniqueBonusValue;
                    m_itemDetailsText.text += "<color=orange>";
                    m_itemDetailsText.text += "[レア能力] " + uniqueBonusText;
                    m_itemDetailsText.text += "</color>";
                }
            }
        }
        else
        {
            var ownedItem = UnitController.UnitComp.Inventory.GetItemByTypeId(elem.TypeId);
            if (ownedItem == null)
            {
                m_currentItemCountText.text = "未所持";
            }
            else
            {
                // Non-stacking items show only that one is owned, instead of a count.
                m_currentItemCountText.text = (ownedItem.IsOverlap == false) ? "所持" : ownedItem.Count + "個";
            }
        }
    }
}
