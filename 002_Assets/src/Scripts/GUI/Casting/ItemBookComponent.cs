/*
 * Item book list of plain text rows; moving the selection shows the matching item's name and
 * description from the ITEM notes.
 */
using UnityEngine;
using UnityEngine.UI;
using Client;

public class ItemBookComponent : SelectListComponent<string, SelectTextComponent>
{
    protected override string DefaultElementPrefabPath
    {
        get { return "Prefabs/UI/Battle/TextListElement"; }
    }

    Text m_itemNameText;
    Text m_itemDetailsText;
    protected override void OnCreatedElement(SelectTextComponent elemComp, string elem)
    {
        elemComp.UpdateView(elem);
    }

    /// <summary>
    /// There is no guard flag here, so this must run before the first index change.
    /// </summary>
    public void InitializeDetailsArea(GameObject detailsParent)
    {
        m_itemNameText = detailsParent.GetComponentInNamedChild<Text>("ItemNameText");
        m_itemDetailsText = detailsParent.GetComponentInNamedChild<Text>("DetailsText");
    }

    protected override void OnChangeIndex(int index)
    {
        // Relies on the rows being in the same order as StaticParams.ItemBook.
        int itemId = StaticParams.ItemBook[index];

        var note = DetailNoteList.Instance.GetByType(DetailNoteType.ITEM).GetById(itemId);
        m_itemNameText.text = note.Name;
        m_itemDetailsText.text = note.Details;
    }
}
